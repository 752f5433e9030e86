// Stand-in for the LightningChart WPF charting library (a renderer, not served): the axes, which keep
// their range and raise RangeChanged when it is set.
namespace LightningChartLib.WPF.Charting.Axes
{
    using System;
    using System.Windows.Media;
    using LightningChartLib.WPF.Charting.Views.ViewXY;

    public class RangeChangedEventArgs : EventArgs
    {
        public RangeChangedEventArgs(double newMin, double newMax)
        {
            NewMin = newMin;
            NewMax = newMax;
        }

        public double NewMin { get; }
        public double NewMax { get; }
        public bool CancelRendering { get; set; }
    }

    public class TickStyle
    {
        public Alignment Alignment { get; set; }
    }

    public class ScaleNibs
    {
        public Color Color { get; set; }
    }

    public abstract class AxisBase
    {
        private double _minimum;
        private double _maximum = 10;

        public event EventHandler<RangeChangedEventArgs> RangeChanged;

        public double Minimum { get => _minimum; set => SetRange(value, _maximum); }
        public double Maximum { get => _maximum; set => SetRange(_minimum, value); }
        public ChartTitle Title { get; } = new ChartTitle();
        public Color AxisColor { get; set; }
        public ScaleNibs ScaleNibs { get; } = new ScaleNibs();
        public bool AutoDivSpacing { get; set; }
        public int AutoDivSeparationPercent { get; set; }
        public bool AutoFormatLabels { get; set; }
        public string LabelsNumberFormat { get; set; }
        public AxisValueType ValueType { get; set; }
        public bool CustomTicksEnabled { get; set; }
        public bool AllowUserInteraction { get; set; }
        public TickStyle MajorDivTickStyle { get; } = new TickStyle();
        public TickStyle MinorDivTickStyle { get; } = new TickStyle();

        public bool SetRange(double minimum, double maximum)
        {
            var changed = minimum != _minimum || maximum != _maximum;
            _minimum = minimum;
            _maximum = maximum;
            if (changed)
                RangeChanged?.Invoke(this, new RangeChangedEventArgs(minimum, maximum));
            return changed;
        }

        /// <summary>
        /// Nothing is drawn, so there is no coordinate to convert: the value is the axis minimum.
        /// </summary>
        public bool CoordToValue(int coordinate, out double value, bool useDIP, bool clampToRange)
        {
            value = _minimum;
            return false;
        }
    }

    public class AxisX : AxisBase
    {
        public AxisX(ViewXY owner)
        {
        }

        public XAxisScrollMode ScrollMode { get; set; }
    }

    public class AxisY : AxisBase
    {
        public AxisY(ViewXY owner)
        {
        }

        public AlignmentHorizontal Alignment { get; set; }
        public double Position { get; set; }
    }
}
