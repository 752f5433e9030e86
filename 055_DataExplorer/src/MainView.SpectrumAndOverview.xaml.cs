/*
 * Fills the spectrum bar chart from one source picked in priority order, works out value ranges
 * for the main and RTA charts, and keeps the main chart, the overview band and the context's date
 * window in step. UpdateSpectrumChart fills context.Cursor with band values, title, header, colour
 * and detected tones, then rebuilds or updates one bar series per band and redraws the limit and
 * threshold curves. The range handlers cancel the chart's own rendering and, when the new window
 * spans at least 10 time points, write it into StartDate/EndDate before calling LoadData(false).
 * SyncOverviewBand and OverviewBandValuesChanged feed each other, so the band handler is detached
 * for part of each sync. RefreshCursor redraws the spectrum directly when no chart is under the
 * mouse.
 */
using DataExplorer.DAL;
using DataExplorer.Properties;
using Kus;
using LightningChartLib.WPF.Charting;
using LightningChartLib.WPF.Charting.Axes;
using LightningChartLib.WPF.Charting.SeriesXY;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using Path = System.IO.Path;

namespace DataExplorer
{
    public partial class MainView : UserControl, IDisposable
    {
        /// <summary>
        /// Rebuilds Cursor.RtaData as a new list on every call, so no values from the previous
        /// source survive. The source is a marker type if one applies, else the selected marker
        /// type, audit interval or file marker, else the live cursor, else the project result.
        /// </summary>
        void UpdateSpectrumChart(MainViewDataContext context)
        {
            // With no spectral layout, nothing is computed and the Cursor fields keep their old
            // values.
            if (context.SpectralLayout == SpectralLayout.None)
                return;
            context.Cursor.RtaData = new();
            MarkerTypeRow type = null;
            DateTime start = DateTime.MinValue;
            // The three marker checks are not exclusive, and a later one overwrites an earlier
            // one. NewMarker beats SelectedMarker, which beats EditMarker. EditMarker and
            // NewMarker hold a type id that is looked up in MarkerTypesById, while SelectedMarker
            // already carries the row.
            if (context.EditMarker != null)
            {
                type = context.MarkerTypesById[context.EditMarker.Type];
                start = context.EditMarker.StartDate;
            }
            if (context.SelectedMarker != null)
            {
                type = context.SelectedMarker.Type;
                start = context.SelectedMarker.StartDate;
            }
            if (context.NewMarker != null)
            {
                type = context.MarkerTypesById[context.NewMarker.Type];
                start = context.NewMarker.StartDate;
            }
            // Only the live cursor branch sets this flag.
            bool cursor = false;
            if (type != null)
            {
                // Keeps the children whose Stat and axis flags match the marker type's RTA
                // settings and indexes them with the same band range as RtaParents. The filtered
                // list must hold at least RtaParentsToIndex rows, or the indexer throws. The end
                // index is exclusive, so a range of 0 to 31 gives 31 values, and a null
                // MarkerValue becomes NaN.
                var mids2 = context.MidsList.Children.Where(z => z.Stat == type.RtaStat && z.Axis360Degrees == type.RtaAxis360Degrees && z.AxisPlusMinus90Degrees == type.RtaAxisPlusMinus90Degrees).ToList();
                for (int index = context.RtaParentsFromIndex; index < context.RtaParentsToIndex; index++) context.Cursor.RtaData.Add(mids2[index].MarkerValue ?? double.NaN);
                context.Cursor.RtaTitle = string.Format(Properties.Resources.Text_MarkerRta, context.RtaPrefix);
                // The "FFF" fraction drops trailing zeros, so 12:00:00.500 shows as 12:00:00.5.
                context.Cursor.RtaHeader = type.Description + " " + start.ToString("yyyy-MM-dd HH:mm:ss.FFF");
                MarkerColorType col = MarkerColorsSelector.GetItem(type.Color);
                // The alpha comes from the colour type's own Alpha, not from the alpha of its
                // Color.
                context.Cursor.RtaColor = Color.FromArgb(col.Alpha, col.Color.R, col.Color.G, col.Color.B);
                context.Cursor.ResetHorizontalCursor();
            }
            else if (context.SelectedMarkerType != null)
            {
                // Same band lookup as the marker branch, driven by the selected marker type's RTA
                // settings. The header has no time because a type has no start date.
                var mids2 = context.MidsList.Children.Where(z => z.Stat == context.SelectedMarkerType.RtaStat && z.Axis360Degrees == context.SelectedMarkerType.RtaAxis360Degrees && z.AxisPlusMinus90Degrees == context.SelectedMarkerType.RtaAxisPlusMinus90Degrees).ToList();
                for (int index = context.RtaParentsFromIndex; index < context.RtaParentsToIndex; index++) context.Cursor.RtaData.Add(mids2[index].MarkerValue ?? double.NaN);
                context.Cursor.RtaTitle = string.Format(Properties.Resources.Text_MarkerTypeRta, context.RtaPrefix);
                context.Cursor.RtaHeader = context.SelectedMarkerType.Description;
                MarkerColorType col = MarkerColorsSelector.GetItem(context.SelectedMarkerType.Color);
                context.Cursor.RtaColor = Color.FromArgb(col.Alpha, col.Color.R, col.Color.G, col.Color.B);
                context.Cursor.ResetHorizontalCursor();
            }
            else if (context.SelectedAuditInterval != null)
            {
                // Audit intervals carry a type row directly, so no id lookup is needed.
                var mids2 = context.MidsList.Children.Where(z => z.Stat == context.SelectedAuditInterval.Type.RtaStat && z.Axis360Degrees == context.SelectedAuditInterval.Type.RtaAxis360Degrees && z.AxisPlusMinus90Degrees == context.SelectedAuditInterval.Type.RtaAxisPlusMinus90Degrees).ToList();
                for (int index = context.RtaParentsFromIndex; index < context.RtaParentsToIndex; index++) context.Cursor.RtaData.Add(mids2[index].MarkerValue ?? double.NaN);
                context.Cursor.RtaTitle = string.Format(Properties.Resources.Text_AuditIntervalRta, context.RtaPrefix);
                context.Cursor.RtaHeader = context.SelectedAuditInterval.Type.Description + " " + context.SelectedAuditInterval.StartDate.ToString("yyyy-MM-dd HH:mm:ss.FFF");
                MarkerColorType col = MarkerColorsSelector.GetItem(context.SelectedAuditInterval.Type.Color);
                context.Cursor.RtaColor = Color.FromArgb(col.Alpha, col.Color.R, col.Color.G, col.Color.B);
                context.Cursor.ResetHorizontalCursor();
            }
            else if (context.SelectedFileMarker != null)
            {
                // File markers use the same pattern, with the header built from the type
                // description and the marker's start.
                var mids2 = context.MidsList.Children.Where(z => z.Stat == context.SelectedFileMarker.Type.RtaStat && z.Axis360Degrees == context.SelectedFileMarker.Type.RtaAxis360Degrees && z.AxisPlusMinus90Degrees == context.SelectedFileMarker.Type.RtaAxisPlusMinus90Degrees).ToList();
                for (int index = context.RtaParentsFromIndex; index < context.RtaParentsToIndex; index++) context.Cursor.RtaData.Add(mids2[index].MarkerValue ?? double.NaN);
                context.Cursor.RtaTitle = string.Format(Properties.Resources.Text_FileRta, context.RtaPrefix);
                context.Cursor.RtaHeader = context.SelectedFileMarker.Type.Description + " " + context.SelectedFileMarker.StartDate.ToString("yyyy-MM-dd HH:mm:ss.FFF");
                MarkerColorType col = MarkerColorsSelector.GetItem(context.SelectedFileMarker.Type.Color);
                context.Cursor.RtaColor = Color.FromArgb(col.Alpha, col.Color.R, col.Color.G, col.Color.B);
                context.Cursor.ResetHorizontalCursor();
            }
            else if (context.Cursor.InsideCharts)
            {
                // The live cursor reads each RTA parent's CursorValue directly, with no filtering
                // of children.
                for (int index = context.RtaParentsFromIndex; index < context.RtaParentsToIndex; index++)
                    context.Cursor.RtaData.Add(context.RtaParents[index].CursorValue ?? double.NaN);
                context.Cursor.RtaTitle = string.Format(Properties.Resources.Text_CursorRta, context.RtaPrefix);
                // Empty header when the cursor has no position.
                context.Cursor.RtaHeader = context.Cursor.Position?.ToString("yyyy-MM-dd HH:mm:ss.FFF") ?? string.Empty;
                // This title starts with "f", and the alignment check further down relies on that.
                if (context.Cursor.RtaFrequency != null && context.SpectralLayout == SpectralLayout.SpectrogramAndSpectrum)
                    context.Cursor.RtaTitle = $"f: {context.Cursor.RtaFrequency} Hz {context.RtaPrefix}: {context.Cursor.RtaValue:0.0} dB";
                context.Cursor.RtaColor = spectrumAndAudioBlue;
                // Only the live cursor branch sets this. That makes the bar at RtaFrequencyIndex
                // take the cursorBarColor highlight further down.
                cursor = true;
            }
            else
            {
                // Each band's result is read from the child of its RTA parent (the same name without "_dt").
                for (int index = context.RtaParentsFromIndex; index < context.RtaParentsToIndex; index++) context.Cursor.RtaData.Add(context.MidsList.AllDictionary.TryGetValue(context.RtaParents[index].Name.Replace("_dt", string.Empty), out MidRow child) ? child.ResultValue ?? double.NaN : double.NaN);
                // The project result branch has no header and takes its colour from the
                // ResultBackgroundColor resource. FindResource throws if that key cannot be found.
                context.Cursor.RtaTitle = string.Format(Properties.Resources.Text_ProjectResultRta, context.RtaPrefix);
                context.Cursor.RtaHeader = string.Empty;
                context.Cursor.RtaColor = (Color)FindResource("ResultBackgroundColor");
                context.Cursor.ResetHorizontalCursor();
            }

            // Each tone method gets its own list of PureToneDefinition triples, passed to the
            // detector as they stand. For any other method value the whole method returns here, so
            // RtaData and the title are set but the chart is not redrawn.
            if (context.ShowTones != null)
            {
                List<PureToneDefinition> list2 = new List<PureToneDefinition>();
                switch (context.ShowTones)
                {
                    case PureToneMethod.DM16Marzo1998:
                        list2.Add(new(5, 5, 33));
                        break;
                    case PureToneMethod.Iso:
                    case PureToneMethod.BS4142Colon2014:
                        list2.Add(new(15, 6, 13));
                        list2.Add(new(8, 14, 18));
                        list2.Add(new(5, 19, 32));
                        break;
                    case PureToneMethod.ArrêtéDu23_01_97:
                        list2.Add(new(10, 10, 17));
                        list2.Add(new(5, 18, 29));
                        break;
                    default: return;
                }
                // Tones holds zero-based indexes into RtaData, sorted ascending so the display
                // string reads in band order.
                context.Cursor.Tones = [.. MELDERIA.Basic.PureTones.NTOPureTonesDetection.GetPureTones(list2, float.PositiveInfinity, context.ShowTones.Value, new CollectionInterface(context.Cursor.RtaData)).OrderBy(z => z)];
                // Shows each index plus one. Indexes 4 and 17 give "5, 18 Hz", and no detected
                // tones give "---".
                string items = string.Join(", ", context.Cursor.Tones.Select(z => (z + 1).ToString()));
                context.Cursor.ToneString = items == string.Empty ? "---" : items + " Hz";
            }
            else
            {
                context.Cursor.Tones = null;
                context.Cursor.ToneString = string.Empty;
            }

            // Without an XY view the Cursor data stays filled but nothing is drawn.
            if (SpectrumChart.ViewXY == null)
                return;
            // BeginUpdate/EndUpdate group all series changes below into one redraw.
            SpectrumChart.BeginUpdate();
            SpectrumChart.Title.Text = context.Cursor.RtaTitle;
            // Left-aligns only the frequency readout title built in the cursor branch. Resource
            // titles are centred.
            SpectrumChart.Title.Align = context.Cursor.RtaTitle.StartsWith("f") ? ChartTitleAlignment.Left : ChartTitleAlignment.Centre;
            // Each band is its own BarSeries holding a single value, so 31 bands mean 31 series.
            // The series are rebuilt only when the band count changes, and otherwise updated in
            // place.
            if (SpectrumChart.ViewXY.BarSeries.Count == 0 || SpectrumChart.ViewXY.BarSeries.Count != context.Cursor.RtaData.Count)
            {
                SpectrumChart.ViewXY.BarSeries.Clear();
                for (int index = 0; index < context.Cursor.RtaData.Count; index++)
                {
                    var item = new BarSeries(SpectrumChart.ViewXY, SpectrumChart.ViewXY.XAxes[0], SpectrumChart.ViewXY.YAxes[0]);
                    var vals = new BarSeriesValue[1];
                    vals[0].Value = context.Cursor.RtaData[index];
                    // The cursor highlight marks only the bar at RtaFrequencyIndex, and only when
                    // the live cursor supplied the data.
                    var col1 = index == context.Cursor.RtaFrequencyIndex && cursor ? cursorBarColor : context.Cursor.RtaColor;
                    // A tone colour never replaces the cursor highlight. The cursor bar keeps cursorBarColor
                    // even when it is a detected tone.
                    if (context.Cursor.Tones != null && context.Cursor.Tones.Contains(index) && col1 != cursorBarColor) col1 = toneBarColor;
                    item.Fill.Color = col1;
                    item.Fill.GradientFill = GradientFill.Solid;
                    item.BorderColor = Colors.White;
                    item.BorderWidth = 0;
                    item.Shadow.Visible = false;
                    item.Values = vals;
                    item.Highlight = Highlight.None;
                    // Hover handlers are attached only to newly created series, which the in-place
                    // update below reuses.
                    item.MouseOverOn += OnSpectrumBarMouseEnter;
                    item.MouseOverOff += OnSpectrumBarMouseLeave;
                    item.LabelStyle.Angle = 0;
                    item.LabelStyle.VerticalAlign = BarsTitleVerticalAlign.Top;
                    item.LabelStyle.HorizAlign = BarsTitleHorizontalAlign.Right;
                    item.LabelStyle.Outside = true;
                    item.LabelStyle.Shadow.Style = TextShadowStyle.Off;
                    item.LabelStyle.Font = ChartHelper.Instance.CreateLabelFont();
                    SpectrumChart.ViewXY.BarSeries.Add(item);
                }
            }
            else
            {
                // In-place path: same series count, so only each value and fill colour change.
                // This path must pick colours the same way as the rebuild path.
                for (int index = 0; index < context.Cursor.RtaData.Count; index++)
                {
                    var item = SpectrumChart.ViewXY.BarSeries[index];
                    item.Values[0].Value = context.Cursor.RtaData[index];
                    var col1 = index == context.Cursor.RtaFrequencyIndex && cursor ? cursorBarColor : context.Cursor.RtaColor;
                    if (context.Cursor.Tones != null && context.Cursor.Tones.Contains(index) && col1 != cursorBarColor) col1 = toneBarColor;
                    item.Fill.Color = col1;
                }
            }
            // All curve series are cleared on every call and added back only for the options that
            // are on, so switching an option off removes its curve.
            SpectrumChart.ViewXY.PointLineSeries.Clear();
            var myRenderInfo = SpectrumChart.GetRenderDeviceInfo();
            if (context.ShowTones != null)
            {
                if (context.ShowTones == PureToneMethod.DM16Marzo1998)
                {
                    // Each DM16 curve is a pair of a first band index and the limit values for the
                    // bands that follow it. Point i sits at the centre of bar i + first.
                    foreach (var item in Const.Dm16ToneLimitCurves)
                    {
                        var first = item.Item1;
                        var diff = item.Item2;
                        var points = new SeriesPoint[diff.Length];
                        for (int i = 0; i < diff.Length; i++)
                        {
                            points[i].X = ChartHelper.Instance.GetBarPosition(SpectrumChart, i + first, 36);
                            points[i].Y = diff[i];
                        }
                        var line = new PointLineSeries(SpectrumChart.ViewXY, SpectrumChart.ViewXY.XAxes[0], SpectrumChart.ViewXY.YAxes[0]);
                        line.LineStyle.Width = 1;
                        line.LineStyle.AntiAliasing = LineAntialias.None;
                        line.LineStyle.Color = Colors.Gray;
                        line.AllowUserInteraction = false;
                        line.Points = points;
                        SpectrumChart.ViewXY.PointLineSeries.Add(line);
                    }
                }
            }
            // The hearing threshold curve uses the third-octave table or the table ending at 8000
            // Hz. Its x positions are laid out against the full RtaParentsCount rather than the
            // displayed range.
            if (context.ShowHearingThreshold)
            {
                int first = context.OneThirdOctave ? Const.ISO389.Item1 : Const.ISO389_8000Hz.Item1;
                double[] diff = context.OneThirdOctave ? Const.ISO389.Item2 : Const.ISO389_8000Hz.Item2;
                var points = new SeriesPoint[diff.Length];
                for (int i = 0; i < diff.Length; i++)
                {
                    points[i].X = ChartHelper.Instance.GetBarPosition(SpectrumChart, i + first, context.RtaParentsCount);
                    points[i].Y = diff[i];
                }
                var line = new PointLineSeries(SpectrumChart.ViewXY, SpectrumChart.ViewXY.XAxes[0], SpectrumChart.ViewXY.YAxes[0]);
                line.LineStyle.Width = 1;
                line.LineStyle.AntiAliasing = LineAntialias.None;
                line.LineStyle.Color = Colors.Black;
                line.AllowUserInteraction = false;
                line.Points = points;
                SpectrumChart.ViewXY.PointLineSeries.Add(line);
            }
            SpectrumChart.EndUpdate();
        }

