using System;

namespace DataExplorer.DAL
{
	public static class DateTimeCalculations
	{
		/// <summary>A span's length in seconds, from its ticks.</summary>
		public static double FromTicks(TimeSpan span)
		{
			return span.Ticks / (double)TimeSpan.TicksPerSecond;
		}

		/// <summary>The start of the interval (on the grid from tick zero) that holds the time.</summary>
		public static DateTime RoundDown(DateTime value, TimeSpan interval)
		{
			return new DateTime(value.Ticks - value.Ticks % interval.Ticks, value.Kind);
		}
	}
}
