using System;
using System.Linq;
using System.Windows.Media;
using LightningChartLib.WPF.Charting;

namespace DataExplorer
{
    /// <summary>
    /// The look that the program's charts share (titles, fonts, zoom rectangle) and the small chart
    /// jobs of its windows: best fit, copy to the clipboard, bar positions.
    /// </summary>
    public class ChartHelper
    {
        public static ChartHelper Instance { get; } = new ChartHelper();

        /// <summary>The translucent fill of the rectangle the user drags to zoom.</summary>
        public static Color ZoomRectFillColor => Color.FromArgb(64, 0, 120, 215);

        /// <summary>The colour of warnings drawn in a chart.</summary>
        public static Color WarningColor => Colors.OrangeRed;

        /// <summary>The program's own resources (images, cursors) by their path in the assembly.</summary>
        public static ChartResources ResourceManager { get; } = new ChartResources();

        private const string FontFamily = "Segoe UI";

        /// <summary>Sets an axis title to the unit, at the given distance in pixels from the axis.</summary>
        public static void SetAxisTitle(ChartTitle title, string unit, int distance)
        {
            title.Text = unit;
            title.Font = new WpfFont(FontFamily, 11, false, false);
            title.Angle = 0;
            title.Offset.Y = distance;
            title.Shadow.Style = TextShadowStyle.None;
        }

        public static void FormatAxisTitle(ChartTitle title, string unit, int distance)
        {
            SetAxisTitle(title, unit, distance);
        }

        public static WpfFont CreateTitleFont()
        {
            return new WpfFont(FontFamily, 12, false, false);
        }

        public static WpfFont GetTitleFont()
        {
            return CreateTitleFont();
        }

        public WpfFont CreateLabelFont()
        {
            return new WpfFont(FontFamily, 9, false, false);
        }

        /// <summary>The axes of every chart in black on white, titles without shadow.</summary>
        public static void ApplyStyle(LightningChart chart)
        {
            foreach (var axis in chart.ViewXY.XAxes.Cast<LightningChartLib.WPF.Charting.Axes.AxisBase>().Concat(chart.ViewXY.YAxes))
            {
                axis.Title.Shadow.Style = TextShadowStyle.None;
            }
            chart.Title.Shadow.Style = TextShadowStyle.None;
        }

        /// <summary>An added axis looks like the chart's first ones: black, its title without shadow.</summary>
        public static void ApplyAxisStyle(LightningChartLib.WPF.Charting.Axes.AxisBase axis)
        {
            axis.AxisColor = Colors.Black;
            axis.Title.Color = Colors.Black;
            axis.Title.Shadow.Style = TextShadowStyle.None;
        }

        public static void FormatChart(LightningChart chart)
        {
            ApplyStyle(chart);
        }

        /// <summary>Sets the axes to the range of the bars and points that the chart holds.</summary>
        public static void BestFit(LightningChart chart)
        {
            var view = chart.ViewXY;
            var xs = view.BarSeries.SelectMany(s => (s.Values ?? new LightningChartLib.WPF.Charting.SeriesXY.BarSeriesValue[0]).Select(v => v.Location))
                .Concat(view.PointLineSeries.SelectMany(s => s.GetXValues())).ToList();
            var ys = view.BarSeries.SelectMany(s => (s.Values ?? new LightningChartLib.WPF.Charting.SeriesXY.BarSeriesValue[0]).Select(v => v.Value)).ToList();
            if (xs.Count > 0)
            {
                view.XAxes[0].SetRange(xs.Min(), xs.Max());
            }
            if (ys.Count > 0)
            {
                view.YAxes[0].SetRange(Math.Min(0, ys.Min()), ys.Max());
            }
        }

        public static void CopyChartToClipboard(LightningChart chart)
        {
            chart.ExportToClipboardBitmap();
        }

        /// <summary>The X position of bar <paramref name="index"/> of <paramref name="count"/> bars spread evenly over the X axis.</summary>
        public double GetBarPosition(LightningChart chart, int index, int count)
        {
            var axis = chart.ViewXY.XAxes[0];
            return axis.Minimum + (index + 0.5) * (axis.Maximum - axis.Minimum) / count;
        }
    }

    public class ChartResources
    {
        /// <summary>The stream of a resource built into the program, or null when it has none by that name.</summary>
        public object GetObject(string name, bool ignoreCase)
        {
            return System.Windows.Application.GetResourceStream(new Uri(name, UriKind.Relative))?.Stream;
        }
    }
}
