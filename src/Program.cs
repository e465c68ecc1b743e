using System;

namespace EndWeekAnyWeekday
{
	class Program
	{
		const int ERROR_SUCCESS = 0;
		const string SHORT_DATE = "d";											// ShortDatePattern

		static readonly DayOfWeek[] s_aenmAllDaysOfTheWeek = new DayOfWeek[] { DayOfWeek.Sunday
																			 ,DayOfWeek.Monday
																			 ,DayOfWeek.Tuesday
																			 ,DayOfWeek.Wednesday
																			 ,DayOfWeek.Thursday
																			 ,DayOfWeek.Friday
																			 ,DayOfWeek.Saturday
																			};

		static void Main(string[] args)
		{
			Console.WriteLine("Numeric values of the DayOfWeek enumeration:{0}", Environment.NewLine);
			foreach (DayOfWeek enmDayOfWeek in s_aenmAllDaysOfTheWeek)
				Console.WriteLine("{0,-9} = {1}", enmDayOfWeek, (int)enmDayOfWeek);

			Console.WriteLine("{0}Begin WeekEndAsOfDate tests:{0}", Environment.NewLine);
			DateTime dtmNow = DateTime.Now;
			// The offsets run from -8 to +8, which covers every weekday at least twice.
			for (int intOffsetForToday = -8; intOffsetForToday < 9; intOffsetForToday++)
			{
				DateTime dtmDateOfInterest = dtmNow.AddDays(intOffsetForToday);

				// The counter runs 0 to 6, matching the DayOfWeek values Sunday through Saturday,
				// so every end weekday is tried.
				for (int intRowCounter = 0; intRowCounter <= 6; intRowCounter++)
				{
					DateTime dtmReportingWeekEnd = WeekEndAsOfDate(dtmDateOfInterest, (DayOfWeek)intRowCounter);
					Console.WriteLine("Work date {0,-9}, {1}, reporting week ends = {2,-9}, {3}"
									 ,dtmDateOfInterest.DayOfWeek, dtmDateOfInterest.ToString(SHORT_DATE), (DayOfWeek)intRowCounter
									 ,dtmReportingWeekEnd.ToString(SHORT_DATE));
				}

				Console.WriteLine();
			}

			Console.WriteLine("WeekEndAsOfDate tests done!{0}{0}Press the ENTER (Return) key to exit the program.", Environment.NewLine);
			Console.Beep(440, 250);
			Console.ReadLine();
			Environment.Exit(ERROR_SUCCESS);
		}

		// Begin WeekEndAsOfDate:
		/// <summary>
		/// Returns the end of the week for the given date.
		/// If given date is the end of the week, return the date provided.
		/// If given date is the beginning of the week, return the end of
		/// that week from the given date.
		/// </summary>
		/// <param name="pdtmWorkDay"></param>
		/// <param name="penmLastDayOfReportingWeek"></param>
		/// <returns></returns>
		private static DateTime WeekEndAsOfDate(DateTime pdtmWorkDay, DayOfWeek penmLastDayOfReportingWeek)
		{
			DayOfWeek enmDayOfDate = pdtmWorkDay.DayOfWeek;

			// The equal case must be caught here. Otherwise the code below would return the same
			// weekday a full week later.
			if (enmDayOfDate == penmLastDayOfReportingWeek)
				return pdtmWorkDay;															// Return the work date if the work date is also the last day of the reporting week

			//	Set working date to the first day of the week, preparatory to moving toward
			//	the reporting end weekday

			DateTime dtmFirstDayOfWeek = pdtmWorkDay.AddDays(-(int)enmDayOfDate);			// Subtract days since at the start of the week
			// This is the Sunday after the work date, so it is 1 to 7 days later. The time of day
			// carries through to every returned value.
			DateTime dtmLastDayOfWeek = dtmFirstDayOfWeek.AddDays(7);						// Advance to "Artificial Saturday" so we can back out if required

			//	Handle special cases where the weekday we want to stop on is Saturday or Sunday
			//	These are edge back-up cases

			switch (penmLastDayOfReportingWeek)
			{
				// The work date is not Saturday here, so one day before the next Sunday is the
				// coming Saturday of the same week.
				case DayOfWeek.Saturday:
					return dtmLastDayOfWeek.AddDays(-1);

				// The work date is not Sunday here, so the next Sunday is the nearest Sunday
				// ahead.
				case DayOfWeek.Sunday:
					return dtmLastDayOfWeek;
			}

			//	Move from the start of the following week to the day we want; if that day still lies
			//	ahead in the current week, back up one full week

			int intForward = (int)penmLastDayOfReportingWeek;								// Number of days from the start of the following week to the day we want

			// The result is always the first target weekday on or after the work date, 1 to 6 days
			// later. Example: Wednesday (3) with Friday (5) gives next Sunday + 5 - 7, two days
			// ahead. Wednesday with Monday (1) gives next Sunday + 1, five days ahead.
			if (penmLastDayOfReportingWeek > enmDayOfDate)									// Day we want still ahead in the current week?
				intForward -= 7;															// Back up one full week

			return dtmLastDayOfWeek.AddDays(intForward);									// Move to the end-of-week we want by the number of days calculated above
		}
		// End WeekEndAsOfDate:
	}
}
