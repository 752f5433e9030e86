// Stand-in for the LightningChart WPF charting library (a renderer, not served): the axes, which keep
// their range and raise RangeChanged when it is set.
namespace LightningChartLib.WPF.Charting.Axes
{
    using System;
    using System.Collections.Generic;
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
        /// <summary>
        /// Nothing in this stub reads CancelRendering, so setting it in a RangeChanged handler has
        /// no effect, unlike LightningChart, where it stops the chart from rendering that range
        /// change.
        /// </summary>
        public bool CancelRendering { get; set; }
    }

    public class TickStyle
    {
        public Alignment Alignment { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class CustomAxisTick
    {
        public double AxisValue { get; set; }
        public string LabelText { get; set; }
        public Color Color { get; set; }
        public CustomTickStyle Style { get; set; }
    }

    public enum CustomTickStyle { Tick, Outside, TickAndGrid }

    /// <summary>The grid lines at an axis's divisions.</summary>
    public class GridOptions
    {
        public bool Visible { get; set; } = true;
        public Color Color { get; set; }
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
        public GridOptions MajorGrid { get; } = new GridOptions();
        public GridOptions MinorGrid { get; } = new GridOptions();
        public List<double> MajorDivCustomTickValues { get; } = new List<double>();
        public List<double> MinorDivCustomTickValues { get; } = new List<double>();

        /// <summary>Major divisions at these values only (the azimuth and elevation axes' degrees).</summary>
        public void SetMajorDivCustomTickValues(IEnumerable<int> values)
        {
            MajorDivCustomTickValues.Clear();
            foreach (var value in values) MajorDivCustomTickValues.Add(value);
        }

        public void SetMinorDivCustomTickValues(IEnumerable<int> values)
        {
            MinorDivCustomTickValues.Clear();
            foreach (var value in values) MinorDivCustomTickValues.Add(value);
        }
        public TickStyle MinorDivTickStyle { get; } = new TickStyle();
        public bool LabelsVisible { get; set; } = true;

        /// <summary>
        /// Nothing is drawn, so there is no coordinate for a value: every value is at coordinate 0.
        /// </summary>
        public float ValueToCoord(double value, bool useDIP = true)
        {
            return 0f;
        }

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
        public bool CoordToValue(double coordinate, out double value, bool useDIP = true)
        {
            return CoordToValue((int)coordinate, out value, useDIP, true);
        }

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
        public bool AllowScrolling { get; set; }
        public double LabelsAngle { get; set; }
        public Alignment LabelsPosition { get; set; }

        private DateTime _dateOrigin = new DateTime(1, 1, 1);

        /// <summary>Date-time values on the axis count seconds from this origin.</summary>
        public void SetDateOrigin(DateTime origin)
        {
            _dateOrigin = origin;
        }

        public DateTime AxisValueToDateTime(double value)
        {
            return _dateOrigin.AddTicks((long)Math.Round(value * TimeSpan.TicksPerSecond));
        }

        public double DateTimeToAxisValue(DateTime dateTime)
        {
            return (double)(dateTime - _dateOrigin).Ticks / TimeSpan.TicksPerSecond;
        }
    }

    public class AxisY : AxisBase
    {
        public AxisY(ViewXY owner)
        {
        }

        public AlignmentHorizontal Alignment { get; set; }
        public double Position { get; set; }
        public int SegmentIndex { get; set; }
        public List<CustomAxisTick> CustomTicks { get; } = new List<CustomAxisTick>();

        /// <summary>The custom ticks are laid out again when the chart draws; nothing is drawn here.</summary>
        public void InvalidateCustomTicks()
        {
        }
    }
}
