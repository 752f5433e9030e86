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

    public class LightningChart : Control, IDisposable
    {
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

    public enum TargetImageFormat
    {
        PNG,
    }

    public class ChartRenderOptions
    {
        public RendererDeviceType DeviceType { get; set; }
        public int AntiAliasLevel { get; set; }
    }

    public class WpfFont
    {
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
        public PointXY Offset { get; } = new PointXY();
        public YAxisTitleAlignmentHorizontal HorizontalAlign { get; set; }
        public double AlignToValue { get; set; }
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
        public GradientFill GradientFill { get; set; }
        public Color GradientColor { get; set; }
    }

    public enum TextShadowStyle { Off, None, DropShadow, HighContrast }
    public enum LineAntialias { None, Normal }
    public enum GradientFill { Solid, Linear, Radial, Cylindrical }
    public enum UserInteractiveDeviceButtonAction { None, Zoom, Pan }
    public enum RightToLeftZoomActionXY { RevertAxisRanges, AutoZoom, ZoomOut, PopFromZoomStack }
    public enum XAxisScrollMode { None, Scrolling, Sweeping, Stepping }
    public enum AxisValueType { Number, Time, DateTime }
    public enum Highlight { None, Simple, Blink }
    public enum Shape { Rectangle, Circle, Triangle, Arrow, Cross }
    public enum AlignmentHorizontal { Left, Center, Right }
    public enum Alignment { Near, Center, Far }
    public enum YAxisTitleAlignmentHorizontal { Left, Center, Right }
    public enum BarsGrouping { ByIndex, ByLocation, Overlay }
    public enum AxisBinding { XAxis, YAxis }
    public enum WheelZooming { Off, Horizontal, Vertical, HorizontalAndVertical }
}
