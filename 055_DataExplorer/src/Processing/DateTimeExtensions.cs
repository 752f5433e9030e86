using System;

namespace DataExplorer
{
	internal static class DateTimeExtensions
	{
		/// <summary>The time rounded down to a whole number of intervals from tick zero.</summary>
		internal static DateTime Trunc(this DateTime value, TimeSpan interval)
		{
			return interval.Ticks <= 0 ? value : new DateTime(value.Ticks - value.Ticks % interval.Ticks, value.Kind);
		}

		/// <summary>The time rounded down to a whole number of intervals from the origin.</summary>
		internal static DateTime Truncate(this DateTime value, TimeSpan interval, DateTime origin)
		{
			if (interval.Ticks <= 0 || value < origin)
				return value;
			return origin + TimeSpan.FromTicks((value - origin).Ticks / interval.Ticks * interval.Ticks);
		}
	}
}
