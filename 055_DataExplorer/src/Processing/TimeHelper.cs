using System;
using DataExplorer.DAL;
using DataExplorer.Infrastructure;

namespace DataExplorer
{
	/// <summary>
	/// Time arithmetic of the data tables, whose rows are stamped at the end of their interval; the
	/// grid math is ResolutionMath's.
	/// </summary>
	internal static class TimeHelper
	{
		internal static double TotalSeconds(TimeSpan span) => span.Ticks / (double)TimeSpan.TicksPerSecond;

		/// <summary>The end of the interval (on the grid from tick zero) that holds the time.</summary>
		internal static DateTime Ceiling(DateTime value, TimeSpan interval) => interval.Ticks == 0 ? value : ResolutionMath.Round(value, interval);

		internal static DateTime CeilingFrom(DateTime value, TimeSpan interval, DateTime origin) => ResolutionMath.Round(value, interval, origin);

		internal static DateTime Round(DateTime value, TimeSpan interval) => ResolutionMath.RoundToNearest(value, interval);

		internal static DateTime RoundFrom(DateTime value, TimeSpan interval, DateTime origin) => ResolutionMath.RoundToNearest(value, interval, origin);

		internal static DateTime RoundUp(DateTime value, TimeSpan interval) => Ceiling(value, interval);

		/// <summary>The stamp of the row of a resolution table that holds the time: its interval's end.</summary>
		internal static DateTime Floor(DateTime value, Resolution resolution) => Ceiling(value, resolution.ToInterval());

		internal static TimeSpan Duration(Resolution resolution) => resolution.ToInterval();

		internal static string TableName(Resolution resolution) => resolution.ToTableName();

		internal static double NumberOfPoints(DateTime from, DateTime to, TimeSpan interval) => ResolutionMath.CalculateNeededDisplayEntries(from, to, interval);
	}
}
