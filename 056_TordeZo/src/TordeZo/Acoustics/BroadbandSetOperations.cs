using System;
using System.Collections.Generic;

namespace TordeZo
{
	/// <summary>
	/// Operations on a broadband level series: one level (dB) per logging interval, each stamped with
	/// the end of its interval.
	/// </summary>
	public class BroadbandSetOperations
	{
		private readonly IList<DateTime> _dates;
		private readonly IList<float?> _levels;
		private readonly TimeSpan _interval;

		public BroadbandSetOperations(IList<DateTime> dates, IList<float?> levels, TimeSpan interval)
		{
			_dates = dates;
			_levels = levels;
			_interval = interval;
		}

		/// <summary>
		/// The LAeq of the intervals that end after <paramref name="from"/> and start before
		/// <paramref name="to"/>, each weighted by the part of it inside the range; NaN when none.
		/// </summary>
		public double Select(DateTime from, DateTime to)
		{
			var merger = new LAeqMerger();
			for (int i = 0; i < _dates.Count; i++)
			{
				DateTime end = _dates[i];
				DateTime start = end - _interval;
				if (end <= from || start >= to || !_levels[i].HasValue)
					continue;
				DateTime a = start > from ? start : from;
				DateTime b = end < to ? end : to;
				merger.Merge(_levels[i].Value, (b - a).TotalSeconds);
			}
			return merger.LAeq;
		}
	}
}
