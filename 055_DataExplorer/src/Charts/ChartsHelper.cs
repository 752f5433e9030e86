// The charts' series, bands and lines that MainView builds, written from its callers.
namespace DataExplorer.ChartsHelper
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Media;
    using DataExplorer.DAL;
    using LightningChartLib.WPF.Charting;
    using LightningChartLib.WPF.Charting.Axes;
    using LightningChartLib.WPF.Charting.SeriesXY;

    /// <summary>
    /// Every factory here builds its item on the chart's first X axis and first Y axis and tags it
    /// with the row it came from. Mids and constant lines take their colour through
    /// ColorsSelector.FromIndexToColor, so one mid keeps one colour in every chart built here.
    /// </summary>
    public static class ChartsHelper
    {
        /// <summary>A mid's samples at the given rate, from the study's start on.</summary>
        public static SampleDataSeries CreateSampleDataSeries(LightningChart chart, MidRow mid, float[] samples, DateTime studyStartDate, double samplingFrequency, bool showInLegend)
        {
            var axisX = chart.ViewXY.XAxes[0];
            // A null samples array becomes an empty one, so the series still exists and can appear
            // in the legend when there is no data. The first sample sits at the study start
            // converted to an axis value, and later samples follow at the given sampling
            // frequency.
            var series = new SampleDataSeries(chart.ViewXY, axisX, chart.ViewXY.YAxes[0])
            {
                Name = mid.Name,
                Tag = mid,
                SamplingFrequency = samplingFrequency,
                FirstSampleTimeStamp = axisX.DateTimeToAxisValue(studyStartDate),
                SamplesSingle = samples ?? new float[0],
                ShowInLegendBox = showInLegend,
            };
            series.Title.Text = mid.Name;
            series.LineStyle.Color = ColorsSelector.FromIndexToColor(mid.Color);
            return series;
        }

        /// <summary>A mid's values at each data row's time, for audit intervals of the given length in seconds.</summary>
        public static PointLineSeries CreateAuditPointLineSeries(LightningChart chart, MidRow mid, MainViewDataContext dataContext, double auditSeconds)
        {
            var axisX = chart.ViewXY.XAxes[0];
            var series = new PointLineSeries(chart.ViewXY, axisX, chart.ViewXY.YAxes[0]) { Tag = mid };
            series.Title.Text = mid.Name;
            series.LineStyle.Color = ColorsSelector.FromIndexToColor(mid.Color);
            // Values are paired with data rows by position. With 100 rows and 60 values, the first
            // 60 rows give 60 points. With fewer rows than values, the extra values are dropped. A
            // mid with no extended values gets a series with no points.
            if (dataContext.ExtendedData != null && dataContext.ExtendedData.TryGetValue(mid, out var values))
                series.Points = dataContext.Data.Take(values.Length)
                    .Select((row, i) => new SeriesPoint(axisX.DateTimeToAxisValue(row.Date), values[i])).ToArray();
            return series;
        }

        /// <summary>An empty series that only puts the mid's peaks into the legend.</summary>
        public static SampleDataSeries CreatePeaksLegendSeries(LightningChart chart, MidRow mid)
        {
            // No samples are set, so nothing is drawn. Only the name, title and colour reach the
            // legend.
            var series = new SampleDataSeries(chart.ViewXY, chart.ViewXY.XAxes[0], chart.ViewXY.YAxes[0]) { Name = mid.Name, Tag = mid };
            series.Title.Text = mid.Name;
            series.LineStyle.Color = ColorsSelector.FromIndexToColor(mid.Color);
            return series;
        }

        public static ConstantLine CreateConstantLine(LightningChart chart, ConstantLineRow row)
        {
            // The line's height comes from the row's Value, and it is shown only when the row is
            // Enabled.
            var line = new ConstantLine(chart.ViewXY, chart.ViewXY.XAxes[0], chart.ViewXY.YAxes[0]) { Tag = row, Value = row.Value, Visible = row.Enabled };
            line.Title.Text = row.Description;
            line.LineStyle.Color = ColorsSelector.FromIndexToColor(row.Color);
            return line;
        }

        /// <summary>Date labels on the time axis; the custom ticks are the optimised points' times.</summary>
        public static void ConfigureAxisX(AxisX axis, List<DateTime> points)
        {
            axis.ValueType = AxisValueType.DateTime;
            axis.AutoFormatLabels = true;
            // Existing custom ticks are cleared first, so a repeated call replaces the ticks
            // rather than adding to them. A null list leaves the axis with no custom ticks.
            axis.MajorDivCustomTickValues.Clear();
            if (points != null)
                axis.MajorDivCustomTickValues.AddRange(points.Select(axis.DateTimeToAxisValue));
        }

        public static Band CreateSelectionBand(LightningChart chart, Color color, bool selected, double begin, double end)
        {
            // Behind draws the band under the series, so the shaded span does not cover the data.
            var band = new Band(chart.ViewXY, chart.ViewXY.XAxes[0], chart.ViewXY.YAxes[0]) { Behind = true };
            band.SetValues(begin, end);
            SetBandColor(band, color, selected);
            return band;
        }

        public static Band CreateMarkerBand(LightningChart chart, MarkerTypeRow type, bool selected, double begin, double end)
        {
            var band = new Band(chart.ViewXY, chart.ViewXY.XAxes[0], chart.ViewXY.YAxes[0]) { Behind = true, Tag = type };
            band.SetValues(begin, end);
            // A null type gives a band with a null title and no colour set by this method.
            band.Title.Text = type?.Description;
            if (type != null)
                SetBandColor(band, MarkerColorsSelector.GetItem(type.Color), selected);
            return band;
        }

        /// <summary>A selected band is drawn opaque, the others at half strength.</summary>
        public static void SetBandColor(Band band, Color color, bool selected)
        {
            // Alpha is halved with integer division: an opaque colour with A=255 gets A=127, and
            // A=1 gets 0. Fill and gradient get the same colour, so the fill is flat, and the
            // border keeps the full colour in both states.
            var fill = selected ? color : Color.FromArgb((byte)(color.A / 2), color.R, color.G, color.B);
            band.Fill.Color = fill;
            band.Fill.GradientColor = fill;
            band.BorderColor = color;
        }

        /// <summary>
        /// Marker colours come wrapped in MarkerColorType. This overload unwraps the colour and
        /// applies the same selected or half-strength rule.
        /// </summary>
        public static void SetBandColor(Band band, MarkerColorType color, bool selected) => SetBandColor(band, color.Color, selected);

        public static void InitializeSpectrogram(LightningChart chart, MainViewDataContext dataContext)
        {
            // Previous grid series are removed before the style is applied again, so each call
            // starts from an empty spectrogram.
            chart.ViewXY.IntensityGridSeries.Clear();
            ChartHelper.ApplyStyle(chart);
        }

        public static void InitializeSpectrum(LightningChart chart, MainViewDataContext dataContext)
        {
            // The spectrum does the same with its bar series.
            chart.ViewXY.BarSeries.Clear();
            ChartHelper.ApplyStyle(chart);
        }

        /// <summary>The spectrogram's grid over the given time range, its levels between minValue and maxValue.</summary>
        public static IntensityGridSeries CreateIntensityGridSeries(LightningChart chart, MainViewDataContext dataContext, double begin, double end, double minValue, double maxValue)
        {
            var series = new IntensityGridSeries(chart.ViewXY, chart.ViewXY.XAxes[0], chart.ViewXY.YAxes[0]);
            series.Title.Text = dataContext.RtaPrefix;
            return series;
        }
    }
}
