// More members of MainView that its partial files call and none of them holds, written from their callers:
// most of them hand on to the member that the other versions of the view give the same job.
namespace DataExplorer
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using DataExplorer.DAL;
    using DataExplorer.Markers;
    using LightningChartLib.WPF.Charting;
    using LightningChartLib.WPF.Charting.SeriesXY;

    /// <summary>Which way the arrow keys move the cursor.</summary>
    public enum CursorAxis { Left, Right }

    /// <summary>Which side of the cursor the player plays: the time before it or after it.</summary>
    public enum PlayType { Left, Right }

    public partial class MainView
    {
        /// <summary>This version of SpectralLayout has no 3-D waterfall: no layout equals it.</summary>
        private static class NtiSpectralLayout
        {
            public const SpectralLayout Waterfall3D = (SpectralLayout)(-1);
        }

        // The results grid, the charts and the mids lists under the names of the other versions.
        private void SetStatsButtonsVisibility() => RefreshMidsViews();

        private void LoadValidMids(MainViewDataContext dataContext, MidsList mids) => ChartToMids(dataContext);

        private void LoadRtaStatMids(MainViewDataContext dataContext, MidsList mids) => ChartToMids(dataContext);

        private void DisplayMids(MainViewDataContext dataContext, MidsList mids) => ChartToMids(dataContext);

        private void ReloadMids(MainViewDataContext dataContext, MidsList mids)
        {
            ChartToMids(dataContext);
            refreshDataInternal(dataContext);
        }

        private void UpdateMarkerViewsFromMidsList(MainViewDataContext dataContext, MidsList mids) => ReloadMids(dataContext, mids);

        private void NotifyMidsChange(MainViewDataContext dataContext, MidsList mids) => ReloadMids(dataContext, mids);

        private void UpdateMidsSeries(MainViewDataContext dataContext, MidsList mids) => refreshDataInternal(dataContext, true);

        private void UpdateResultFields(MainViewDataContext dataContext, MidsList mids) => RefreshMidsInGrids();

        private void UpdateFilters(MainViewDataContext dataContext, MidsList mids) => RefreshMidsInGrids();

        private void LoadSummaryDataIntoResultsView(MainViewDataContext dataContext, MidsList mids) => ScrubResults(dataContext, mids);

        private void LoadStatsDataIntoResultsView(MainViewDataContext dataContext, MidsList mids) => ScrubResults(dataContext, mids);

        private void ForceReloadResultsViewData() => RefreshMidsInGrids();

        private void UpdateResults(MainViewDataContext dataContext) => ScrubResults(dataContext, dataContext.MidsList);

        private void UpdateStatisticsView(MainViewDataContext dataContext) => ApplyStatisticsChartsAndTableFromLevelStatistics(dataContext);

        private void RefreshStatsCharts(MainViewDataContext dataContext) => ApplyStatisticsChartsAndTableFromLevelStatistics(dataContext);

        /// <summary>The results grid keeps its expanded records between loads, so nothing else is stored.</summary>
        private void StoreResultsViewState(MainViewDataContext dataContext) => ResultsViewGrid.UpdateLayout();

        private void SaveResultsWindowState(MainViewDataContext dataContext) => StoreResultsViewState(dataContext);

        /// <summary>After the data changed: the charts drawn anew, with recreateSeries their series too.</summary>
        private void DataChanged(MainViewDataContext dataContext, bool recreateSeries) => refreshDataInternal(dataContext, recreateSeries);

        private void UpdateDataCount(MainViewDataContext dataContext) => UpdateCursorValuesText(dataContext);

        /// <summary>The series of a range selection go with the selection.</summary>
        private void DeleteRange1Series(MainViewDataContext dataContext) => RemoveZoomSelection();

        private void ApplyResolutionOnPrintPreview(MainViewDataContext dataContext) => refreshDataInternal(dataContext, true);

        /// <summary>The width in pixels the data is loaded for: the main chart's.</summary>
        private double GetSetupSelection() => Math.Max(1, MainChart.ActualWidth);

        private void ReloadDeviceLegendListView() => DataViewListView.Items.Refresh();

        private void AddChartsAndResults(MainViewDataContext dataContext, bool reload)
        {
            refreshDataInternal(dataContext, !reload);
            ScrubResults(dataContext, dataContext.MidsList);
        }

        // Markers.
        private void SetMarkers(MainViewDataContext dataContext, MidsList mids) => LoadMarkers(dataContext, true);

        private void FillMarkerList(MainViewDataContext dataContext, MidsList mids) => LoadMarkers(dataContext, true);

        private void PopulateMarkersDisplay(MainViewDataContext dataContext, MidsList mids) => LoadMarkers(dataContext, true);

        private void NotifyMarkersChange(MainViewDataContext dataContext) => LoadMarkers(dataContext, true);

        private void EditMarkerList_Fill(MainViewDataContext dataContext) => LoadMarkerTypes(dataContext);

        /// <summary>A locked marker stays locked after a reload: the cursor is parked on it again.</summary>
        private void RelockMarkers(MainViewDataContext dataContext)
        {
            if (dataContext.Cursor.MarkerLocked)
                SynchronizeCursorWithSpectrumOrSpectrogram(dataContext);
        }

        private void UpdateOverlayForSelectedMarker(MainViewDataContext dataContext, bool recreateSeries) => refreshDataInternal(dataContext, recreateSeries);

        private void UpdateMarkerBand(MainViewDataContext dataContext) => refreshDataInternal(dataContext);

        /// <summary>Clears the event marker's selection; with raiseClearSelectionRequested the selected marker too.</summary>
        private void ResetEventMarker(MainViewDataContext dataContext, bool raiseClearSelectionRequested)
        {
            if (raiseClearSelectionRequested)
                dataContext.SelectedMarker = null;
            UpdateCursorValuesText(dataContext);
        }

        private void RemoveMarkerOrRunningMarker(MainViewDataContext dataContext)
        {
            if (_newMarkerBand != null)
                RemoveNewMarkerInterval();
            else if (dataContext.SelectedMarker != null)
                dataContext.DeleteMarkers(new System.Collections.Generic.List<MarkerRow> { dataContext.SelectedMarker });
        }

        private void ShowEditMarker(MarkerRowDataContext marker) => StartMarkerEdit(marker);

        private void SetEditMarkerText() => UpdateChartsMarkers();

        private void ResetMarkerToolTipProperties(MainViewDataContext dataContext) => UpdateCursorValuesText(dataContext);

        private void _cmdEditMarkers_Execute(object sender, ExecutedRoutedEventArgs e) => EditMarkerTypes(sender, null);

        /// <summary>The main chart's bands may be moved and resized by the user only while a marker is edited.</summary>
        private void AllowEditChart(MainViewDataContext dataContext, bool allow)
        {
            foreach (var band in MainChart.ViewXY.Bands)
            {
                band.AllowMoveByUser = allow;
                band.AllowResizeByUser = allow;
            }
        }

        private void EnablingMarkerAndFileCommands(MainViewDataContext dataContext) => CommandManager.InvalidateRequerySuggested();

        private void SetChartMenuExportCsv(MainViewDataContext dataContext) => CommandManager.InvalidateRequerySuggested();

        private void SetLockIcon(MainViewDataContext dataContext) => Cursor_StateSet(dataContext, false);

        // The menus.
        private void FillContextMenu(MainViewDataContext dataContext) => UpdateAudioMenuItems(dataContext, Mouse.GetPosition(AudioChart));

        private void UpdateMarkerMenuItems(MainViewDataContext dataContext, Point pointClicked) => FillMarkerContextMenu(dataContext, pointClicked);

        /// <summary>The point labels' items are those the chart menu has for the clicked point.</summary>
        private void UpdatePointLabelMenuItems(MainViewDataContext dataContext, Point pointClicked)
        {
            if (dataContext != null)
                SetMenuCommands(dataContext, pointClicked);
        }

        /// <summary>After a chart menu closed, the pointer zooms the chart again.</summary>
        private void ResumeChartZooming(MainViewDataContext dataContext) => RestoreMarkerCursor(dataContext);

        // The cursor.
        private CursorAxis _cursorAxis;

        private void SetCursorAxis(CursorAxis axis) => _cursorAxis = axis;

        private void SetDataCursorBindings(MainViewDataContext dataContext, Point position, LightningChart chart) => UpdateCursor(dataContext, position, chart);

        private void UpdateMainChartCursorInfo(MainViewDataContext dataContext, Point position, LightningChart chart) => UpdateCursor(dataContext, position, chart);

        private void UpdateCursorPosition(MainViewDataContext dataContext, DateTime position, double hzValue) => UpdateCursor(dataContext, position, hzValue);

        private void UpdateAudioValues(MainViewDataContext dataContext, DateTime position, double hzValue) => UpdateCursor(dataContext, position, hzValue);

        private void UpdateAudioDataCursor(MainViewDataContext dataContext) => UpdateCursorValuesText(dataContext);

        private void UpdateCursorValues(MainViewDataContext dataContext) => UpdateCursorValuesText(dataContext);

        private void MoveCursorToSelection(MainViewDataContext dataContext) => SynchronizeCursorWithSpectrumOrSpectrogram(dataContext);

        private void EraseCursorMarker() => HideChartCursors();

        private void SetCursorMarker(MainViewDataContext dataContext) => SynchronizeCursorWithSpectrumOrSpectrogram(dataContext);

        private void MainChart_MouseDoubleClick(MainViewDataContext dataContext) => HideCursor(dataContext);

        private void OverViewClear()
        {
            OverViewChart.ViewXY.SampleDataSeries.Clear();
            OverViewChart.ViewXY.PointLineSeries.Clear();
        }

        // The audio.
        private void UpdateAudio(MainViewDataContext dataContext, bool play)
        {
            if (play && dataContext.Cursor.Audio != null)
                PlayAudio(dataContext.Cursor.Audio, dataContext.Cursor.Audio.StartDate);
        }

        /// <summary>The player is bound to the hosting window's handle, so it is created once the view sits in a window.</summary>
        private void SetMediaPlayer(MainViewDataContext dataContext)
        {
            var window = Window.GetWindow(this);
            if (playerPlay == null && window != null)
            {
                playerPlay = new TordeZo.Media.MediaPlayer(new System.Windows.Interop.WindowInteropHelper(window).Handle, Dispatcher);
                playerPlay.MediaEndedEvent += OnMediaEnded;
            }
        }

        private void CloseAudioMode(MainViewDataContext dataContext)
        {
            dataContext.Cursor.AudioMode = false;
            ClosePlayer();
        }

        private void PlayCursorMarker()
        {
            if (DataContext is MainViewDataContext dataContext && dataContext.Cursor.Audio != null)
                PlayAudio(dataContext.Cursor.Audio, dataContext.Cursor.Audio.StartDate);
        }

        /// <summary>Plays the cursor's audio from the cursor on (Right) or from its start up to it (Left).</summary>
        private void PlayMainView(PlayType type)
        {
            if (!(DataContext is MainViewDataContext dataContext) || dataContext.Cursor.Audio == null)
                return;
            var audio = dataContext.Cursor.Audio;
            var at = MainChart.ViewXY.XAxes[0].AxisValueToDateTime(cursor?.ValueAtXAxis ?? 0);
            PlayAudio(audio, type == PlayType.Right && at > audio.StartDate ? at : audio.StartDate);
        }

        private void OnAudioMouseClick(object sender, MouseButtonEventArgs e) => PlayCursorMarker();

        private void OnAudioMouseDown(object sender, MouseButtonEventArgs e) => e.Handled = true;

        private void OnAudioMouseOverOn(object sender, MouseEventArgs e) => Cursor = Cursors.Hand;

        private void OnAudioMouseOverOff(object sender, MouseEventArgs e) => Cursor = null;

        private void ShowSoundWithFtt(object sender, RoutedEventArgs e)
        {
            var item = (MenuItem)sender;
            if (item.Tag is AudioRow audio)
                FftAndToneAnalysis(audio, audio.StartDate, audio.StartDate + audio.Duration);
        }

        // The spectrum.
        private static bool IsBarHighlighted(BarSeries bar) => bar.Tag is bool highlighted && highlighted;

        private void OnRendering(object sender, EventArgs e)
        {
            if (DataContext is MainViewDataContext dataContext && dataContext.Cursor.AudioMode && playerPlay != null)
                UpdateCursorValuesText(dataContext);
        }

        // The spectrum's ranges and the audio's gain.
        /// <summary>The lowest and highest level of the RTA bands shown.</summary>
        private void GetAutomaticRtaStats(MainViewDataContext dataContext, out double min, out double max)
        {
            var mids = (dataContext.RtaParents ?? new System.Collections.Generic.List<MidRow>()).Where(m => m.MinValue.HasValue && m.MaxValue.HasValue).ToList();
            min = mids.Count > 0 ? mids.Min(m => m.MinValue.Value) : 0;
            max = mids.Count > 0 ? mids.Max(m => m.MaxValue.Value) : 0;
        }

        private void GetRtaStatsMinAndMaxForCurrentChannels(MainViewDataContext dataContext, out double min, out double max) => GetAutomaticRtaStats(dataContext, out min, out max);

        /// <summary>A level rounded up to the next whole 10 dB.</summary>
        private static double NiceCeiling(double value) => Math.Ceiling(value / 10) * 10;

        private static double RoundUpdBType(double value) => NiceCeiling(value);

        /// <summary>The bar labels are turned upright when the bars are too narrow for them lying.</summary>
        private void SetSkewed(LightningChart chart, MainViewDataContext dataContext)
        {
            var count = Math.Max(1, dataContext.RtaParentsCount);
            var angle = chart.ActualWidth / count < 30 ? 90.0 : 0.0;
            foreach (var bar in chart.ViewXY.BarSeries)
                bar.LabelStyle.Angle = angle;
        }

        private void SetGain(bool limitGain, double gainRange) => SetGainControls(limitGain, gainRange);

        /// <summary>The cursor's spectrum at the pointer's position in the given chart.</summary>
        private void FilterRta(MainViewDataContext dataContext, Point position, LightningChart chart)
        {
            UpdateCursor(dataContext, position, chart);
            UpdateCursorRtaData(dataContext);
        }

        /// <summary>Each charted mid's peak and dip: an event marker on its highest and on its lowest sample.</summary>
        private void ManagePeaksDips(MainViewDataContext dataContext)
        {
            foreach (var series in MainChart.ViewXY.SampleDataSeries.Where(s => s.Tag is MidRow && s.SamplesSingle.Length > 0))
            {
                var samples = series.SamplesSingle;
                series.SeriesEventMarkers.Clear();
                foreach (var index in new[] { Array.IndexOf(samples, samples.Max()), Array.IndexOf(samples, samples.Min()) })
                    series.SeriesEventMarkers.Add(new SeriesEventMarker { XValue = series.FirstSampleTimeStamp + index / series.SamplingFrequency, YValue = samples[index] });
            }
        }
    }
}
