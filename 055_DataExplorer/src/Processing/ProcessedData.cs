using System;
using System.Collections.Generic;
using System.Linq;

namespace DataExplorer.DAL
{
	/// <summary>
	/// Aggregates logged values over time into one value per mid, each by its mid's function:
	/// energy average (Eq, and the clock-maximum levels), arithmetic average, circular average of degrees, maximum, minimum or the
	/// last value. Each added row carries its duration in seconds.
	/// </summary>
	public class ProcessedData
	{
		private readonly IList<MidRow> _mids;
		private readonly int[] _inputIndex;
		private readonly MidsList _all;
		private double[] _sum;
		private double[] _sin;
		private double[] _weight;
		private double?[] _extreme;
		private double _seconds;

		/// <summary>Rows hold one value per mid of the list, in its order.</summary>
		public ProcessedData(IList<MidRow> mids) : this(mids, Enumerable.Range(0, mids.Count).ToArray(), null)
		{
		}

		/// <summary>
		/// Rows hold the parents' values: each mid reads the value at its index in
		/// <paramref name="inputIndex"/>; result values are laid out by the list's result mids.
		/// </summary>
		internal ProcessedData(IList<MidRow> mids, int[] inputIndex, MidsList all)
		{
			_mids = mids;
			_inputIndex = inputIndex;
			_all = all;
			Reset();
		}

		public void Reset()
		{
			_sum = new double[_mids.Count];
			_sin = new double[_mids.Count];
			_weight = new double[_mids.Count];
			_extreme = new double?[_mids.Count];
			_seconds = 0;
		}

		public void Add(IList<float?> row, double seconds)
		{
			if (row == null || seconds <= 0)
				return;
			_seconds += seconds;
			for (int i = 0; i < _mids.Count; i++)
			{
				int input = _inputIndex[i];
				float? value = input >= 0 && input < row.Count ? row[input] : null;
				if (value.HasValue && !float.IsNaN(value.Value))
					Accumulate(i, value.Value, seconds);
			}
		}

		/// <summary>Adds values already aggregated over a span (one per mid), weighted by its length.</summary>
		public void AddProcessed(IList<float?> values, double seconds)
		{
			if (values == null || seconds <= 0)
				return;
			_seconds += seconds;
			for (int i = 0; i < _mids.Count && i < values.Count; i++)
				if (values[i].HasValue && !float.IsNaN(values[i].Value))
					Accumulate(i, values[i].Value, seconds);
		}

		private void Accumulate(int i, double value, double seconds)
		{
			switch (_mids[i].Func)
			{
				case MidCalculation.FunctionType.Eq:
				case MidCalculation.FunctionType.Gliding:
				case MidCalculation.FunctionType.Tmp:
					_sum[i] += Math.Pow(10, value / 10) * seconds;
					break;
				case MidCalculation.FunctionType.CircAvg:
					_sum[i] += Math.Cos(value * Math.PI / 180) * seconds;
					_sin[i] += Math.Sin(value * Math.PI / 180) * seconds;
					break;
				case MidCalculation.FunctionType.Max:
					_extreme[i] = _extreme[i].HasValue ? Math.Max(_extreme[i].Value, value) : value;
					break;
				case MidCalculation.FunctionType.Min:
					_extreme[i] = _extreme[i].HasValue ? Math.Min(_extreme[i].Value, value) : value;
					break;
				case MidCalculation.FunctionType.Inst:
					_extreme[i] = value;
					break;
				default:
					_sum[i] += value * seconds;
					break;
			}
			_weight[i] += seconds;
		}

		/// <summary>One value per mid of the list; null where no value was added.</summary>
		public List<float?> GetValues()
		{
			var values = new List<float?>(_mids.Count);
			for (int i = 0; i < _mids.Count; i++)
			{
				if (_weight[i] <= 0)
				{
					values.Add(null);
					continue;
				}
				switch (_mids[i].Func)
				{
					case MidCalculation.FunctionType.Eq:
					case MidCalculation.FunctionType.Gliding:
					case MidCalculation.FunctionType.Tmp:
						values.Add((float)(10 * Math.Log10(_sum[i] / _weight[i])));
						break;
					case MidCalculation.FunctionType.CircAvg:
						double degrees = Math.Atan2(_sin[i], _sum[i]) * 180 / Math.PI;
						values.Add((float)(degrees < 0 ? degrees + 360 : degrees));
						break;
					case MidCalculation.FunctionType.Max:
					case MidCalculation.FunctionType.Min:
					case MidCalculation.FunctionType.Inst:
						values.Add((float?)_extreme[i]);
						break;
					default:
						values.Add((float)(_sum[i] / _weight[i]));
						break;
				}
			}
			return values;
		}

		/// <summary>
		/// One value per child mid of the mids list, as markers and totals store them (the math and
		/// percentile mids are added on reading): a mid of this data gives its own value; a math mid
		/// is formed from its formula items (band levels summed as energies, else the first less the
		/// second).
		/// </summary>
		public List<float?> GetResultValues()
		{
			List<float?> values = GetValues();
			if (_all == null)
				return values;
			var byMid = new Dictionary<MidRow, float?>();
			for (int i = 0; i < _mids.Count; i++)
				byMid[_mids[i]] = values[i];
			return _all.Children.Select(mid => ResultValue(mid, byMid)).ToList();
		}

		private static float? ResultValue(MidRow mid, Dictionary<MidRow, float?> byMid)
		{
			if (byMid.TryGetValue(mid, out float? value))
				return value;
			if (!mid.Math || mid.FormulaItems == null || mid.FormulaItems.Count == 0)
				return null;
			List<float?> items = mid.FormulaItems.Select(f => byMid.TryGetValue(f, out float? v) ? v : null).ToList();
			if (items.Any(v => !v.HasValue))
				return null;
			if (mid.Type == MidType.RTA)
				return (float)(10 * Math.Log10(items.Sum(v => Math.Pow(10, v.Value / 10))));
			if (mid.Impulse || items.Count < 2)
				return items[0];
			return items[0] - items[1];
		}

		/// <summary>The time added.</summary>
		public TimeSpan GetDuration()
		{
			return TimeSpan.FromTicks((long)Math.Round(_seconds * TimeSpan.TicksPerSecond));
		}
	}
}
