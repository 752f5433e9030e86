// The spectrum chart's helpers that MainView calls, written from its callers.
namespace DataExplorer
{
    using System.Linq;
    using LightningChartLib.WPF.Charting;

    public static class SpectrumHelper
    {
        /// <summary>The small font of the spectrum's bar labels.</summary>
        public static WpfFont TinyFont() => new WpfFont("Segoe UI", 7);

        /// <summary>The X value of band <paramref name="index"/> of <paramref name="count"/> bands spread evenly over the X axis.</summary>
        public static double GetNormalizedAxisValue(LightningChart chart, int index, int count) => ChartHelper.Instance.GetBarPosition(chart, index, count);
    }

    public static class SpectrumChartHelper
    {
        /// <summary>The bar labels show the levels only while the cursor's bands are shown.</summary>
        public static void UpdateLabels(LightningChart chart, MainViewDataContext dataContext)
        {
            var visible = dataContext.Cursor.RtaData != null && dataContext.Cursor.RtaData.Any();
            chart.BeginUpdate();
            foreach (var bar in chart.ViewXY.BarSeries)
                bar.LabelStyle.Visible = visible;
            chart.EndUpdate();
        }
    }
}
