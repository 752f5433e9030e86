// The charts' colours, their marker bands and the chart image export that MainView calls, written from its callers.
namespace DataExplorer
{
    using System.IO;
    using System.Windows.Media;
    using DataExplorer.DAL;
    using LightningChartLib.WPF.Charting;
    using LightningChartLib.WPF.Charting.SeriesXY;

    /// <summary>The colours of the charts' cursors and zoom rectangle.</summary>
    public class ChartTheme
    {
        public static ChartTheme Current { get; } = new ChartTheme();

        public Color CursorColor { get; set; } = Colors.Red;

        public Color ZoomRectColor { get; set; } = ChartHelper.ZoomRectFillColor;
    }

    /// <summary>A marker type's band from begin to end (the name one version of the view gives ChartsHelper.CreateMarkerBand).</summary>
    public static class Rendering
    {
        public static Band CreateMarkerBand(LightningChart chart, MarkerTypeRow type, bool selected, double begin, double end) =>
            ChartsHelper.ChartsHelper.CreateMarkerBand(chart, type, selected, begin, end);
    }

    /// <summary>A marker type's band between a start and an end (another version's name for the same band).</summary>
    public static class StartEndDateTimePair
    {
        public static Band AddBand(LightningChart chart, MarkerTypeRow type, bool selected, double begin, double end) =>
            ChartsHelper.ChartsHelper.CreateMarkerBand(chart, type, selected, begin, end);
    }

    public static class Chart
    {
        /// <summary>Saves the chart as a PNG image where the user picks.</summary>
        public static void ExportXY(LightningChart chart)
        {
            var dialog = new Microsoft.Win32.SaveFileDialog { Filter = "PNG|*.png", DefaultExt = ".png" };
            if (dialog.ShowDialog() != true)
                return;
            using (var stream = File.Create(dialog.FileName))
                chart.SaveToStream(stream, TargetImageFormat.PNG, (int)chart.ActualWidth, (int)chart.ActualHeight, true);
        }
    }
}

