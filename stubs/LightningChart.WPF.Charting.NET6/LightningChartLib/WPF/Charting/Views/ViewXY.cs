// Stand-in for the LightningChart WPF charting library (a renderer, not served): the XY view with its
// axes, series, bands, lines, cursors and options.
namespace LightningChartLib.WPF.Charting.Views.ViewXY
{
    using System.Collections.Generic;
    using System.Linq;
    using LightningChartLib.WPF.Charting.Annotations;
    using System.Windows;
    using System.Windows.Media;
    using LightningChartLib.WPF.Charting.Axes;
    using LightningChartLib.WPF.Charting.SeriesXY;

    public class ViewXY
    {
        public ViewXY()
        {
            XAxes.Add(new AxisX(this));
            YAxes.Add(new AxisY(this));
            LegendBoxes.Add(new LegendBoxXY());
        }

        public List<AxisX> XAxes { get; } = new List<AxisX>();
        public List<AxisY> YAxes { get; } = new List<AxisY>();
        public List<PointLineSeries> PointLineSeries { get; } = new List<PointLineSeries>();
        public List<BarSeries> BarSeries { get; } = new List<BarSeries>();
        public List<AreaSeries> AreaSeries { get; } = new List<AreaSeries>();
        public List<Band> Bands { get; } = new List<Band>();
        public List<LineCollection> LineCollections { get; } = new List<LineCollection>();
        public List<LineSeriesCursor> LineSeriesCursors { get; } = new List<LineSeriesCursor>();
        public List<LegendBoxXY> LegendBoxes { get; } = new List<LegendBoxXY>();
        public Thickness Margins { get; set; }
        public ZoomPanOptionsXY ZoomPanOptions { get; } = new ZoomPanOptionsXY();
        public BarViewOptions BarViewOptions { get; } = new BarViewOptions();
        public List<SampleDataSeries> SampleDataSeries { get; } = new List<SampleDataSeries>();
        public List<FreeformPointLineSeries> FreeformPointLineSeries { get; } = new List<FreeformPointLineSeries>();
        public List<PolygonSeries> PolygonSeries { get; } = new List<PolygonSeries>();
        public List<IntensityGridSeries> IntensityGridSeries { get; } = new List<IntensityGridSeries>();
        public List<ConstantLine> ConstantLines { get; } = new List<ConstantLine>();
        public List<AnnotationXY> Annotations { get; } = new List<AnnotationXY>();
        public AxisLayout AxisLayout { get; } = new AxisLayout();

        /// <summary>Whether a scrolling view drops the series data and event markers that scroll out; the view keeps them all, nothing scrolls here.</summary>
        public bool DropOldSeriesData { get; set; } = true;
        public bool DropOldEventMarkers { get; set; } = true;
    }

    /// <summary>How the y axes share the view: stacked, or in segments of relative heights.</summary>
    public class AxisLayout
    {
        public YAxesLayout YAxesLayout { get; set; }
        public List<YAxisSegment> Segments { get; } = new List<YAxisSegment>();
        public double SegmentsGap { get; set; }
    }

    public class YAxisSegment
    {
        public double Height { get; set; } = 1;
    }

    public enum YAxesLayout { Layered, Stacked, Segmented }

    public class LegendBoxXY
    {
        public bool Visible { get; set; } = true;
        public bool AllowResize { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; }
        public Fill Fill { get; } = new Fill();
        public bool HighlightSeriesOnTitle { get; set; }
        public LegendBoxLayout Layout { get; set; }
        public PointIntXY Offset { get; set; } = new PointIntXY(0, 0);
        public LegendBoxPositionXY Position { get; set; }
        public Color SeriesTitleColor { get; set; }
        public SeriesShadow Shadow { get; } = new SeriesShadow();
        public bool ShowCheckboxes { get; set; } = true;
        public Color UnitsColor { get; set; }
        public Color ValueLabelColor { get; set; }
    }

    public enum LegendBoxLayout { Auto, Horizontal, Vertical, Tabular }

    public class ZoomPanOptionsXY
    {
        public bool AltEnabled { get; set; }
        public bool CtrlEnabled { get; set; }
        public bool ShiftEnabled { get; set; }
        public WheelZooming WheelZooming { get; set; }
        public Fill ZoomRectFill { get; } = new Fill();
        public RightToLeftZoomActionXY RightToLeftZoomAction { get; set; }
        public UserInteractiveDeviceButtonAction DevicePrimaryButtonAction { get; set; }
        public UserInteractiveDeviceButtonAction DeviceSecondaryButtonAction { get; set; }
        public UserInteractiveDeviceButtonAction DeviceTertiaryButtonAction { get; set; }
        public bool MultiTouchPanEnabled { get; set; } = true;
        public bool MultiTouchZoomEnabled { get; set; } = true;
        public PanDirection PanDirection { get; set; }
        public RectangleZoomMode RectangleZoomMode { get; set; }
    }

    public enum PanDirection { Horizontal, Vertical, Both }
    public enum RectangleZoomMode { Standard, XY, Horizontal, Vertical }

    public class BarViewOptions
    {
        public BarsGrouping Grouping { get; set; }
        public int BarSpacing { get; set; }
        public bool KeepBaseLevelAtAxisMinimum { get; set; }
        public double IndexGroupingFitSideMargins { get; set; }
    }

    public class TrackPoint
    {
        public Color Color1 { get; set; }
        public Color Color2 { get; set; }
        public Shape Shape { get; set; }
        public double Height { get; set; }
        public double Width { get; set; }
    }

    public class LineSeriesCursor
    {
        /// <summary>
        /// owner and axisX are ignored here, while the library draws the cursor against that x
        /// axis, so ValueAtXAxis is only stored.
        /// </summary>
        public LineSeriesCursor(ViewXY owner, AxisX axisX)
        {
        }

        public double ValueAtXAxis { get; set; }
        public LineStyle LineStyle { get; } = new LineStyle();
        public bool FullHeight { get; set; }
        public bool AllowDragging { get; set; }
        public bool SnapToPoints { get; set; }
        public TrackPoint TrackPoint { get; } = new TrackPoint();
        public bool Visible { get; set; } = true;
        public bool AllowUserInteraction { get; set; }
        public CursorStyle Style { get; set; }
    }

    public struct SegmentLine
    {
        public SegmentLine(double aX, double aY, double bX, double bY)
        {
            AX = aX;
            AY = aY;
            BX = bX;
            BY = bY;
        }

        public double AX { get; set; }
        public double AY { get; set; }
        public double BX { get; set; }
        public double BY { get; set; }
    }

    public class LineCollection
    {
        /// <summary>
        /// owner and the axes are ignored here, while the library places the segments by those
        /// axes; Lines stays null until it is set.
        /// </summary>
        public LineCollection(ViewXY owner, AxisX axisX, AxisY axisY)
        {
        }

        public LineStyle LineStyle { get; } = new LineStyle();
        public SegmentLine[] Lines { get; set; }
    }
}
