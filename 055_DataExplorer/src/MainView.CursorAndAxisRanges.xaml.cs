/*
 * Fills the spectrum bar chart from whichever source is active and keeps the time window in step
 * with the charts. The source is a marker being edited, selected or created, a selected marker
 * type, audit interval or file marker, the mouse cursor, or the project results.
 * UpdateCursorRtaData writes bar values, title, header, colour and detected tones into the shared
 * Cursor state, then draws them as one BarSeries per band with optional reference curves on top.
 * The two range helpers scan result and spectral rows for Y-axis limits. The range-change handlers
 * turn new axis or band values into StartDate/EndDate, clamped to the selected table, and then
 * reload the data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using DataExplorer;
using DataExplorer.DAL;
using DataExplorer.Properties;
using DataExplorer.UserControls;
using LightningChartLib.WPF.Charting;
using LightningChartLib.WPF.Charting.Axes;
using LightningChartLib.WPF.Charting.SeriesXY;
using LightningChartLib.WPF.Charting.Views.ViewXY;

namespace DataExplorer;

public partial class MainView : UserControl
{
    /// <summary>
    /// Rebuilds Cursor.RtaData with one value for each index in [RtaParentsFromIndex,
    /// RtaParentsToIndex) and redraws SpectrumChart from it. The source is the first of these that
    /// is set: a marker (new, else selected, else edited), the selected marker type, the audit
    /// interval, the file marker, the cursor inside the charts, or finally the project results.
    /// </summary>
    private void UpdateCursorRtaData(MainViewDataContext localViewDataContext)
    {
        if (localViewDataContext.SpectralLayout == SpectralLayout.None)
        {
            return;
        }

        // Cleared on every call, so the bar count is exactly RtaParentsToIndex -
        // RtaParentsFromIndex and bar i matches band index i in the tone and cursor-frequency
        // checks below.
        localViewDataContext.Cursor.RtaData = [];
        MarkerTypeRow selectedType = null;
        DateTime marker = DateTime.MinValue;
        if (localViewDataContext.EditMarker != null)
        {
            selectedType = localViewDataContext.MarkerTypesById[localViewDataContext.EditMarker.Type];
            marker = localViewDataContext.EditMarker.StartDate;
        }

        // Each later check overwrites the earlier one, so SelectedMarker outranks EditMarker.
        if (localViewDataContext.SelectedMarker != null)
        {
            selectedType = localViewDataContext.SelectedMarker.Type;
            marker = localViewDataContext.SelectedMarker.StartDate;
        }

        // Checked last, so NewMarker wins: with both EditMarker and NewMarker set, the header
        // shows the NewMarker type and start date.
        if (localViewDataContext.NewMarker != null)
        {
            selectedType = localViewDataContext.MarkerTypesById[localViewDataContext.NewMarker.Type];
            marker = localViewDataContext.NewMarker.StartDate;
        }

        bool overlapCursorRta = false;
        if (selectedType != null)
        {
            // Keeps only the children whose Stat and both axis flags equal the marker type's RTA
            // settings. The list is indexed by the RTA parent range, so it must hold at least
            // RtaParentsToIndex items or the indexer throws.
            var markerTypeResults = localViewDataContext.MidsList.Children
                .Where(x => x.Stat == selectedType.RtaStat && x.Axis360Degrees == selectedType.RtaAxis360Degrees &&
                            x.AxisPlusMinus90Degrees == selectedType.RtaAxisPlusMinus90Degrees).ToList();
            for (var i = localViewDataContext.RtaParentsFromIndex; i < localViewDataContext.RtaParentsToIndex; i++)
            {
                var pos = markerTypeResults[i].MarkerValue;
                // A missing value becomes NaN instead of being skipped, so the positions of the
                // remaining bars do not shift.
                localViewDataContext.Cursor.RtaData.Add((double)(pos.HasValue ? pos.Value : float.NaN));
            }

            localViewDataContext.Cursor.RtaTitle = string.Format(Properties.Resources.Text_MarkerRta, localViewDataContext.RtaPrefix);
            // The FFF specifier drops trailing zeros and drops the decimal point when all digits
            // are zero. For example, .500 s prints as ".5" and a whole second prints with no
            // fraction.
            localViewDataContext.Cursor.RtaHeader = selectedType.Description + " " + marker.ToString("yyyy-MM-dd HH:mm:ss.FFF");
            MarkerColorType itemAndDefault = MarkerColorsSelector.GetItem(selectedType.Color);
            // The alpha comes from the colour item's own Alpha, not from the A channel of its
            // Color.
            localViewDataContext.Cursor.RtaColor = Color.FromArgb(itemAndDefault.Alpha, itemAndDefault.Color.R, itemAndDefault.Color.G,
                itemAndDefault.Color.B);
            // Each branch except the cursor branch calls this.
            localViewDataContext.Cursor.ResetHorizontalCursor();
        }
        else if (localViewDataContext.SelectedMarkerType != null)
        {
            // Same filtering as the marker branch, but keyed on the selected marker type; its
            // header has no date.
            var markerTypeResults = localViewDataContext.MidsList.Children
                .Where(x => x.Stat == localViewDataContext.SelectedMarkerType.RtaStat &&
                            x.Axis360Degrees == localViewDataContext.SelectedMarkerType.RtaAxis360Degrees &&
                            x.AxisPlusMinus90Degrees ==
                            localViewDataContext.SelectedMarkerType.RtaAxisPlusMinus90Degrees).ToList();
            for (var i = localViewDataContext.RtaParentsFromIndex; i < localViewDataContext.RtaParentsToIndex; i++)
            {
                var pos = markerTypeResults[i].MarkerValue;
                localViewDataContext.Cursor.RtaData.Add((double)(pos.HasValue ? pos.Value : float.NaN));
            }

            localViewDataContext.Cursor.RtaTitle = string.Format(Properties.Resources.Text_MarkerTypeRta, localViewDataContext.RtaPrefix);
            localViewDataContext.Cursor.RtaHeader = localViewDataContext.SelectedMarkerType.Description;
            MarkerColorType itemAndDefault =
                MarkerColorsSelector.GetItem(localViewDataContext.SelectedMarkerType.Color);
            localViewDataContext.Cursor.RtaColor = Color.FromArgb(itemAndDefault.Alpha, itemAndDefault.Color.R, itemAndDefault.Color.G,
                itemAndDefault.Color.B);
            localViewDataContext.Cursor.ResetHorizontalCursor();
        }
        else if (localViewDataContext.SelectedAuditInterval != null)
        {
            // Keyed on the audit interval's type; the header adds the interval start date.
            var markerTypeResults = localViewDataContext.MidsList.Children
                .Where(x => x.Stat == localViewDataContext.SelectedAuditInterval.Type.RtaStat &&
                            x.Axis360Degrees == localViewDataContext.SelectedAuditInterval.Type.RtaAxis360Degrees &&
                            x.AxisPlusMinus90Degrees ==
                            localViewDataContext.SelectedAuditInterval.Type.RtaAxisPlusMinus90Degrees).ToList();
            for (var i = localViewDataContext.RtaParentsFromIndex; i < localViewDataContext.RtaParentsToIndex; i++)
            {
                var pos = markerTypeResults[i].MarkerValue;
                localViewDataContext.Cursor.RtaData.Add((double)(pos.HasValue ? pos.Value : float.NaN));
            }

            localViewDataContext.Cursor.RtaTitle = string.Format(Properties.Resources.Text_AuditIntervalRta, localViewDataContext.RtaPrefix);
            localViewDataContext.Cursor.RtaHeader = localViewDataContext.SelectedAuditInterval.Type.Description + " " + localViewDataContext.SelectedAuditInterval.StartDate.ToString("yyyy-MM-dd HH:mm:ss.FFF");
            MarkerColorType itemAndDefault =
                MarkerColorsSelector.GetItem(localViewDataContext.SelectedAuditInterval.Type.Color);
            localViewDataContext.Cursor.RtaColor = Color.FromArgb(itemAndDefault.Alpha, itemAndDefault.Color.R, itemAndDefault.Color.G,
                itemAndDefault.Color.B);
            localViewDataContext.Cursor.ResetHorizontalCursor();
        }
        else if (localViewDataContext.SelectedFileMarker != null)
        {
            // Keyed on the file marker's type; the header adds the file marker start date.
            var markerTypeResults = localViewDataContext.MidsList.Children
                .Where(x => x.Stat == localViewDataContext.SelectedFileMarker.Type.RtaStat &&
                            x.Axis360Degrees == localViewDataContext.SelectedFileMarker.Type.RtaAxis360Degrees &&
                            x.AxisPlusMinus90Degrees ==
                            localViewDataContext.SelectedFileMarker.Type.RtaAxisPlusMinus90Degrees).ToList();
            for (var i = localViewDataContext.RtaParentsFromIndex; i < localViewDataContext.RtaParentsToIndex; i++)
            {
                var pos = markerTypeResults[i].MarkerValue;
                localViewDataContext.Cursor.RtaData.Add((double)(pos.HasValue ? pos.Value : float.NaN));
            }

            localViewDataContext.Cursor.RtaTitle = string.Format(Properties.Resources.Text_FileRta, localViewDataContext.RtaPrefix);
            localViewDataContext.Cursor.RtaHeader = localViewDataContext.SelectedFileMarker.Type.Description + " " + localViewDataContext.SelectedFileMarker.StartDate.ToString("yyyy-MM-dd HH:mm:ss.FFF");
            MarkerColorType itemAndDefault = MarkerColorsSelector.GetItem(localViewDataContext.SelectedFileMarker.Type.Color);
            localViewDataContext.Cursor.RtaColor = Color.FromArgb(itemAndDefault.Alpha, itemAndDefault.Color.R, itemAndDefault.Color.G,
                itemAndDefault.Color.B);
            localViewDataContext.Cursor.ResetHorizontalCursor();
        }
        else if (localViewDataContext.Cursor.InsideCharts)
        {
            // Cursor mode reads CursorValue from RtaParents by the same index range, without the
            // stat/axis filtering used above.
            for (var i = localViewDataContext.RtaParentsFromIndex; i < localViewDataContext.RtaParentsToIndex; i++)
            {
                var cursorValue = localViewDataContext.RtaParents[i].CursorValue;
                localViewDataContext.Cursor.RtaData.Add((double)(cursorValue.HasValue ? cursorValue.Value : float.NaN));
            }
            localViewDataContext.Cursor.RtaTitle = string.Format(Properties.Resources.Text_CursorRta, localViewDataContext.RtaPrefix);
            localViewDataContext.Cursor.RtaHeader = localViewDataContext.Cursor.Position?.ToString("yyyy-MM-dd HH:mm:ss.FFF") ?? string.Empty;
            // In the SpectrogramAndSpectrum layout with a known frequency, the title becomes a
            // value readout such as "f: 1000 Hz <prefix>: 63.2 dB". That leading "f" is what
            // centres the title below.
            if (localViewDataContext.Cursor.RtaFrequency != null && localViewDataContext.SpectralLayout == SpectralLayout.SpectrogramAndSpectrum)
            {
                localViewDataContext.Cursor.RtaTitle = $"f: {localViewDataContext.Cursor.RtaFrequency} Hz {localViewDataContext.RtaPrefix}: {localViewDataContext.Cursor.RtaValue:0.0} dB";
            }
            localViewDataContext.Cursor.RtaColor = spectrumAndAudioBlue;
            // This flag lets the bar at RtaFrequencyIndex take the cursorBarColor colour.
            overlapCursorRta = true;
        }
        else
        {
            // Fallback when nothing is selected and the cursor is outside the charts: children
            // with the Result flag supply ResultValue over the same index range.
            var markerTypeResults = localViewDataContext.MidsList.Children
                .Where(x => x.Result).ToList();
            for (var i = localViewDataContext.RtaParentsFromIndex; i < localViewDataContext.RtaParentsToIndex; i++)
            {
                var resultValue = markerTypeResults[i].ResultValue;
                localViewDataContext.Cursor.RtaData.Add((double)(resultValue.HasValue ? resultValue.Value : float.NaN));
            }

            localViewDataContext.Cursor.RtaTitle = string.Format(Properties.Resources.Text_ProjectResultRta, localViewDataContext.RtaPrefix);
            localViewDataContext.Cursor.RtaHeader = string.Empty;
            localViewDataContext.Cursor.RtaColor = (Color)FindResource("ResultBackgroundColor");
            localViewDataContext.Cursor.ResetHorizontalCursor();
        }

        // Each pure-tone method adds one to three fixed definitions. Any other method value takes
        // the default case, which returns from the whole method before the chart is touched.
        if (localViewDataContext.ShowTones.HasValue)
        {
            List<PureToneDefinition> tones = [];
            switch (localViewDataContext.ShowTones)
            {
                case PureToneMethod.DM16Marzo1998:
                    tones.Add(new PureToneDefinition(5f, 5, 33));
                    break;
                case PureToneMethod.Iso:
                case PureToneMethod.BS4142Colon2014:
                    tones.Add(new PureToneDefinition(15f, 6, 13));
                    tones.Add(new PureToneDefinition(8f, 14, 18));
                    tones.Add(new PureToneDefinition(5f, 19, 32));
                    break;
                case PureToneMethod.ArrêtéDu23_01_97:
                    tones.Add(new PureToneDefinition(10f, 10, 17));
                    tones.Add(new PureToneDefinition(5f, 18, 29));
                    break;
                default:
                    return;
            }

            // CheckPureTones gets the just-built band values and returns band indexes. They are
            // sorted ascending and later compared with the bar index i to pick the tone colour.
            localViewDataContext.Cursor.Tones = PureTone
                .CheckPureTones(tones, float.PositiveInfinity, localViewDataContext.ShowTones.Value,
                    new Array<double>(localViewDataContext.Cursor.RtaData)).OrderBy((int x) => x).ToList();
            string text = string.Join(", ", (from x in localViewDataContext.Cursor.Tones
                select SpectrumOctaveSpectrumUI.Format(x, localViewDataContext.OneThirdOctave)));
            // An empty result shows "---". Otherwise the formatted frequencies are joined with ",
            // " and " Hz" is appended once at the end.
            localViewDataContext.Cursor.ToneString = ((text == string.Empty) ? "---" : (text + " Hz"));
        }
        else
        {
            // With no tone method, the tones are cleared so no bar keeps the tone colour from an
            // earlier call.
            localViewDataContext.Cursor.Tones = null;
            localViewDataContext.Cursor.ToneString = string.Empty;
        }

        // Without a ViewXY the cursor data above is still updated and only the drawing is skipped;
        // this return comes before BeginUpdate, so no update is left open.
        if (SpectrumChart.ViewXY == null)
        {
            return;
        }

        SpectrumChart.BeginUpdate();
        SpectrumChart.Title.Text = localViewDataContext.Cursor.RtaTitle;
        SpectrumChart.Title.Align = (localViewDataContext.Cursor.RtaTitle.StartsWith("f")
            ? ChartTitleAlignment.MiddleCenter
            : ChartTitleAlignment.MiddleLeft);

        // Series are recreated only when the bar count changes or there are none yet. Otherwise
        // the existing series are updated in place, which keeps their mouse handlers from being
        // subscribed twice.
        if (SpectrumChart.ViewXY.BarSeries.Count == 0 || SpectrumChart.ViewXY.BarSeries.Count != localViewDataContext.Cursor.RtaData.Count)
        {
            SpectrumChart.ViewXY.BarSeries.Clear();
            for (var i = 0; i < localViewDataContext.Cursor.RtaData.Count; i++)
            {
                var barSeries = new BarSeries(SpectrumChart.ViewXY, SpectrumChart.ViewXY.XAxes[0],
                    SpectrumChart.ViewXY.YAxes[0]);
                var barSeriesValueArray = new[]
                {
                    new BarSeriesValue
                    {
                        Value = localViewDataContext.Cursor.RtaData[i]
                    }
                };
                // Colour order: the cursor-frequency bar gets cursorBarColor, a tone bar gets
                // toneBarColor, and every other bar gets RtaColor.
                var color = overlapCursorRta && i == localViewDataContext.Cursor.RtaFrequencyIndex ? cursorBarColor : localViewDataContext.Cursor.RtaColor;
                var color2 = color;
                // A tone colour never overrides the bar at the cursor frequency; the cursorBarColor colour
                // takes precedence.
                if (localViewDataContext.Cursor.Tones != null && localViewDataContext.Cursor.Tones.Contains(i) && color2 != cursorBarColor)
                {
                    color2 = toneBarColor;
                }

                barSeries.Fill.Color = color2;
                barSeries.Fill.GradientFill = GradientFill.Solid;
                barSeries.BorderColor = Colors.White;
                barSeries.BorderWidth = 0.0;
                barSeries.Shadow.Visible = false;
                barSeries.Values = barSeriesValueArray;
                barSeries.Highlight = Highlight.None;
                // Handlers are attached only here; the Clear above discards the old series along
                // with their subscriptions.
                barSeries.MouseOverOn += OnSpectrumBarMouseEnter;
                barSeries.MouseOverOff += OnSpectrumBarMouseLeave;
                barSeries.LabelStyle.Angle = 0.0;
                barSeries.LabelStyle.VerticalAlign = BarsTitleVerticalAlign.Above;
                barSeries.LabelStyle.HorizAlign = BarsTitleHorizontalAlign.Center;
                barSeries.LabelStyle.Outside = true;
                barSeries.LabelStyle.Shadow.Style = TextShadowStyle.None;
                barSeries.LabelStyle.Font = SpectrumHelper.TinyFont();
                SpectrumChart.ViewXY.BarSeries.Add(barSeries);
            }
        }
        else
        {
            for (var i = 0; i < localViewDataContext.Cursor.RtaData.Count; i++)
            {
                var barSeries = SpectrumChart.ViewXY.BarSeries[i];
                // Relies on each existing series holding exactly one value, as built in the branch
                // above.
                barSeries.Values[0].Value = localViewDataContext.Cursor.RtaData[i];
                var color3 = (overlapCursorRta && i == localViewDataContext.Cursor.RtaFrequencyIndex) ? cursorBarColor : localViewDataContext.Cursor.RtaColor;
                if (localViewDataContext.Cursor.Tones != null && localViewDataContext.Cursor.Tones.Contains(i) && color3 != cursorBarColor)
                {
                    color3 = toneBarColor;
                }

                barSeries.Fill.Color = color3;
            }
        }

        // Reference curves are removed on every call and re-added below only when their option is
        // on, so they never pile up.
        SpectrumChart.ViewXY.PointLineSeries.Clear();
        SpectrumChart.GetRenderDeviceInfo();
        if (localViewDataContext.ShowTones.HasValue)
        {
            if (localViewDataContext.ShowTones == PureToneMethod.DM16Marzo1998)
            {
                // Each tuple holds a starting band index and its Y values. Point k is placed at
                // band k + start, normalized against the fixed count 36 rather than
                // RtaParentsCount.
                foreach (Tuple<int, double[]> item in Const.CurveLinesPointsDm)
                {
                    int item2 = item.Item1;
                    double[] item3 = item.Item2;
                    SeriesPoint[] array = new SeriesPoint[item3.Length];
                    for (int k = 0; k < item3.Length; k++)
                    {
                        array[k].X = SpectrumHelper.GetNormalizedAxisValue(SpectrumChart, k + item2, 36);
                        array[k].Y = item3[k];
                    }

                    var pointLineSeries =
                        new PointLineSeries(SpectrumChart.ViewXY, SpectrumChart.ViewXY.XAxes[0],
                            SpectrumChart.ViewXY.YAxes[0])
                        {
                            LineStyle =
                            {
                                Width = 1.0,
                                AntiAliasing = LineAntialias.None,
                                Color = Colors.Gray
                            }
                        };
                    // Gray curves ignore user interaction, so mouse-over events stay with the
                    // bars.
                    pointLineSeries.AllowUserInteraction = false;
                    pointLineSeries.Points = array;
                    SpectrumChart.ViewXY.PointLineSeries.Add(pointLineSeries);
                }
            }
        }
        
        // The threshold table depends on OneThirdOctave. The table's first number is the band
        // where the curve starts, and X is normalized against RtaParentsCount.
        if (localViewDataContext.ShowHearingThreshold)
        {
            int number = localViewDataContext.OneThirdOctave
                ? Const.ISO389.Item1
                : Const.ISO389_8000Hz.Item1;
            double[] item4 = localViewDataContext.OneThirdOctave
                ? Const.ISO389.Item2
                : Const.ISO389_8000Hz.Item2;
            SeriesPoint[] array2 = new SeriesPoint[item4.Length];
            for (int l = 0; l < item4.Length; l++)
            {
                array2[l].X = SpectrumHelper.GetNormalizedAxisValue(SpectrumChart, l + number,
                    localViewDataContext.RtaParentsCount);
                array2[l].Y = item4[l];
            }

            var pointLineSeries2 =
                new PointLineSeries(SpectrumChart.ViewXY, SpectrumChart.ViewXY.XAxes[0],
                    SpectrumChart.ViewXY.YAxes[0])
                {
                    LineStyle =
                    {
                        Width = 1.0,
                        AntiAliasing = LineAntialias.None,
                        Color = Colors.Black
                    }
                };
            pointLineSeries2.AllowUserInteraction = false;
            pointLineSeries2.Points = array2;
            SpectrumChart.ViewXY.PointLineSeries.Add(pointLineSeries2);
        }

        // Matches the BeginUpdate above, so all bar and curve changes are applied in one update.
        SpectrumChart.EndUpdate();
    }

    /// <summary>
    /// Scans every Result row for Y-axis limits. min starts at double.MaxValue and max at
    /// double.MinValue, and both stay there if no row supplies a value. Rows with either axis flag
    /// are skipped. Stat rows are skipped when AuditInterval is 0 and are otherwise replaced by
    /// StatsMid.
    /// </summary>
    private static void GetResultRangeForYAxes(MainViewDataContext localDataContext, out double min, out double max)
    {
        min = double.MaxValue;
        max = double.MinValue;
        foreach (MidRow midRow in from x in localDataContext.MidsList.All
                 where x.Result
                 select x)
        {
            // Copied into a local so the Stat case can swap in StatsMid without touching the loop
            // variable.
            MidRow midV = midRow;
            if (midV.Axis360Degrees || midV.AxisPlusMinus90Degrees)
            {
                continue;
            }

            if (midV.Stat)
            {
                if (localDataContext.AuditInterval == 0)
                {
                    continue;
                }

                midV = localDataContext.StatsMid;
            }

            if (midV.Math)
            {
                if (midV.Type == MidType.BB)
                {
                    // A BB math row pulls min down to 0 when it is above 0. A negative min is
                    // kept.
                    if (0.0 < min)
                    {
                        min = 0.0;
                    }

                    foreach (MidRow formulaItem in midV.FormulaItems)
                    {
                        if (formulaItem.MaxValue.HasValue && formulaItem.MaxValue.Value > max)
                        {
                            max = formulaItem.MaxValue.Value;
                        }
                    }
                }
                else if (midV.Type == MidType.RTA)
                {
                    // RTA math rows combine their items by energy, 10·log10(Σ10^((v+offset)/10)).
                    // For example, two items at 60 dB with offset 0 give 10·log10(2·10^6) ≈ 63.0
                    // dB.
                    double num = 0.0;
                    double num2 = 0.0;
                    foreach (MidRow formulaItem2 in midV.FormulaItems)
                    {
                        // The offset is looked up per formula item, so items with different
                        // offsets combine correctly.
                        float offset = localDataContext.GetOffset(formulaItem2);
                        if (formulaItem2.MinValue.HasValue)
                        {
                            num += Math.Pow(10.0, (formulaItem2.MinValue.Value + offset) / 10.0);
                        }

                        if (formulaItem2.MaxValue.HasValue)
                        {
                            num2 += Math.Pow(10.0, (formulaItem2.MaxValue.Value + offset) / 10.0);
                        }
                    }

                    // A sum of zero means no item had a value; skipping it avoids Log10(0), which
                    // is negative infinity.
                    if (num != 0.0)
                    {
                        num = 10.0 * Math.Log10(num);
                        if (num < min)
                        {
                            min = num;
                        }
                    }

                    if (num2 != 0.0)
                    {
                        num2 = 10.0 * Math.Log10(num2);
                        if (num2 > max)
                        {
                            max = num2;
                        }
                    }
                }
            }
            else
            {
                // Plain rows add their offset to their own MinValue and MaxValue.
                float offset2 = localDataContext.GetOffset(midV);
                // When the row has no min or max of its own (a copy), the listed row of the same
                // name (the same data column) supplies it. The offset of midV is still applied.
                var midResult =
                    localDataContext.MidsList.All.FirstOrDefault((MidRow x) =>
                        x.Name == midV.Name);
                if (midV.MinValue.HasValue)
                {
                    // The sum is done in float before widening back to double for the comparison.
                    float num3 = (float)midV.MinValue.Value + offset2;
                    if (num3 < min)
                    {
                        min = num3;
                    }
                }
                else if (midResult != null && midResult.MinValue.HasValue)
                {
                    float num4 = (float)midResult.MinValue.Value + offset2;
                    if (num4 < min)
                    {
                        min = num4;
                    }
                }

                if (midV.MaxValue.HasValue)
                {
                    float num5 = (float)midV.MaxValue.Value + offset2;
                    if (num5 > max)
                    {
                        max = num5;
                    }
                }
                else if (midResult != null && midResult.MaxValue.HasValue)
                {
                    float num6 = (float)midResult.MaxValue.Value + offset2;
                    if (num6 > max)
                    {
                        max = num6;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Takes the raw MinValue and MaxValue over all RTA parents, with no offset applied. Like the
    /// result range, both limits keep their sentinel values if no parent has values.
    /// </summary>
    private static void GetSpectralRangeForYAxes(MainViewDataContext localDataContext, out double min, out double max)
    {
        min = double.MaxValue;
        max = double.MinValue;
        foreach (MidRow rtaParent in localDataContext.RtaParents)
        {
            if (rtaParent.MinValue.HasValue)
            {
                float minValue = rtaParent.MinValue.Value;
                if (minValue < min)
                {
                    min = minValue;
                }
            }

            if (rtaParent.MaxValue.HasValue)
            {
                float maxValue = rtaParent.MaxValue.Value;
                if (maxValue > max)
                {
                    max = maxValue;
                }
            }
        }
    }

    /// <summary>
    /// Turns a main-chart X range change into the data window. The window is kept only if it spans
    /// at least 10 time points, and it is clamped to the selected table's date range.
    /// LoadData(false) runs in every case past the DataContext check.
    /// </summary>
    private void MainChart_RangeChanged(object sender, RangeChangedEventArgs e)
    {
        if (!(DataContext is MainViewDataContext localDataContext))
        {
            return;
        }

        // Markers and spectrum bars are refreshed first, but only while markers are shown and a
        // new-marker band exists.
        if (_chkMarkers.IsChecked == true && _newMarkerBand != null)
        {
            UpdateMarkers();
            UpdateCursorRtaData(localDataContext);
        }

        // The chart does not render this range itself; the reload below redraws it from the
        // updated dates.
        e.CancelRendering = true;
        // newMax holds the new start and newMax2 the new end, despite the names.
        var newMax = MainChart.ViewXY.XAxes[0].AxisValueToDateTime(e.NewMin);
        var newMax2 = MainChart.ViewXY.XAxes[0].AxisValueToDateTime(e.NewMax);
        DateTime minDateSelectedTable = localDataContext.MinDateSelectedTable;
        DateTime maxDateSelectedTable = localDataContext.MaxDateSelectedTable;
        // Below 10 points, StartDate and EndDate are left unchanged, but the reload still runs.
        if (localDataContext.NumberOfTimePoints(newMax, newMax2) >= 10.0)
        {
            if (newMax >= minDateSelectedTable && newMax2 <= maxDateSelectedTable)
            {
                localDataContext.StartDate = newMax;
                localDataContext.EndDate = newMax2;
            }
            else
            {
                // Outside the table on one side, the window slides back inside and keeps its
                // length. For example, with a table from 00:00 to 10:00 and a view from 09:00 to
                // 11:00, the span is 2 h, so the end becomes 10:00 and the start 08:00.
                var span = newMax2 - newMax;

                // When the view goes past both ends, the whole table is used and the span is
                // dropped.
                if (newMax < minDateSelectedTable && newMax2 > maxDateSelectedTable)
                {
                    localDataContext.StartDate = minDateSelectedTable;
                    localDataContext.EndDate = maxDateSelectedTable;
                }
                else if (newMax < minDateSelectedTable)
                {
                    localDataContext.StartDate = minDateSelectedTable;
                    localDataContext.EndDate = localDataContext.StartDate + span;
                }
                else
                {
                    localDataContext.EndDate = maxDateSelectedTable;
                    localDataContext.StartDate = localDataContext.EndDate - span;
                }
            }
        }

        LoadData(false);
    }

    /// <summary>
    /// Mirrors a main-chart range change onto the overview selection band.
    /// </summary>
    private void MainChart_RangeChangedX(object sender, RangeChangedEventArgs e)
    {
        if (mainSelectionBand == null)
        {
            return;
        }

        if (!(DataContext is MainViewDataContext))
        {
            return;
        }

        e.CancelRendering = true;
        // The handler is detached while ValueBegin is set and reattached before ValueEnd is set.
        // So only the ValueEnd change can reach MainSelectedBandSeries_ValuesChanged, and it then
        // sees both new values instead of a half-updated band.
        mainSelectionBand.ValuesChanged -= MainSelectedBandSeries_ValuesChanged;
        mainSelectionBand.ValueBegin = e.NewMin;
        mainSelectionBand.ValuesChanged += MainSelectedBandSeries_ValuesChanged;
        mainSelectionBand.ValueEnd = e.NewMax;
    }

    /// <summary>
    /// Moving the overview band sets StartDate and EndDate from the band edges, read on the
    /// overview X axis. It keeps the 10-point minimum but, unlike the main chart handler, does no
    /// clamping to the table.
    /// </summary>
    private void MainSelectedBandSeries_ValuesChanged(object sender, ValuesChangedEventArgs e)
    {
        if (OverViewChart == null)
        {
            return;
        }

        if (!(DataContext is MainViewDataContext localDataContext))
        {
            return;
        }

        e.CancelRendering = true;
        var newMax = OverViewChart.ViewXY.XAxes[0].AxisValueToDateTime(e.NewBeginValue);
        var newMax2 = OverViewChart.ViewXY.XAxes[0].AxisValueToDateTime(e.NewEndValue);
        if (localDataContext.NumberOfTimePoints(newMax, newMax2) >= 10.0)
        {
            localDataContext.StartDate = newMax;
            localDataContext.EndDate = newMax2;
        }

        LoadData(false);
    }

    /// <summary>
    /// Audio mode leaves the spectrum alone. With no chart under the mouse, the spectrum is rebuilt
    /// from the current selections. Otherwise FilterRta gets the mouse position relative to that
    /// chart.
    /// </summary>
    private void SynchronizeCursorWithSpectrumOrSpectrogram(MainViewDataContext localViewDataContext)
    {
        if (localViewDataContext.Cursor.AudioMode)
        {
            return;
        }

        var chart = GetChartUnderMouse();
        if (chart == null)
        {
            UpdateCursorRtaData(localViewDataContext);
            return;
        }

        var position = Mouse.GetPosition(chart);
        FilterRta(localViewDataContext, position, chart);
    }
}
