/*
 * Rebuilds the main, audio, overview and spectral charts from the view model in one pass, each
 * chart's changes framed by BeginUpdate/EndUpdate. The main chart is emptied and refilled on every
 * call with one data series per chart-filtered mid, a peaks legend series per mid, constant lines,
 * marker bands and selection bands. A null overviewBand field marks the first build. That build
 * creates the overview series, the overview band and the audio polygons, while later calls only
 * retarget them; recreateSeries forces the axis ranges and overview samples to reload.
 * Range-change handlers are detached while ranges are set in code, and the method ends by
 * re-enabling the control, moving the cursor and updating peaks and dips.
 */
using DataExplorer.Windows;
using Infragistics.Windows.Editors.Events;
using LightningChartLib.WPF.Charting;
using LightningChartLib.WPF.Charting.Axes;
using LightningChartLib.WPF.Charting.SeriesXY;
using LightningChartLib.WPF.Charting.Views.ViewXY;
using TordeZo;
using TordeZo.Player;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using DataExplorer.General;

namespace DataExplorer
{
    /// <summary>
    /// Interaction logic for MainView.xaml
    /// </summary>
    public partial class MainView : UserControl
    {
        /// <summary>
        /// When vm.Data is null nothing is rebuilt and IsEnabled is left as it was. recreateSeries
        /// makes later calls recompute the Y ranges and reload the overview series as the first
        /// build does.
        /// </summary>
        private void refreshDataInternal(MainViewDataContext vm, bool recreateSeries = false)
        {
            if (vm.Data == null)
                return;

            var m = new { VM = vm };
            // overviewBand is only assigned near the end of the first build, so the flag is
            // captured here; every later block tests this local value rather than the field, which
            // changes midway through.
            bool firstBuild = overviewBand == null;

            MainChart.BeginUpdate();
            MainChart.ViewXY.SampleDataSeries.Clear();
            MainChart.ViewXY.PointLineSeries.Clear();
            // All three segment heights start at 0, and the loop gives height only to the segments
            // its mids use: 1 for a 360-degree axis, 2 for a plus/minus 90-degree axis, and 0
            // (height 4) for the rest.
            MainChart.ViewXY.AxisLayout.Segments[0].Height = 0;
            MainChart.ViewXY.AxisLayout.Segments[1].Height = 0;
            MainChart.ViewXY.AxisLayout.Segments[2].Height = 0;
            this._chartSeriesList.Clear();

            // Sample series are positioned from this first data date, so Data needs at least one
            // entry here.
            var studyStartDate = m.VM.Data[0].Date;

            // Each mid gets a sample series from ExtendedData unless an audit interval is set and
            // the mid has results enabled. The sampling frequency is 1000 divided by the interval
            // in milliseconds, so a 100 ms interval gives 10 samples per second.
            foreach (var mid in m.VM.MidsList.FilterForCharts(true, m.VM))
            {
                if (m.VM.AuditInterval == 0 || !mid.ResultEnabled)
                {
                    var cSeries = ChartsHelper.ChartsHelper.CreateSampleDataSeries(this.MainChart, mid, m.VM.ExtendedData[mid], studyStartDate, 1000d / m.VM.SelectedInterval.TotalMilliseconds, true);
                    this._chartSeriesList.Add(cSeries);
                    // Inserting at index 0 puts later mids first in the collection, while each
                    // peaks legend series is appended at the end.
                    this.MainChart.ViewXY.SampleDataSeries.Insert(0, cSeries);
                }
                else
                {
                    // AuditInterval is read as ticks, so 600,000,000 ticks become 60 seconds
                    // between audit points.
                    var cSeries = ChartsHelper.ChartsHelper.CreateAuditPointLineSeries(this.MainChart, mid, m.VM, new TimeSpan((long)m.VM.AuditInterval).TotalSeconds);
                    this._chartSeriesList.Add(cSeries);
                    this.MainChart.ViewXY.PointLineSeries.Insert(0, cSeries);
                }

                // Highlighting is cleared on every rebuild.
                mid.IsHighlighted = false;

                if (mid.Axis360Degrees)
                    this.MainChart.ViewXY.AxisLayout.Segments[1].Height = 1;
                else if (mid.AxisPlusMinus90Degrees)
                    this.MainChart.ViewXY.AxisLayout.Segments[2].Height = 1;
                else
                    this.MainChart.ViewXY.AxisLayout.Segments[0].Height = 4;

                //If we don't do this, the peaks legend item get hidden
                this.MainChart.ViewXY.SampleDataSeries.Add(ChartsHelper.ChartsHelper.CreatePeaksLegendSeries(this.MainChart, mid));
            }

            //If both Height's are 0, force the first one to 4
            if (this.MainChart.ViewXY.AxisLayout.Segments[1].Height == 0 && this.MainChart.ViewXY.AxisLayout.Segments[2].Height == 0)
                this.MainChart.ViewXY.AxisLayout.Segments[0].Height = 4;

            // Constant lines are rebuilt on each call, and extreme lines are left out. Each chart
            // line gets a ValueChanged handler.
            this.MainChart.ViewXY.ConstantLines.Clear();
            foreach (var constantLine in m.VM.ConstantLines.Where(i => (!i.IsExtremeLine)))
            {
                var chartConstantLine = ChartsHelper.ChartsHelper.CreateConstantLine(this.MainChart, constantLine);
                chartConstantLine.ValueChanged += ConstantLine_ValueChanged;
                this.MainChart.ViewXY.ConstantLines.Add(chartConstantLine);
            }

            var cAxisX = this.MainChart.ViewXY.XAxes[0];
            // The handler is detached so that applying StartDate..EndDate here does not run
            // MainChart_RangeChangedX; it is reattached right after.
            cAxisX.RangeChanged -= MainChart_RangeChangedX;
            cAxisX.SetRange(cAxisX.DateTimeToAxisValue(m.VM.StartDate), cAxisX.DateTimeToAxisValue(m.VM.EndDate));
            cAxisX.RangeChanged += MainChart_RangeChangedX;
            ChartsHelper.ChartsHelper.ConfigureAxisX(cAxisX, m.VM.GetOptimizedNumberOfPoints());

            var cAxisY = this.MainChart.ViewXY.YAxes[0];

            // The Y range is only set on the first build or when forced, so later refreshes keep
            // the current Y zoom. In auto mode the data range is widened outward to whole major
            // ticks.
            if (firstBuild || recreateSeries)
            {
                if (m.VM.YAuto)
                {
                    double min, max;
                    GetMainChartRange(m.VM, out min, out max);
                    cAxisY.SetRange(RoundDownMajorTick(min), RoundUpMajorTick(max));
                }
                else
                {
                    cAxisY.SetRange(m.VM.YManualMin, m.VM.YManualMax);
                }
            }

            // currtMarkerEt holds the axis position of the current group of zero-width markers (-1
            // before any), overlappingMarkersBands maps a type ID to the band already drawn at
            // that position, and currValueEnd is the furthest marker end so far, starting at the X
            // minimum.
            double currtMarkerEt = -1;
            var overlappingMarkersBands = new Dictionary<int, Band>();
            this.MainChart.ViewXY.Bands.Clear();

            double currValueEnd = cAxisX.Minimum;
            var vprivbsSelectedMarkers = new List<Band>();

            // The loop relies on the date order noted below: it skips markers that end by
            // StartDate and stops at the first one that starts at or after EndDate.
            for (int markerIndex = 0; markerIndex < m.VM.Markers.Count; markerIndex++)
            {
                var marker = m.VM.Markers[markerIndex];

                //Markers are sorted by date
                //If the marker ends before the start of the study, skip
                if (marker.EndDate <= m.VM.StartDate)
                    continue;

                //If the marker starts after the end of the study, skip all this
                if (marker.StartDate >= m.VM.EndDate)
                    break;

                double markerBt = cAxisX.DateTimeToAxisValue(m.VM.MapDate(marker.StartDate));
                double markerEt = cAxisX.DateTimeToAxisValue(m.VM.MapDate(marker.EndDate));

                // With selected marker type ID 1003, each gap before a marker becomes a selection
                // band. Markers [10,20], [15,30] and [40,50] from minimum 0 give gaps [0,10] and
                // [30,40], and the code after the loop adds [50,max].
                if (m.VM.SelectedMarkerType?.ID == 1003 && markerBt > currValueEnd)
                    vprivbsSelectedMarkers.Add(ChartsHelper.ChartsHelper.CreateSelectionBand(this.MainChart, MarkerColorsSelector.SelectionColor, true, currValueEnd, markerBt));

                if (markerEt > currValueEnd)
                    currValueEnd = markerEt;

                // A zero-width marker at the same position as the current group, with a type
                // already drawn there, gets no band of its own. Its index joins that band's Tag
                // list, and the band is recoloured as selected when this is the selected marker.
                if (markerBt == markerEt && markerBt == currtMarkerEt && overlappingMarkersBands.ContainsKey(marker.TypeId))
                {
                    ((List<int>)overlappingMarkersBands[marker.TypeId].Tag).Add(markerIndex);

                    if (m.VM.SelectedMarker?.ID == marker.ID)
                        ChartsHelper.ChartsHelper.SetBandColor(overlappingMarkersBands[marker.TypeId], MarkerColorsSelector.GetItem(marker.Type.Color), true);
                }
                else
                {
                    // A band is selected when its marker or its marker type is the selected one.
                    // Tag starts as a list holding this marker's index and is later searched for
                    // the edit marker.
                    bool selected = m.VM.SelectedMarker?.ID == marker.ID || m.VM.SelectedMarkerType?.ID == marker.TypeId;
                    var band = ChartsHelper.ChartsHelper.CreateMarkerBand(this.MainChart, marker.Type, selected, markerBt, markerEt);
                    band.Tag = new List<int> { markerIndex };
                    band.Title.MouseClick += BandMarkerTitle_MouseRightButtonDown;
                    band.Title.MouseOverOn += BandMarkerTitle_MouseEnter;
                    band.Title.MouseOverOff += BandMarkerTitle_MouseLeave;

                    this.MainChart.ViewXY.Bands.Add(band);

                    // A zero-width marker at a new position starts a fresh dictionary, so only
                    // markers at the same position are merged. Bands with width do not reset
                    // currtMarkerEt.
                    if (markerBt == markerEt)
                    {
                        if (markerBt != currtMarkerEt)
                        {
                            currtMarkerEt = markerBt;
                            overlappingMarkersBands = new Dictionary<int, Band>();
                        }

                        overlappingMarkersBands[marker.TypeId] = band;
                    }
                }
            }

            // This closes the last gap from the furthest marker end to the X maximum.
            if (m.VM.SelectedMarkerType?.ID == 1003 && currValueEnd < cAxisX.Maximum)
                vprivbsSelectedMarkers.Add(ChartsHelper.ChartsHelper.CreateSelectionBand(this.MainChart, MarkerColorsSelector.SelectionColor, true, currValueEnd, cAxisX.Maximum));

            // Gap bands are added after all marker bands.
            this.MainChart.ViewXY.Bands.AddRange(vprivbsSelectedMarkers);

            // The edit marker reuses the band whose Tag list contains its Index, or gets a new
            // unselected band if none exists. A reused band is recoloured, retitled and moved with
            // band_ValuesChanged detached, so the move made in code does not run that handler.
            if (m.VM.EditMarker != null)
            {
                double markerBt = cAxisX.DateTimeToAxisValue(m.VM.MapDate(m.VM.EditMarker.StartDate));
                double markerEt = cAxisX.DateTimeToAxisValue(m.VM.MapDate(m.VM.EditMarker.EndDate));
                var markerType = m.VM.MarkerTypesById[m.VM.EditMarker.Type];

                var band = this.MainChart.ViewXY.Bands.FirstOrDefault(i => i.Tag is List<int> tagList && tagList.Contains(m.VM.EditMarker.Index));
                if (band == null)
                {
                    band = ChartsHelper.ChartsHelper.CreateMarkerBand(this.MainChart, markerType, false, markerBt, markerEt);
                    band.Tag = new List<int> { m.VM.EditMarker.Index };
                    this.MainChart.ViewXY.Bands.Add(band);
                }
                else
                {                    
                    ChartsHelper.ChartsHelper.SetBandColor(band, MarkerColorsSelector.GetItem(markerType.Color), false);
                    band.Title.Text = markerType.ExtendedDescription;

                    band.ValuesChanged -= band_ValuesChanged;
                    band.ValueBegin = markerBt;
                    band.ValueEnd = markerEt;
                    band.ValuesChanged += band_ValuesChanged;
                }

                ShowEditMarker(m.VM.EditMarker);
            }

            // A selected audit interval and a selected file marker each add one selection band
            // over their mapped dates.
            if (m.VM.SelectedAuditInterval != null)
            {
                double markerBt = cAxisX.DateTimeToAxisValue(m.VM.MapDate(m.VM.SelectedAuditInterval.StartDate));
                double markerEt = cAxisX.DateTimeToAxisValue(m.VM.MapDate(m.VM.SelectedAuditInterval.EndDate));

                bool selected = true;
                var band = ChartsHelper.ChartsHelper.CreateSelectionBand(this.MainChart, MarkerColorsSelector.SelectionColor, selected, markerBt, markerEt);
                this.MainChart.ViewXY.Bands.Add(band);
            }

            if (m.VM.SelectedFileMarker != null)
            {
                double markerBt = cAxisX.DateTimeToAxisValue(m.VM.MapDate(m.VM.SelectedFileMarker.StartDate));
                double markerEt = cAxisX.DateTimeToAxisValue(m.VM.MapDate(m.VM.SelectedFileMarker.EndDate));

                bool selected = true;
                var band = ChartsHelper.ChartsHelper.CreateSelectionBand(this.MainChart, MarkerColorsSelector.SelectionColor, selected, markerBt, markerEt);
                this.MainChart.ViewXY.Bands.Add(band);
            }

            MainChart.EndUpdate();

            // The audio chart is touched only when Audio is non-null and HasAudio is true. Its X
            // range is copied from the main chart on every call.
            if ((m.VM.Audio != null) && m.VM.HasAudio)
            {
                AudioChart.BeginUpdate();

                AudioChart.ViewXY.XAxes[0].SetRange(cAxisX.Minimum, cAxisX.Maximum);
                ChartsHelper.ChartsHelper.ConfigureAxisX(AudioChart.ViewXY.XAxes[0], m.VM.GetOptimizedNumberOfPoints());

                // Audio polygons are built only on the first build; later calls keep them and only
                // change the X range.
                if (firstBuild)
                {
                    AudioChart.ViewXY.PolygonSeries.Clear();

                    foreach (var audio in m.VM.Audio)
                    {
                        var band = new PolygonSeries(this.AudioChart.ViewXY, this.AudioChart.ViewXY.XAxes[0], this.AudioChart.ViewXY.YAxes[0]);
                        band.Fill.Color = spectrumAndAudioBlue;
                        band.Fill.GradientFill = GradientFill.Solid;
                        band.Highlight = Highlight.Off;
                        band.MouseClick += OnAudioMouseClick;
                        band.MouseDown += OnAudioMouseDown;
                        band.MouseOverOn += OnAudioMouseOverOn;
                        band.MouseOverOff += OnAudioMouseOverOff;

                        double audioBegin = AudioChart.ViewXY.XAxes[0].DateTimeToAxisValue(audio.StartDate);
                        double audioEnd = AudioChart.ViewXY.XAxes[0].DateTimeToAxisValue(audio.EndDate);

                        band.Title.Shadow.Style = TextShadowStyle.Off;
                        band.Border.Width = 1;
                        band.Border.AntiAliasing = LineAntialias.None;

                        // Each audio segment is drawn as a rectangle from 0 to 1 in Y, running
                        // from its start to its end date.
                        band.Points = new PointDouble2D[] {
                            new PointDouble2D(audioBegin, 0), new PointDouble2D(audioBegin, 1), new PointDouble2D(audioEnd, 1), new PointDouble2D(audioEnd, 0)
                        };

                        this.AudioChart.ViewXY.PolygonSeries.Add(band);
                    }
                }

                AudioChart.EndUpdate();
            }

            OverViewChart.BeginUpdate();
            // The overview shows a single mid, with that mid's offset added to its min and max to
            // give the Y range.
            var overviewMid = m.VM.GetOverviewMid;
            double overviewOffset = m.VM.GetOffset(overviewMid);

            if (firstBuild)
            {
                // The overview samples are kept in overviewSamples so that a forced rebuild can reload them
                // without reading the data again.
                overviewSamples = m.VM.ExtendedData[overviewMid].Select(i => i).ToArray();
                // Select(i => i).ToArray() hands the series its own new array, separate from
                // overviewSamples.
                this.OverViewChart.ViewXY.SampleDataSeries.Add(ChartsHelper.ChartsHelper.CreateSampleDataSeries(this.OverViewChart, overviewMid, overviewSamples.Select(i => i).ToArray(), studyStartDate, 1000d / m.VM.SelectedInterval.TotalMilliseconds, false));

                this.OverViewChart.ViewXY.YAxes[0].SetRange(RoundDownMajorTick(overviewMid.MinValue.Value + overviewOffset), RoundUpMajorTick(overviewMid.MaxValue.Value + overviewOffset));
                ChartsHelper.ChartsHelper.ConfigureAxisX(this.OverViewChart.ViewXY.XAxes[0], m.VM.GetOptimizedNumberOfPoints());
            }
            else if (recreateSeries)
            {
                // On a forced rebuild the colour and Y range follow the current overview mid, but
                // the samples come from overviewSamples, which is only filled on the first build.
                this.OverViewChart.ViewXY.SampleDataSeries[0].LineStyle.Color = ColorsSelector.FromIndexToColor(overviewMid.Color);
                this.OverViewChart.ViewXY.SampleDataSeries[0].SamplesSingle = overviewSamples.Select(i => i).ToArray();
                this.OverViewChart.ViewXY.YAxes[0].SetRange(RoundDownMajorTick(overviewMid.MinValue.Value + overviewOffset), RoundUpMajorTick(overviewMid.MaxValue.Value + overviewOffset));
            }

            // The overview X axis spans MinDateSelectedTable..MaxDateSelectedTable, with
            // SyncOverviewBand detached while the range is set.
            OverViewChart.ViewXY.XAxes[0].RangeChanged -= SyncOverviewBand;
            double minv = OverViewChart.ViewXY.XAxes[0].DateTimeToAxisValue(m.VM.MinDateSelectedTable);
            double maxv = OverViewChart.ViewXY.XAxes[0].DateTimeToAxisValue(m.VM.MaxDateSelectedTable);
            OverViewChart.ViewXY.XAxes[0].SetRange(minv, maxv);
            OverViewChart.ViewXY.XAxes[0].RangeChanged += SyncOverviewBand;

            if (firstBuild)
            {
                // The overview band is created once and limited to the overview span, which it
                // covers at first.
                overviewBand = new Band(OverViewChart.ViewXY, OverViewChart.ViewXY.XAxes[0], null);
                overviewBand.Behind = true;
                overviewBand.Binding = AxisBinding.XAxis;
                overviewBand.Fill.Color = overviewBandColor;
                overviewBand.Fill.GradientFill = GradientFill.Solid;
                overviewBand.ResizeBorderWidth = 3;
                overviewBand.Title.Visible = false;
                overviewBand.UseLimits = true;
                overviewBand.MinLimit = minv;
                overviewBand.MaxLimit = maxv;
                overviewBand.ValueBegin = minv;
                overviewBand.ValueEnd = maxv;
                overviewBand.ValuesChanged += OverviewBandValuesChanged;
                OverViewChart.ViewXY.Bands.Add(overviewBand);
            }
            else
            {
                // On later calls the limits are refreshed and the band is moved to the main
                // chart's X range. OverviewBandValuesChanged is detached during the move so it
                // does not respond to it.
                overviewBand.ValuesChanged -= OverviewBandValuesChanged;
                overviewBand.MinLimit = minv;
                overviewBand.MaxLimit = maxv;
                overviewBand.ValueBegin = cAxisX.Minimum;
                overviewBand.ValueEnd = cAxisX.Maximum;
                overviewBand.ValuesChanged += OverviewBandValuesChanged;
            }

            OverViewChart.EndUpdate();

            if (m.VM.HasSpectral)
            {
                // On the first build or a forced rebuild, the auto RTA maximum is the upper range
                // rounded up to a major tick, with 0 as the minimum. The spectrogram Y axis spans
                // 0 to RtaParentsCount - 1.
                if (firstBuild || recreateSeries)
                {
                    double rtaUpper, rtaBottom;
                    GetRtaRange(m.VM, out rtaBottom, out rtaUpper);

                    autoRtaMaximum = RoundUpMajorTick(rtaUpper);
                    autoRtaMinimum = 0;

                    this.SpectrogramChart.BeginUpdate();
                    this.SpectrogramChart.ViewXY.YAxes[0].SetRange(0, m.VM.RtaParentsCount - 1);
                    ChartsHelper.ChartsHelper.InitializeSpectrogram(this.SpectrogramChart, m.VM);
                    this.SpectrogramChart.EndUpdate();

                    ChartsHelper.ChartsHelper.InitializeSpectrum(this.SpectrumChart, m.VM);
                }

                double maxValue, minValue;
                // RtaAuto chooses between the stored auto values and the manual bounds for the
                // spectrum Y axis and the intensity grid.
                if (m.VM.RtaAuto)
                {
                    maxValue = autoRtaMaximum;
                    minValue = autoRtaMinimum;
                }
                else
                {
                    maxValue = m.VM.RtaManualMax;
                    minValue = m.VM.RtaManualMin;
                }

                // This block is skipped entirely in the Waterfall3D layout, so that layout gets
                // neither the intensity grid rebuild nor the spectrum Y range.
                if (m.VM.SpectralLayout != NtiSpectralLayout.Waterfall3D)
                {
                    SpectrogramChart.BeginUpdate();
                    {
                        SpectrogramChart.ViewXY.IntensityGridSeries.Clear();

                        SpectrogramChart.ViewXY.XAxes[0].RangeChanged -= MainChart_RangeChangedX; //Don't wuant to update graphs while setting the Min/Max
                        SpectrogramChart.ViewXY.XAxes[0].SetRange(cAxisX.Minimum, cAxisX.Maximum);
                        SpectrogramChart.ViewXY.XAxes[0].RangeChanged += MainChart_RangeChangedX;
                        ChartsHelper.ChartsHelper.ConfigureAxisX(SpectrogramChart.ViewXY.XAxes[0], m.VM.GetOptimizedNumberOfPoints());

                        // The spectrum chart's Y axis takes the chosen RTA bounds.
                        SpectrumChart.BeginUpdate();
                        SpectrumChart.ViewXY.YAxes[0].SetRange(minValue, maxValue);
                        SpectrumChart.EndUpdate();

                        // The intensity grid is only added when e0l is set. It spans from the
                        // study start to the main X maximum and uses minValue..maxValue.
                        if (e0l)
                        {
                            var intensityGridSeries = ChartsHelper.ChartsHelper.CreateIntensityGridSeries(SpectrogramChart, m.VM, cAxisX.DateTimeToAxisValue(studyStartDate), cAxisX.Maximum, minValue, maxValue);
                            SpectrogramChart.ViewXY.IntensityGridSeries.Add(intensityGridSeries);
                        }
                    }
                    SpectrogramChart.EndUpdate();
                }
            }

            // The control is enabled only after every chart has been rebuilt.
            this.IsEnabled = true;

            // The cursor moves to the selection only when a marker, marker type, audit interval or
            // file marker is selected and the cursor is not locked to a marker.
            if ((m.VM.SelectedMarker != null || m.VM.SelectedMarkerType != null) || m.VM.SelectedAuditInterval != null || m.VM.SelectedFileMarker != null)
            {
                if (!m.VM.Cursor.MarkerLocked)
                {
                    MoveCursorToSelection(m.VM);
                    UpdateCursorValues(m.VM);
                }
            }

            // Peaks and dips are handled last, after all charts have been rebuilt.
            ManagePeaksDips(m.VM);
        }
    }
}