        /// <summary>
        /// Scans the rows that take part in the main chart and widens min and max with each known
        /// value. If no row contributes, min stays at double.MaxValue and max at double.MinValue.
        /// </summary>
        static void GetMainChartRange(MainViewDataContext context, out double min, out double max)
        {
            min = double.MaxValue;
            max = double.MinValue;
            // Rows with either axis flag pass this filter but are skipped just below, so in effect
            // only Math or Stat rows without axis flags contribute.
            foreach (MidRow mid2 in context.MidsList.All.Where(z => z.Math || z.Stat || z.Axis360Degrees || z.AxisPlusMinus90Degrees))
            {
                MidRow mid = mid2;
                if (!mid.Axis360Degrees && !mid.AxisPlusMinus90Degrees)
                {
                    if (mid.Stat)
                    {
                        if (context.AuditInterval == default) continue;// not valid without an audit interval
                        // A Stat row stands in for StatsMid, and StatsMid's own flags and values
                        // are what get evaluated from here on.
                        mid = context.StatsMid;
                    }
                    if (mid.Math)
                    {
                        // Broadband formulas always pull min down to at least 0. Max comes from
                        // the formula items' raw MaxValue, without offsets.
                        if (mid.Type == MidType.BB)
                        {
                            if (0d < min) min = 0d;
                            foreach (MidRow item2 in mid.FormulaItems)
                                if (item2.MaxValue.HasValue && item2.MaxValue.Value > max) max = item2.MaxValue.Value;
                        }
                        else if (mid.Type == MidType.RTA)
                        {
                            // RTA formulas add their items' levels as energy: each offset-adjusted
                            // dB value becomes 10^(L/10), and the sum goes back to dB. Two items
                            // at 60 dB give 10·log10(2·10^6) ≈ 63.0 dB. A sum of 0 means no item
                            // had a value, so it is skipped rather than taking log10(0).
                            double num2 = 0;
                            double num3 = 0;
                            foreach (MidRow mid3 in mid.FormulaItems)
                            {
                                float offset = context.GetOffset(mid3);
                                if (mid3.MinValue.HasValue) num2 += Math.Pow(10, (mid3.MinValue.Value + offset) / 10d);
                                if (mid3.MaxValue.HasValue) num3 += Math.Pow(10, (mid3.MaxValue.Value + offset) / 10d);
                            }
                            if (num2 != 0)
                            {
                                num2 = 10 * Math.Log10(num2);
                                if (num2 < min) min = num2;
                            }
                            if (num3 != 0)
                            {
                                num3 = 10 * Math.Log10(num3);
                                if (num3 > max) max = num3;
                            }
                        }
                    }
                    else
                    {
                        // Plain rows add their offset to their own min and max. When one is
                        // missing, the value comes from the first row in All with the same Var,
                        // still with this row's offset.
                        float offset = context.GetOffset(mid);
                        MidRow mid4 = context.MidsList.All.FirstOrDefault(z => z.Var == mid.Var);
                        if (mid.MinValue != null) { float minValue = mid.MinValue.Value + offset; if (minValue < min) min = minValue; }
                        else if (mid4 != null) { if (mid4.MinValue != null) { float myMin = mid4.MinValue.Value + offset; if (myMin < min) min = myMin; } }
                        if (mid.MaxValue != null) { float maxValue = mid.MaxValue.Value + offset; if (maxValue > max) max = maxValue; }
                        else if (mid4 != null) { if (mid4.MaxValue != null) { float myMax = mid4.MaxValue.Value + offset; if (myMax > max) max = myMax; } }
                    }
                }
            }
        }

