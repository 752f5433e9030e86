using System;

namespace TordeZo
{
	/// <summary>
	/// Merges equivalent continuous levels (LAeq, dB) of several time spans into the LAeq of them all:
	/// the energy average of the levels, weighted by each span's length in seconds.
	/// </summary>
	public class LAeqMerger
	{
		private double _energy;
		private double _seconds;

		public void Merge(double laeq, double seconds)
		{
			if (double.IsNaN(laeq) || seconds <= 0)
				return;
			_energy += Math.Pow(10, laeq / 10) * seconds;
			_seconds += seconds;
		}

		/// <summary>Total length merged, in seconds.</summary>
		public double Duration => _seconds;

		/// <summary>The merged level; NaN while nothing has been merged.</summary>
		public double LAeq => _seconds > 0 ? 10 * Math.Log10(_energy / _seconds) : double.NaN;
	}
}
