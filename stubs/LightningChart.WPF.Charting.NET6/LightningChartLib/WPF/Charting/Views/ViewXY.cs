// Stand-in for the LightningChart WPF charting library (a renderer, not served): the XY view with its
// axes, series, bands, lines, cursors and options.
namespace LightningChartLib.WPF.Charting.Views.ViewXY
{
    using System.Collections.Generic;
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
        public ZoomPanOptions ZoomPanOptions { get; } = new ZoomPanOptions();
        public BarViewOptions BarViewOptions { get; } = new BarViewOptions();
    }

    public class LegendBoxXY
    {
        public bool Visible { get; set; } = true;
    }

    public class ZoomPanOptions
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
    }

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
        public LineCollection(ViewXY owner, AxisX axisX, AxisY axisY)
        {
        }

        public LineStyle LineStyle { get; } = new LineStyle();
        public SegmentLine[] Lines { get; set; }
    }
}