        /// <summary>
        /// Raw min and max over all RTA parents, with no offsets applied. The same sentinels remain
        /// when no parent has values.
        /// </summary>
        static void GetRtaRange(MainViewDataContext context, out double min, out double max)
        {
            min = double.MaxValue;
            max = double.MinValue;
            foreach (MidRow rtaParent in context.RtaParents)
            {
                if (rtaParent.MinValue.HasValue)
                {
                    float minValue = rtaParent.MinValue.Value;
                    if (minValue < min) min = minValue;
                }
                if (rtaParent.MaxValue.HasValue)
                {
                    float maxValue = rtaParent.MaxValue.Value;
                    if (maxValue > max) max = maxValue;
                }
            }
        }

        /// <summary>
        /// Handles a range change on the main chart. Marker bands and the spectrum are refreshed
        /// first, then the new window is checked against the selected table's date span and
        /// applied.
        /// </summary>
        private void MainChartRangeChanged(object sender, RangeChangedEventArgs e)
        {
            if (base.DataContext is not MainViewDataContext bcont) return;
            // Marker bands and the spectrum follow the visible range only while markers are shown
            // and _newMarkerBand exists.
            if (_chkMarkers.IsChecked == true && _newMarkerBand != null)
            {
                UpdateMarkerBands();
                UpdateSpectrumChart(bcont);
            }
            // The chart does not render the proposed range itself. LoadData below redraws from the
            // stored dates.
            e.CancelRendering = true;
            DateTime newStart = MainChart.ViewXY.XAxes[0].AxisValueToDateTime(e.NewMin);
            DateTime newEnd = MainChart.ViewXY.XAxes[0].AxisValueToDateTime(e.NewMax);
            DateTime minDateSelectedTable = bcont.MinDateSelectedTable;
            DateTime maxDateSelectedTable = bcont.MaxDateSelectedTable;
            // Windows with fewer than 10 time points are not applied, so the dates stay unchanged
            // and LoadData reloads the previous window.
            if (bcont.NumberOfTimePoints(newStart, newEnd) >= 10)
            {
                bool inside = newStart >= minDateSelectedTable && newEnd <= maxDateSelectedTable;
                bool covers = newStart < minDateSelectedTable && newEnd > maxDateSelectedTable;
                bool beforeStart = newStart < minDateSelectedTable;
                if (inside)
                {
                    bcont.StartDate = newStart;
                    bcont.EndDate = newEnd;
                }
                else
                {
                    // Out-of-bounds windows keep their length but are moved inside the table. With
                    // a table spanning 10:00–12:00, 09:30–10:30 becomes 10:00–11:00 and
                    // 11:30–12:30 becomes 11:00–12:00. A window wider than the table at both ends
                    // becomes the whole table. The covers check must come before beforeStart,
                    // which would otherwise catch it.
                    var diff = newEnd - newStart;
                    if (covers)
                    {
                        bcont.StartDate = minDateSelectedTable;
                        bcont.EndDate = maxDateSelectedTable;
                    }
                    else if (beforeStart)
                    {
                        bcont.StartDate = minDateSelectedTable;
                        bcont.EndDate = bcont.StartDate + diff;
                    }
                    else
                    {
                        bcont.EndDate = maxDateSelectedTable;
                        bcont.StartDate = bcont.EndDate - diff;
                    }
                }
            }
            LoadData(false);
        }

