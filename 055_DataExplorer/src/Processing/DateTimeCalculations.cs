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
	}
}
