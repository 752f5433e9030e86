// Members of MainView that its partial files call and none of them holds, written from their callers.
namespace DataExplorer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using LightningChartLib.WPF.Charting;
    using LightningChartLib.WPF.Charting.Annotations;
    using LightningChartLib.WPF.Charting.Axes;
    using LightningChartLib.WPF.Charting.SeriesXY;
    using LightningChartLib.WPF.Charting.Views.ViewXY;

    public partial class MainView
    {
        // The fields that the partial files use under the names of their versions (the decompiled
        // names among them): converters and commands shared by every view, the project files,
        // the chart parts that the view creates, the players and the pointer state.
        private static HeaderLabelConverter headerLabelConverter;
        private static WidthLabelConverter widthLabelConverter;
        private static MidToVisibleMultiConverter midToVisibleConverter;
        private static StatMidsToVisibleMultiConverter statMidsToVisibleConverter;
        private static System.Windows.Controls.BooleanToVisibilityConverter BooleanToVisibilityConverter;
        public static RoutedUICommand CloseAudioCommand;
        public static RoutedUICommand PauseContinueCommand;

        /// <summary>The project's root folder and database file, and the folder of the last export.</summary>
        private string projectPath;
        private FileInfo projectFile;
        private FileInfo x0C;
        private FileInfo _project;
        private string resultsExportFolder;

        /// <summary>The project's audio player; the versions of the view name it playerPlay and myPlayer.</summary>
        private TordeZo.Media.MediaPlayer playerPlay;
        private TordeZo.Media.MediaPlayer myPlayer => playerPlay;

        private AxisY yAxisAzimuth;
        private AxisY yAxisElevation;
        private AnnotationXY annotation;
        private FreeformPointLineSeries UserLineS;
        private LineSeriesCursor cursor, cursorS, cursorAudio;
        private LineSeriesCursor hiz, mhg, Che;
        private LineSeriesCursor j0z, d0h, Ts1, UsZ;

        // The cursors that the constructor creates, under the names the other versions give them:
        // the main chart's, the spectrogram's with its horizontal line, and the audio chart's.
        private LineSeriesCursor _cursorSeries => cursor;
        private LineSeriesCursor _vertCursor => cursor;
        private LineSeriesCursor _verticalMarkerSeries => cursorS;
        private LineSeriesCursor _spectrogramCursor => cursorS;
        private LineSeriesCursor _audioCursor => cursorAudio;
        private LineSeriesCursor _audiogramCursorSeries => cursorAudio;
        private FreeformPointLineSeries _horizCursor => UserLineS;
        private FreeformPointLineSeries _horizontalMarkerSeries => UserLineS;
        /// <summary>The main chart's level series; the versions name the list _chartSeriesList and _temporalCursorLineCharts.</summary>
        private readonly List<PointLineSeriesBase> _chartSeriesList = new List<PointLineSeriesBase>();
        private List<PointLineSeriesBase> _temporalCursorLineCharts => _chartSeriesList;
        private LineSeriesCursor AudioDataCursor => cursorAudio;
        private PointLineSeries m_lastIlluminatingCurve;
        private PointLineSeries _popPointLabel;
        private PointLineSeriesBase _markerSelectedTemporalLineChart;

        /// <summary>The overview's selection band, the main chart's selection band, the marker being drawn and the zoom selection.</summary>
        private Band overviewBand, mainSelectionBand, _newMarkerBand, _zoomSelection;

        /// <summary>The band of the marker being drawn, under the names the versions give it.</summary>
        private Band vMarker { get => _newMarkerBand; set => _newMarkerBand = value; }
        private Band highlightView { get => _newMarkerBand; set => _newMarkerBand = value; }

        /// <summary>The annotation with the highlighted curve's values at the chart's right edge.</summary>
        private AnnotationXY annCurveInfo;
        private float[] overviewSamples;

        private static readonly Color cursorBarColor = Colors.Red;
        private static readonly Color toneBarColor = Colors.Orange;
        private static readonly Color spectrumAndAudioBlue = Color.FromRgb(0x1E, 0x90, 0xFF);
        private static readonly Color overviewBandColor = Color.FromArgb(0x40, 0x1E, 0x90, 0xFF);

        private Cursor markerCursor;
        private Cursor spectrogramMarkerCursor = Cursors.Arrow;
        private Cursor cursorCross = Cursors.Cross;
        private ContextMenu defchartMenu, _mainChartMenu, _mnuMainChart;
        private WeakReference lastMouseUpSender;
        private WeakReference LastSender;
        private DateTime LastMouseUpTime, LastDoubleClick;
        private Point EditStartPosition, HighlightViewBeginPoint;

        private EventHandler<PrintEventArgs> goPrintPreviewHandlers, goPrintHandlers, exportXpsHandlers;

        private Point newMarkerClickPoint;
        private double newMarkerClickValue, newMarkerIntervalStart, autoRtaMinimum, autoRtaMaximum;
        private double ticked, midmarker, HighlightBeginX, HighlightEndX;
        private bool _mouseDown, _updating, deltaOverlapCalculating, snappingBandDates;

        /// <summary>Whether the left button alone went down on the audio chart (the versions' two names).</summary>
        private bool AudioChartMouseLeftButtonDown { get => _mouseDown; set => _mouseDown = value; }
        private double _zoomSelectionBeginPosition, _zoomSelectionEndPosition;
        private double _xMousePositionOfCursorWhenInterval, _xAxisMousePositionOfIntervalMarkerStart;
        private bool shiftHeldOnSpectrumChart, shiftHeldInView, Pse, Ehq, uhS, YsM, movingEditMarkerBand, shaderModel3Supported, e0l;
        private bool _suppressContextMenu, _menuOpenedWithClick;

        /// <summary>Level axes step in major ticks of 10 dB.</summary>
        private const double MajorTickDb = 10;

        private bool IsLocked(MainViewDataContext dataContext, DAL.MarkerRow marker) => IsMarkerLocked(dataContext, marker);

        private bool IsLocked(MainViewDataContext dataContext, DAL.MarkerTypeRow markerType) => IsMarkerTypeLocked(dataContext, markerType);

        private static bool IsTypeLocked(MainViewDataContext dataContext, DAL.MarkerTypeRow markerType) => IsMarkerTypeLocked(dataContext, markerType);

        private static double RoundDownMajorTick(double value)
        {
            return Math.Floor(value / MajorTickDb) * MajorTickDb;
        }

        private static double RoundUpMajorTick(double value)
        {
            return Math.Ceiling(value / MajorTickDb) * MajorTickDb;
        }

        /// <summary>The lowest level rounded down to a major tick: the bottom of a level axis.</summary>
        public static double GetYAxisMinimum(double minimum)
        {
            return RoundDownMajorTick(minimum);
        }

        /// <summary>The highest level rounded up to a major tick: the top of a level axis.</summary>
        public static double GetYAxisMaximum(double maximum)
        {
            return RoundUpMajorTick(maximum);
        }

        /// <summary>The file of a project audio: &lt;project folder&gt;/&lt;project name&gt;/&lt;audio ID&gt;.wav.</summary>
        private string GetAudioFileName(DAL.AudioRow audio)
        {
            var project = projectFile ?? x0C ?? _project;
            return Path.Combine(project.Directory.FullName, Path.Combine(Path.GetFileNameWithoutExtension(project.Name), audio.ID + ".wav"));
        }

        /// <summary>Plays the audio from the given time on, opening its file unless the player holds it already.</summary>
        private void PlayAudio(DAL.AudioRow audio, DateTime from)
        {
            if (playerPlay == null || audio == null)
                return;
            var fileName = GetAudioFileName(audio);
            var offset = from > audio.StartDate ? (int)(from - audio.StartDate).TotalMilliseconds : 0;
            if (playerPlay.FileName != fileName)
                playerPlay.Open(fileName, offset);
            else
                playerPlay.Position = TimeSpan.FromMilliseconds(offset);
            playerPlay.Play();
        }

        private void StopAudio()
        {
            playerPlay?.Stop();
        }

        private void StopMedia() => StopAudio();

        private void DataExplorerAudioStop() => StopAudio();

        /// <summary>Stops the player and lets go of its file.</summary>
        private void ClosePlayer()
        {
            playerPlay?.Close();
        }

        private void CloseCursorMedia() => ClosePlayer();

        /// <summary>Hides the cursor lines and clears the cursor's state.</summary>
        private void Cursor_StateReset(MainViewDataContext dataContext) => HideCursor(dataContext);

        /// <summary>The spectrum follows the cursor's band levels.</summary>
        private void ShowSpectrumBasedOnCursorStatus(MainViewDataContext dataContext) => UpdateCursorRtaData(dataContext);

        /// <summary>The cursor's values, among them the spectrogram's horizontal line, in the cursor read-out.</summary>
        private void UpdateHorizCursorAxisValue(MainViewDataContext dataContext) => UpdateCursorValuesText(dataContext);

        private void RefreshView() => RefreshMidsViews();

        /// <summary>Switches the cursor between following the pointer and following the audio player.</summary>
        private void ToggleAudioMode_Click()
        {
            if (ViewContext is MainViewDataContext dataContext)
            {
                dataContext.Cursor.AudioMode = !dataContext.Cursor.AudioMode;
                HideChartCursors();
            }
        }

        private void ToggleAudioCursorMode() => ToggleAudioMode_Click();

        /// <summary>Redraws the charts; with a date the cursor moves there first.</summary>
        private void InvalidateCharts(MainViewDataContext dataContext, DateTime? date = null)
        {
            if (date.HasValue)
                UpdateCursor(dataContext, date.Value, double.NaN);
            MainChart.InvalidateVisual();
            OverViewChart.InvalidateVisual();
            SpectrogramChart.InvalidateVisual();
            SpectrumChart.InvalidateVisual();
            AudioChart.InvalidateVisual();
        }

        /// <summary>The overview's band shows the main chart's time range.</summary>
        private void UpdateRangeSelectors(MainViewDataContext dataContext)
        {
            var axis = MainChart.ViewXY.XAxes[0];
            overviewBand?.SetValues(axis.Minimum, axis.Maximum);
        }

        /// <summary>After the cursor's lock or marker changed: the read-out, and with refreshCharts the charts too.</summary>
        private void Cursor_StateSet(MainViewDataContext dataContext, bool refreshCharts)
        {
            UpdateCursorValuesText(dataContext);
            if (refreshCharts)
                InvalidateCharts(dataContext);
        }

        private void SetButtonBarStates(MainViewDataContext dataContext, bool refreshCharts) => Cursor_StateSet(dataContext, refreshCharts);

        /// <summary>Moves the cursor's lines to the cursor's position in every chart.</summary>
        private void UpdateHorizontalBorderPositions(MainViewDataContext dataContext) => SynchronizeCursorWithSpectrumOrSpectrogram(dataContext);

        private void SelectCursorToMarkerType(MainViewDataContext dataContext) => UpdateHorizontalBorderPositions(dataContext);

        private void ResynchronizeTrackEditors(MainViewDataContext dataContext) => UpdateRangeSelectors(dataContext);

        private void CloseToneDetection() => ToggleAudioMode_Click();

        private void ResetCursor(MainViewDataContext dataContext) => Cursor_StateReset(dataContext);

        /// <summary>Gives every spectrum bar the cursor's colour again and hides the bar labels.</summary>
        private void ClearSpectrumSelection(MainViewDataContext dataContext)
        {
            SpectrumChart.BeginUpdate();
            foreach (var bar in SpectrumChart.ViewXY.BarSeries)
            {
                bar.Fill.Color = dataContext.Cursor.RtaColor;
                bar.Fill.GradientColor = dataContext.Cursor.RtaColor;
            }
            SpectrumChart.EndUpdate();
            UpdateBarSeriesLabels(-1);
        }

        private void SetMarkerTypeColors(MainViewDataContext dataContext) => ClearSpectrumSelection(dataContext);

        /// <summary>Selects the marker added last (the highest ID).</summary>
        private void SelectLastMarker(MainViewDataContext dataContext)
        {
            dataContext.SelectedMarker = System.Linq.Enumerable.LastOrDefault(System.Linq.Enumerable.OrderBy(dataContext.Markers, m => m.ID));
        }

        /// <summary>Draws the series and marker bands again; with recreateSeries the series are built anew.</summary>
        private void UpdateMarkerCharts(MainViewDataContext dataContext, bool recreateSeries) => refreshDataInternal(dataContext, recreateSeries);

        private void UpdateMarkerView(MainViewDataContext dataContext, bool recreateSeries) => refreshDataInternal(dataContext, recreateSeries);

        private void UpdateChartsMarkers()
        {
            if (ViewContext is MainViewDataContext dataContext)
                refreshDataInternal(dataContext);
        }

        private void UpdateMarkers() => UpdateChartsMarkers();

        private void UpdateMarkerBands() => UpdateChartsMarkers();

        private void RenderMarkerRows() => UpdateChartsMarkers();

        /// <summary>The markers' results grid from the reloaded markers, and with redrawCharts their bands too.</summary>
        private void LoadMarkers(MainViewDataContext dataContext, bool redrawCharts = false)
        {
            if (redrawCharts)
                refreshDataInternal(dataContext);
            LoadMarkerTypes(dataContext);
        }

        private void RefreshMarkers(MainViewDataContext dataContext) => LoadMarkers(dataContext, true);

        /// <summary>Ends the drawing of a new marker: its band leaves the chart and the marker bar closes.</summary>
        private void StopTimstampMarking()
        {
            if (_newMarkerBand != null)
                RemoveNewMarkerInterval();
        }

        private void HideNewMarkerUI() => StopTimstampMarking();

        private void EndMarkerDrag() => StopTimstampMarking();

        private void ResetRectanglesHighlight() => StopTimstampMarking();

        /// <summary>The marker cursor while markers are drawn, else the ordinary one.</summary>
        private void RestoreMarkerCursor(MainViewDataContext dataContext)
        {
            Cursor = _chkMarkers.IsChecked == true ? markerCursor : null;
        }

        /// <summary>The whole project in the charts: the series and bands drawn for the data context's range.</summary>
        private void LoadData(MainViewDataContext dataContext) => refreshDataInternal(dataContext);

        /// <summary>The chart menu's commands for the pointer's position over the main chart.</summary>
        private void SetMenuCommands(MainViewDataContext dataContext) => SetMenuCommands(dataContext, Mouse.GetPosition(MainChart));

        // The chart menu's items for what lies under the pointer: markers, and the audio of that time.
        private void MainChart_PreviewRightMouseDown(MainViewDataContext dataContext, Point position) => BuildMarkersMenu(dataContext, position);

        private void MainChartMenu_PreviewRightMouseDown(MainViewDataContext dataContext, Point position) => UpdateAudioMenuItems(dataContext, position);

        private void PlayAudioAt(DAL.AudioRow audio, DateTime time) => PlayAudio(audio, time);

        // While a new marker is drawn its band follows the pointer (the versions' two names).
        private void SetMarkerCursorLine(Point position, MainViewDataContext dataContext) => MainChart_PreviewDragStarted(position, dataContext);

        private void HighlightMainChart(Point position, MainViewDataContext dataContext) => MainChart_PreviewDragStarted(position, dataContext);
    }
}