        /// <summary>
        /// Copies the main chart's new range onto the overview band.
        /// </summary>
        private void SyncOverviewBand(object sender, RangeChangedEventArgs e)
        {
            if (overviewBand == null) return;
            if (base.DataContext is not MainViewDataContext) return;
            e.CancelRendering = true;
            overviewBand.ValuesChanged -= OverviewBandValuesChanged; // to prevent infinite loop
            // ValueBegin is set while the handler is detached and ValueEnd after it is reattached.
            // So only the end change raises OverviewBandValuesChanged, once, with both new values
            // in place.
            overviewBand.ValueBegin = e.NewMin; // for ranges from outside, mimicks the range length of main chart
            overviewBand.ValuesChanged += OverviewBandValuesChanged; // to prevent infinite loop
            overviewBand.ValueEnd = e.NewMax; // for ranges from outside, mimicks the range length of main chart;
        }

        /// <summary>
        /// Handles a drag of the overview band. Unlike the main chart handler, it does not keep the
        /// window inside the selected table's dates. It only requires at least 10 time points.
        /// </summary>
        private void OverviewBandValuesChanged(object sender, ValuesChangedEventArgs e)
        {
            if (OverViewChart == null) return;
            if (base.DataContext is not MainViewDataContext bcont) return;
            // Rendering is left to LoadData, as in the main chart handler.
            e.CancelRendering = true;
            DateTime newStart = OverViewChart.ViewXY.XAxes[0].AxisValueToDateTime(e.NewBeginValue);
            DateTime newEnd = OverViewChart.ViewXY.XAxes[0].AxisValueToDateTime(e.NewEndValue);

            if (bcont.NumberOfTimePoints(newStart, newEnd) >= 10)
            {
                bcont.StartDate = newStart;
                bcont.EndDate = newEnd;
            }
            LoadData(false);
        }

        /// <summary>
        /// In audio mode the cursor is left alone. With no chart under the mouse, only the spectrum
        /// is refreshed. Otherwise UpdateCursor works from the mouse position relative to that
        /// chart.
        /// </summary>
        void RefreshCursor(MainViewDataContext context)
        {
            if (context.Cursor.AudioMode) return;
            LightningChart chart = GetChartUnderMouse();
            if (chart == null)
            {
                UpdateSpectrumChart(context);
                return;
            }
            var pos = Mouse.GetPosition(chart);
            UpdateCursor(context, pos, chart);
        }
    }
}
