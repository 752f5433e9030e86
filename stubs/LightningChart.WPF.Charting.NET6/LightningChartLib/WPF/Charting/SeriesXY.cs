// Stand-in for the LightningChart WPF charting library (a renderer, not served): the series, which
// keep their points and styles.
namespace LightningChartLib.WPF.Charting.SeriesXY
{
    using System;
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
        public ChartTitle Title { get; } = new ChartTitle();
        public bool Visible { get; set; } = true;
        public bool CursorTrackEnabled { get; set; } = true;

        public event MouseEventHandler MouseOverOn;
        public event MouseEventHandler MouseOverOff;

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
    }

    public class PointLineSeries : PointLineSeriesBase
    {
        public PointLineSeries(ViewXY owner, AxisX axisX, AxisY axisY) : base(owner, axisX, axisY)
        {
        }

        public SeriesPoint[] Points { get; set; } = new SeriesPoint[0];
        public bool PointsVisible { get; set; }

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
        public BarSeries(ViewXY owner, AxisX axisX, AxisY axisY) : base(owner, axisX, axisY)
        {
        }

        public BarSeriesValue[] Values { get; set; }
        public int BarThickness { get; set; }
        public SeriesShadow Shadow { get; } = new SeriesShadow();
        public Color BorderColor { get; set; }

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
        public ChartTitle Title { get; } = new ChartTitle();
        public Fill Fill { get; } = new Fill();
        public Color BorderColor { get; set; }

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
