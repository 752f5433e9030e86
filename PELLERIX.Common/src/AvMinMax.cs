using System;

namespace PELLERIX.Common
{
	/// <summary>
	/// Running minimum and maximum of the values added; a value equal to ExcludeValue is not
	/// counted. Without values both are the ExcludeValue (0 when none is set).
	/// </summary>
	public class AvMinMax
	{
		public double? ExcludeValue { get; set; }
		double _min, _max;
		public double Minimum { get { return HasValues ? _min : ExcludeValue ?? 0; } }
		public double Maximum { get { return HasValues ? _max : ExcludeValue ?? 0; } }
		public bool HasValues { get; private set; }

		public void addValue(double value)
		{
			if (double.IsNaN(value) || (ExcludeValue.HasValue && value == ExcludeValue.Value))
				return;
			_min = HasValues ? Math.Min(_min, value) : value;
			_max = HasValues ? Math.Max(_max, value) : value;
			HasValues = true;
		}

		public void Clear()
		{
			HasValues = false;
		}
	}
}
