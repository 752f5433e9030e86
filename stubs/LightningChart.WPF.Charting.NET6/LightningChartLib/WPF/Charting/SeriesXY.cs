// Stand-in for the LightningChart WPF charting library (a renderer, not served): the series, which
// keep their points and styles.
namespace LightningChartLib.WPF.Charting.SeriesXY
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;
    using System.Windows.Media;
    using LightningChartLib.WPF.Charting.Axes;
    using LightningChartLib.WPF.Charting.Views.ViewXY;

    public struct SeriesPoint
    {
        public SeriesPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }
    }

    public struct AreaSeriesPoint
    {
        public AreaSeriesPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }
    }

    public class BarSeriesValue
    {
        public double Location { get; set; }
        public double Value { get; set; }
        public string Text { get; set; }
    }

    public class SeriesShadow
    {
        public bool Visible { get; set; }
    }

    public abstract class SeriesBaseXY : IDisposable
    {
        /// <summary>
        /// The owner view is not kept here, and the series is not added to any of the view's lists.
        /// </summary>
        protected SeriesBaseXY(ViewXY owner, AxisX axisX, AxisY axisY)
        {
            AxisX = axisX;
            AxisY = axisY;
        }

        public AxisX AxisX { get; }
        public AxisY AxisY { get; }
        public bool AllowUserInteraction { get; set; }
        public Highlight Highlight { get; set; }
        public LineStyle LineStyle { get; } = new LineStyle();
        public Fill Fill { get; } = new Fill();
        public SeriesTitle Title { get; } = new SeriesTitle();
        public bool Visible { get; set; } = true;
        public bool CursorTrackEnabled { get; set; } = true;
        public object Tag { get; set; }

        /// <summary>Nothing is drawn, so no position is over the series.</summary>
        public bool IsPositionOver(int x, int y, bool useDIP = true)
        {
            return false;
        }

        public event MouseEventHandler MouseOverOn;
        public event MouseEventHandler MouseOverOff;

        /// <summary>
        /// The body is empty here, while the library's Dispose frees the resources a series holds.
        /// </summary>
        public void Dispose()
        {
        }
    }

    /// <summary>The base of the point-line series kinds.</summary>
    public abstract class PointLineSeriesBase : SeriesBaseXY
    {
        protected PointLineSeriesBase(ViewXY owner, AxisX axisX, AxisY axisY) : base(owner, axisX, axisY)
        {
        }

        public bool ShowInLegendBox { get; set; } = true;

        public List<SeriesEventMarker> SeriesEventMarkers { get; } = new List<SeriesEventMarker>();
    }

    /// <summary>A marker that a series shows at a point.</summary>
    public class SeriesEventMarker
    {
        public double XValue { get; set; }
        public double YValue { get; set; }
        public bool Visible { get; set; } = true;
    }

    /// <summary>A series of samples taken at a fixed frequency from its first sample's x value.</summary>
    public class SampleDataSeries : PointLineSeriesBase
    {
        public SampleDataSeries(ViewXY owner, AxisX axisX, AxisY axisY) : base(owner, axisX, axisY)
        {
        }

        public string Name { get; set; }
        public double SamplingFrequency { get; set; } = 1;
        public double FirstSampleTimeStamp { get; set; }
        public float[] SamplesSingle { get; set; } = new float[0];
    }

    /// <summary>A series of free points, joined in their order.</summary>
    public class FreeformPointLineSeries : PointLineSeriesBase
    {
        public FreeformPointLineSeries()
            : base(null, null, null)
        {
        }

        public FreeformPointLineSeries(ViewXY owner, AxisX axisX, AxisY axisY) : base(owner, axisX, axisY)
        {
        }

        public SeriesPoint[] Points { get; set; } = new SeriesPoint[0];
        public bool PointsVisible { get; set; }
    }

    /// <summary>A closed polygon over the view.</summary>
    public class PolygonSeries : SeriesBaseXY
    {
        public PolygonSeries(ViewXY owner, AxisX axisX, AxisY axisY) : base(owner, axisX, axisY)
        {
        }

        public PointDouble2D[] Points { get; set; } = new PointDouble2D[0];
        public LineStyle Border { get; } = new LineStyle();

        /// <summary>Raised when the user clicks or presses on the polygon; nothing is drawn, so the stand-in never raises them.</summary>
        public event MouseButtonEventHandler MouseClick;
        public event MouseButtonEventHandler MouseDown;
    }

    /// <summary>A grid of values shown as colours (the spectrogram).</summary>
    public class IntensityGridSeries : SeriesBaseXY
    {
        public IntensityGridSeries(ViewXY owner, AxisX axisX, AxisY axisY) : base(owner, axisX, axisY)
        {
        }
    }

    /// <summary>A horizontal line at a value, which the user may drag.</summary>
    public class ConstantLine : SeriesBaseXY
    {
        private double _value;

        public ConstantLine(ViewXY owner, AxisX axisX, AxisY axisY) : base(owner, axisX, axisY)
        {
        }

        public event EventHandler<ValueChangedEventArgs> ValueChanged;

        public double Value
        {
            get { return _value; }
            set
            {
                if (value == _value) return;
                _value = value;
                ValueChanged?.Invoke(this, new ValueChangedEventArgs(value));
            }
        }
    }

    public class BarSeriesLabelStyle
    {
        public bool Visible { get; set; }
        public Color Color { get; set; }
        public WpfFont Font { get; set; }
        public double Angle { get; set; }
        public bool Outside { get; set; }
        public TextShadow Shadow { get; } = new TextShadow();
        public BarsTitleVerticalAlign VerticalAlign { get; set; }
        public BarsTitleHorizontalAlign HorizAlign { get; set; }
    }

    public enum BarsTitleVerticalAlign { Top, Center, Bottom, Above }
    public enum BarsTitleHorizontalAlign { Left, Center, Right }

    public class PointLineSeries : PointLineSeriesBase
    {
        /// <summary>Nothing is drawn, so no position is within the tolerance of the line.</summary>
        public bool IsPositionOver(int x, int y, int tolerance)
        {
            return false;
        }

        public PointLineSeries(ViewXY owner, AxisX axisX, AxisY axisY) : base(owner, axisX, axisY)
        {
        }

        public SeriesPoint[] Points { get; set; } = new SeriesPoint[0];
        public bool PointsVisible { get; set; }

        /// <summary>
        /// invalidateChart is ignored here, where the library uses it to ask for a redraw; the
        /// points are appended by copying the old and new arrays into a new array.
        /// </summary>
        public void AddPoints(SeriesPoint[] points, bool invalidateChart)
        {
            Points = Points.Concat(points).ToArray();
        }

        public void AddPoints(double[] xValues, double[] yValues, bool invalidateChart)
        {
            AddPoints(xValues.Zip(yValues, (x, y) => new SeriesPoint(x, y)).ToArray(), invalidateChart);
        }

        public void Clear()
        {
            Points = new SeriesPoint[0];
        }

        public double[] GetXValues()
        {
            return Points.Select(p => p.X).ToArray();
        }

        public double[] GetYValues()
        {
            return Points.Select(p => p.Y).ToArray();
        }
    }

    public class BarSeries : SeriesBaseXY
    {
        public double BorderWidth { get; set; }
        public BarSeriesLabelStyle LabelStyle { get; } = new BarSeriesLabelStyle();

        public BarSeries(ViewXY owner, AxisX axisX, AxisY axisY) : base(owner, axisX, axisY)
        {
        }

        public BarSeriesValue[] Values { get; set; }
        public int BarThickness { get; set; }
        public SeriesShadow Shadow { get; } = new SeriesShadow();
        public Color BorderColor { get; set; }

        /// <summary>
        /// invalidateChart is ignored here, as in PointLineSeries.AddPoints, where the library
        /// would use it to ask for a redraw.
        /// </summary>
        public void AddValue(double location, double value, string text, bool invalidateChart)
        {
            Values = (Values ?? new BarSeriesValue[0]).Concat(new[] { new BarSeriesValue { Location = location, Value = value, Text = text } }).ToArray();
        }

        public double GetYValue(int index)
        {
            return Values[index].Value;
        }

        public void Clear()
        {
            Values = null;
        }
    }

    public class AreaSeries : SeriesBaseXY
    {
        public AreaSeries(ViewXY owner, AxisX axisX, AxisY axisY) : base(owner, axisX, axisY)
        {
        }

        public AreaSeriesPoint[] Points { get; set; } = new AreaSeriesPoint[0];
        public double BaseValue { get; set; }
    }

    public class Band
    {
        public Band(ViewXY owner, AxisX axisX, AxisY axisY)
        {
        }

        public bool Behind { get; set; }
        public bool AllowResizeByUser { get; set; }
        public bool AllowMoveByUser { get; set; }
        public Highlight Highlight { get; set; }
        public bool AllowUserInteraction { get; set; }
        public AxisBinding Binding { get; set; }
        public SeriesTitle Title { get; } = new SeriesTitle();
        public Fill Fill { get; } = new Fill();
        public Color BorderColor { get; set; }
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;
        public int Id { get; set; }

        /// <summary>With UseLimits the user may move the band only between MinLimit and MaxLimit.</summary>
        public bool UseLimits { get; set; }
        public double MinLimit { get; set; }
        public double MaxLimit { get; set; }
        public int ResizeBorderWidth { get; set; }

        public void Dispose()
        {
            ValuesChanged = null;
        }

        /// <summary>Nothing is drawn, so no position is over the band.</summary>
        public bool IsPositionOver(int x, int y, bool useDIP = true)
        {
            return false;
        }

        private double _valueBegin;
        private double _valueEnd;

        /// <summary>Raised when the band's begin or end value changes.</summary>
        public event EventHandler<ValuesChangedEventArgs> ValuesChanged;

        public double ValueBegin
        {
            get { return _valueBegin; }
            set { SetValues(value, _valueEnd); }
        }

        public double ValueEnd
        {
            get { return _valueEnd; }
            set { SetValues(_valueBegin, value); }
        }

        public void SetValues(double begin, double end)
        {
            if (begin == _valueBegin && end == _valueEnd) return;
            _valueBegin = begin;
            _valueEnd = end;
            ValuesChanged?.Invoke(this, new ValuesChangedEventArgs(begin, end));
        }
    }

    public class ValuesChangedEventArgs : EventArgs
    {
        public ValuesChangedEventArgs(double newBeginValue, double newEndValue)
        {
            NewBeginValue = newBeginValue;
            NewEndValue = newEndValue;
        }

        public double NewBeginValue { get; private set; }
        public double NewEndValue { get; private set; }
        public bool CancelRendering { get; set; }
    }

    public class ValueChangedEventArgs : EventArgs
    {
        public ValueChangedEventArgs(double newValue)
        {
            NewValue = newValue;
        }

        public double NewValue { get; private set; }
        public bool CancelRendering { get; set; }
    }
}
