/*
 * Runs the built program under mono, answers its prompt with one empty line, and checks the
 * printed output: a number for each weekday, then 17 groups of seven work-date rows, one per
 * reporting-week end weekday.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace EndWeekAnyWeekday.Tests
{
	public class ProgramTests
	{
		static readonly string s_strExe = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory,
			"../../../../src/bin/Debug/net48/EndWeekAnyWeekday.exe"));

		[Fact]
		public void RunListsWeekdaysAndReportingWeekEndsThenExitsOnEnter()
		{
			var psi = new ProcessStartInfo("mono", "\"" + s_strExe + "\"")
			{
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
				UseShellExecute = false,
			};
			// Pins the locale so printed dates and day names don't vary with the host.
			psi.Environment["LC_ALL"] = "C";
			using var process = Process.Start(psi)!;
			process.StandardInput.WriteLine();
			process.StandardInput.Close();
			// Reading all output before waiting keeps a full pipe from stalling the child.
			string strOutput = process.StandardOutput.ReadToEnd();
			Assert.True(process.WaitForExit(60000));
			Assert.Equal(0, process.ExitCode);

			for (int intDay = 0; intDay <= 6; intDay++)
				Assert.Matches(new Regex("^" + (DayOfWeek)intDay + @" *= " + intDay + "$", RegexOptions.Multiline), strOutput);

			// Each row pairs a work date with the date its reporting week ends, both printed as
			// MM/dd/yyyy.
			var rows = Regex.Matches(strOutput, @"^Work date (\w+) *, (\S+), reporting week ends = (\w+) *, (\S+)$", RegexOptions.Multiline)
				.Select(m => new
				{
					WorkDay = Enum.Parse<DayOfWeek>(m.Groups[1].Value),
					WorkDate = DateTime.ParseExact(m.Groups[2].Value, "MM/dd/yyyy", CultureInfo.InvariantCulture),
					EndDay = Enum.Parse<DayOfWeek>(m.Groups[3].Value),
					EndDate = DateTime.ParseExact(m.Groups[4].Value, "MM/dd/yyyy", CultureInfo.InvariantCulture),
				})
				.ToList();
			Assert.Equal(17 * 7, rows.Count);

			for (int intRow = 0; intRow < rows.Count; intRow++)
			{
				var row = rows[intRow];
				// Each group of seven shares one date, one day later per group; row 9, for
				// example, is the first date plus one day, with end weekday Tuesday.
				Assert.Equal(rows[0].WorkDate.AddDays(intRow / 7), row.WorkDate);
				Assert.Equal(row.WorkDate.DayOfWeek, row.WorkDay);
				Assert.Equal((DayOfWeek)(intRow % 7), row.EndDay);
				Assert.Equal(row.EndDay, row.EndDate.DayOfWeek);
				int intDaysAhead = (row.EndDate - row.WorkDate).Days;
				Assert.InRange(intDaysAhead, 0, 6);
				// A zero-day gap occurs exactly when the work and end weekdays match.
				Assert.Equal(row.WorkDay == row.EndDay, intDaysAhead == 0);
			}
		}
	}
}
