/*
 * A season's kind, plus a culture-independent formatter that writes a date as the full month name
 * and the day number.
 */
using System;
using System.Globalization;

namespace Game
{
	public class Season
	{
		public eSeasonKind SeasonKind { get; set; }

		public static string GetMonthDayString(DateTime date)
		{
			return date.ToString("MMMM d", CultureInfo.InvariantCulture);
		}
	}
}
