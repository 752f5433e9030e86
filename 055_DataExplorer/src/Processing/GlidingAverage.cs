using System;
using System.Collections.Generic;

namespace DataExplorer.DAL
{
	/// <summary>
	/// Energy average of the levels of the last gliding interval: a window of the interval's
	/// seconds at a one-second log, of ten values a second at a 100 ms log.
	/// </summary>
	public class GlidingAverage
	{
		private readonly Queue<float?> _window = new Queue<float?>();
		private readonly int _size;
		private double _energy;
		private int _count;

		public GlidingAverage(GlidingInterval interval, bool oneSecondLog)
		{
			_size = Math.Max(1, (int)((long)interval * (oneSecondLog ? 1 : 10)));
		}

		public void Add(float? level)
		{
			_window.Enqueue(level);
			if (level.HasValue)
			{
				_energy += Math.Pow(10, level.Value / 10);
				_count++;
			}
			if (_window.Count > _size)
			{
				float? old = _window.Dequeue();
				if (old.HasValue)
				{
					_energy -= Math.Pow(10, old.Value / 10);
					_count--;
				}
			}
		}

		public double? Average()
		{
			return _count == 0 ? (double?)null : 10 * Math.Log10(Math.Max(_energy, 0) / _count);
		}
	}
}
