// Stand-in for the LightningChart WPF charting library (a renderer, not served): the chart control,
// which keeps the title, view, series, axes and settings that the code sets and draws nothing.
namespace LightningChartLib.WPF.Charting
{
    using System;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using LightningChartLib.WPF.Charting.Views.ViewXY;

    public class LightningChart : ContentControl, IDisposable
    {
        /// <summary>The deployment key the program hands in at its start; the stand-in keeps it and checks nothing.</summary>
        public static string DeploymentKey { get; private set; }

        public static void SetDeploymentKey(string key)
        {
            DeploymentKey = key;
        }

        public ChartTitle Title { get; } = new ChartTitle();
        public ViewXY ViewXY { get; } = new ViewXY();
        public ChartRenderOptions ChartRenderOptions { get; } = new ChartRenderOptions();

        public void BeginUpdate()
        {
        }

        public void EndUpdate()
        {
        }

        public void Dispose()
        {
        }

        /// <summary>No GPU renderer stands behind the stand-in: the device info says so.</summary>
        public RenderDeviceInfo GetRenderDeviceInfo()
        {
            return new RenderDeviceInfo();
        }

        /// <summary>Puts the control as it stands on the clipboard as a bitmap.</summary>
        public void ExportToClipboardBitmap()
        {
            var bitmap = new RenderTargetBitmap(Math.Max(1, (int)ActualWidth), Math.Max(1, (int)ActualHeight), 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(this);
            Clipboard.SetImage(bitmap);
        }

        /// <summary>Writes the control as it stands, scaled to the size, as a PNG image (the one format called); the stand-in draws no chart of its own.</summary>
        public void SaveToStream(Stream stream, TargetImageFormat format, int width, int height, bool antiAliasing)
        {
            var visual = new DrawingVisual();
            using (DrawingContext context = visual.RenderOpen())
            {
                context.DrawRectangle(new VisualBrush(this), null, new Rect(0, 0, width, height));
            }
            var bitmap = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(visual);
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            encoder.Save(stream);
        }
    }

    public enum LegendBoxPositionXY { TopRight, TopLeft, BottomRight, BottomLeft, RightBottom, RightCenter, Manual, EquidistantManualPosition }
    public enum CursorStyle { Full, PointTracking, VerticalNoTracking }
    public enum AnnotationStyle { None, Rectangle, RoundedRectangle, Arrow, RoundedCallout }
    public enum CoordinateSystem { AxisValues, ScreenSpace, RelativeCoordinatesToTarget }
    public enum AnnotationXYSizing { Automatic, AxisValuesBoundaries, ScreenCoordinates, SizeFixed }

    public enum TargetImageFormat
    {
        PNG,
    }

    public class RenderDeviceInfo
    {
        public bool Created { get; set; }
        public bool ShaderModel3 { get; set; }
    }

    public class ChartRenderOptions
    {
        public RendererDeviceType DeviceType { get; set; }
        public int AntiAliasLevel { get; set; }
    }

    public class WpfFont
    {
        public WpfFont(string family, double size) : this(family, size, false, false)
        {
        }

        public WpfFont(string family, double size, bool bold, bool italic)
        {
            Family = family;
            Size = size;
            Bold = bold;
            Italic = italic;
        }

        public string Family { get; set; }
        public double Size { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
    }

    public class TextShadow
    {
        public TextShadowStyle Style { get; set; }
    }

    public class PointXY
    {
        public double X { get; set; }
        public double Y { get; set; }
    }

    public class ChartTitle
    {
        public string Text { get; set; }
        public WpfFont Font { get; set; }
        public bool Visible { get; set; } = true;
        public Color Color { get; set; }
        public TextShadow Shadow { get; } = new TextShadow();
        public bool AllowUserInteraction { get; set; }
        public PointIntXY Offset { get; set; } = new PointIntXY(0, 0);
        public YAxisTitleAlignmentHorizontal HorizontalAlign { get; set; }
        public double AlignToValue { get; set; }
        public ChartTitleAlignment Align { get; set; }
        public double Angle { get; set; }

        /// <summary>Raised when the user clicks the title; nothing is drawn, so the stand-in never raises it.</summary>
        public event System.Windows.Input.MouseButtonEventHandler MouseClick;

        /// <summary>Nothing is drawn, so no position is over the title.</summary>
        public bool IsPositionOver(int x, int y, bool useDIP)
        {
            return false;
        }
    }

    /// <summary>The title of a series or band in a legend box.</summary>
    public partial class SeriesTitle : ChartTitle
    {
        /// <summary>A band's or series' title aligns as a band title does.</summary>
        public new AlignmentHorizontal HorizontalAlign { get; set; }
    }

    public class LineStyle
    {
        public Color Color { get; set; }
        public double Width { get; set; } = 1;
        public LineAntialias AntiAliasing { get; set; }
    }

    public class Fill
    {
        public Color Color { get; set; }
        public BitmapFill Bitmap { get; set; } = new BitmapFill();
        public RectFillStyle Style { get; set; }
        public GradientFill GradientFill { get; set; }
        public Color GradientColor { get; set; }
    }

    public class BitmapFill
    {
        public ImageSource Image { get; set; }
        public int ImageAlpha { get; set; } = 255;
    }

    public struct PointDouble2D
    {
        public PointDouble2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }
    }

    public struct PointDoubleXY
    {
        public PointDoubleXY(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }
    }

    public class PointIntXY
    {
        public PointIntXY(int x, int y)
        {
            SetValues(x, y);
        }

        public int X { get; set; }
        public int Y { get; set; }

        public void SetValues(int x, int y)
        {
            X = x;
            Y = y;
        }
    }

    public struct SizeDoubleXY
    {
        public SizeDoubleXY(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public double Width { get; set; }
        public double Height { get; set; }
    }

    /// <summary>Converts device-independent units to pixels; no screen is measured here, so at 96 DPI the two are equal.</summary>
    public static class DpiHelper
    {
        public static float DipToPx(float dip, bool horizontal)
        {
            return dip;
        }
    }

    public enum ChartTitleAlignment { TopCenter, TopLeftInner, TopLeftOuter, MiddleCenter, MiddleLeft, Left, Centre }
    public enum RectFillStyle { None, ColorOnly, Standard, Bitmap }
    public enum TextShadowStyle { Off, None, DropShadow, HighContrast }
    public enum LineAntialias { None, Normal }
    public enum GradientFill { Solid, Linear, Radial, Cylindrical }
    public enum UserInteractiveDeviceButtonAction { None, Zoom, Pan }
    public enum RightToLeftZoomActionXY { RevertAxisRanges, AutoZoom, ZoomOut, PopFromZoomStack, Zoom, ZoomAndPan }
    public enum XAxisScrollMode { None, Scrolling, Sweeping, Stepping }
    public enum AxisValueType { Number, Time, DateTime, TimeUTC }
    public enum Highlight { None, Simple, Blink, Off = None }
    public enum Shape { Rectangle, Circle, Triangle, Arrow, Cross }
    public enum AlignmentHorizontal { Left, Center, Right }
    public enum Alignment { Near, Center, Far, Bottom }
    public enum YAxisTitleAlignmentHorizontal { Left, Center, Right }
    public enum BarsGrouping { ByIndex, ByLocation, Overlay, Sequential }
    public enum AxisBinding { XAxis, YAxis }
    public enum WheelZooming { Off, Horizontal, Vertical, HorizontalAndVertical, None = Off }
}
