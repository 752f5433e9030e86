using System.Linq;
using System.Windows.Media;
using LightningChartLib.WPF.Charting;

namespace DataExplorer
{
    /// <summary>The chart settings that the spectrum windows share with the main view.</summary>
    public static class UserInterfaceProvider
    {
        public static Color MarkerCurrentColor => MarkerColorsSelector.SelectionColor;

        public static void SetAxisTitle(ChartTitle title, string unit, int distance)
        {
            ChartHelper.SetAxisTitle(title, unit, distance);
        }

        public static WpfFont GetSmallTitleSize()
        {
            return new WpfFont("Segoe UI", 10, false, false);
        }

        /// <summary>The Y axis spans the chart's bars, from 0 or below.</summary>
        public static void SetDefaultMinMaxForYAxis(LightningChart chart)
        {
            var values = chart.ViewXY.BarSeries.SelectMany(s => s.Values ?? new LightningChartLib.WPF.Charting.SeriesXY.BarSeriesValue[0]).Select(v => v.Value).ToList();
            if (values.Count > 0)
            {
                chart.ViewXY.YAxes[0].SetRange(System.Math.Min(0, values.Min()), values.Max());
            }
        }

        /// <summary>The Y axis follows the main view's spectrum range: automatic, or the range the user set.</summary>
        public static void ApplyDefaultMinMaxForYAxisOnMainViewChange(LightningChart chart, MainViewDataContext context)
        {
            if (context.RtaAuto)
            {
                SetDefaultMinMaxForYAxis(chart);
            }
            else
            {
                chart.ViewXY.YAxes[0].SetRange(context.RtaManualMin, context.RtaManualMax);
            }
        }

        public static void CopyChartToClipboard(LightningChart chart)
        {
            ChartHelper.CopyChartToClipboard(chart);
        }
    }
}
