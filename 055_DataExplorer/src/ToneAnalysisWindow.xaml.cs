/*
 * Shows an FFT spectrum chart next to a grid of detected tones, all driven by a
 * ToneAnalysisWindowDataContext. The calculate command first runs the data context's FFT step and
 * then its tone step on background tasks. Both steps share one cancellation token source, which
 * Escape or closing the window cancels. ApplyResult then draws the chosen weighting's spectrum and
 * sets the zoom bounds that the axis range handlers enforce. Grid selection and mouse movement
 * drive one shared cursor and the RtaFrequency/RtaValue readout, and each clears the other's
 * state. The tone grid can be copied as tab-separated text or exported to an .xlsx workbook.
 */
namespace DataExplorer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Threading;
    using DataExplorer.DAL;
    using Infragistics.Documents.Excel;
    using Infragistics.Windows.DataPresenter;
    using Infragistics.Windows.DataPresenter.Events;
    using LightningChartLib.WPF.Charting;
    using LightningChartLib.WPF.Charting.Axes;
    using LightningChartLib.WPF.Charting.SeriesXY;
    using LightningChartLib.WPF.Charting.Views.ViewXY;
    using Microsoft.Win32;
    using EnumConverter = DataExplorer.EnumValueToDecriptionConverter;
    using Process = System.Diagnostics.Process;

    /// <summary>
    ///     Interaction logic for ToneAnalysisWindow.xaml
    /// </summary>
    public partial class ToneAnalysisWindow
    {
        #region Constants

        /// <summary>
        /// The one vertical cursor shared by mouse tracking and grid selection. It is created
        /// hidden in the constructor and hidden again by HideCursor.
        /// </summary>
        private readonly LineSeriesCursor _cursor;
        /// <summary>
        /// Used for the cursor (drawn at alpha 180) and for the box lines that ShowToneLines draws
        /// around a tone.
        /// </summary>
        private readonly Color _lineColor = Colors.Red;

        #endregion Constants

        #region Fields

        private FileInfo project;
        /// <summary>
        /// Bin indices of the displayed range, set by ApplySpectrum. CopyData copies the points
        /// from _minimumXIndex through _maximumXIndex inclusive.
        /// </summary>
        private int _minimumXIndex;
        private int _maximumXIndex;
        /// <summary>
        /// Pan and zoom bounds. The range-changed handlers enforce them and ResetZoom restores
        /// them. The X bounds reach half a bin beyond the edge bins; the Y bounds are computed in
        /// ApplyResult.
        /// </summary>
        private double _minimumX;
        private double _maximumX;
        private double _minimumY;
        private double _maximumY;
        /// <summary>
        /// Created in the constructor on the UI thread, so reports from the background FFT run back
        /// on that thread and switch the bar from indeterminate to a percentage value.
        /// </summary>
        public IProgress<int> Progress;
        /// <summary>
        /// Created per calculation and disposed and nulled when it ends, so null means nothing is
        /// running and CancelCalculation uses a null-conditional Cancel.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// Starts from the saved setting, falls back to My Documents when the folder no longer
        /// exists, and is persisted only after a successful export.
        /// </summary>
        private string _lastExportFolder;
        /// <summary>
        /// While true, chart mouse moves leave the cursor alone, so moving onto the context menu
        /// does not drag the cursor with it.
        /// </summary>
        private bool _isContextMenuOpen;

        #endregion Fields

        #region Constructors

        public ToneAnalysisWindow()
        {
            _lastExportFolder = DataExplorer.Properties.Settings.Default.LastStatsExportFolder;

            InitializeComponent();

            // On primary screens narrower than 800 pixels the window is made 640 wide.
            if (SystemParameters.PrimaryScreenWidth < 800)
                Width = 640;

            // With Auto the chart keeps its own renderer choice; any other saved device type
            // overrides it.
            if (DataExplorer.Properties.Settings.Default.ChartDeviceType != RendererDeviceType.Auto)
                FftSpectrum.ChartRenderOptions.DeviceType = DataExplorer.Properties.Settings.Default.ChartDeviceType;

            // The Begin/EndUpdate pair batches all chart setup into a single redraw.
            FftSpectrum.BeginUpdate();
            var xAxis = FftSpectrum.ViewXY.XAxes[0];
            xAxis.ScrollMode = XAxisScrollMode.None;
            xAxis.ValueType = AxisValueType.Number;
            ChartHelper.FormatAxisTitle(xAxis.Title, "Hz", 25);

            AxisY yAxisLeft = FftSpectrum.ViewXY.YAxes[0];
            yAxisLeft.AutoDivSpacing = true;
            yAxisLeft.AutoDivSeparationPercent = 80;
            yAxisLeft.AutoFormatLabels = false;
            yAxisLeft.LabelsNumberFormat = "0.0";
            ChartHelper.FormatAxisTitle(yAxisLeft.Title, "dB", 35);

            FftSpectrum.Title.Font = ChartHelper.GetTitleFont();
            FftSpectrum.Title.Text = "FFT(A)";
            FftSpectrum.Title.Visible = true;
            FftSpectrum.Title.Color = System.Windows.Media.Colors.Black;
            FftSpectrum.Title.Shadow.Style = TextShadowStyle.Off;
            FftSpectrum.Title.AllowUserInteraction = false;
            FftSpectrum.Title.Offset.Y = 3;

            FftSpectrum.ViewXY.LegendBoxes[0].Visible = false;
            FftSpectrum.ViewXY.Margins = new Thickness(60, 25, 30, 45);
            FftSpectrum.ChartRenderOptions.AntiAliasLevel = 0;
            FftSpectrum.ViewXY.ZoomPanOptions.AltEnabled = false;
            FftSpectrum.ViewXY.ZoomPanOptions.CtrlEnabled = false;
            FftSpectrum.ViewXY.ZoomPanOptions.ShiftEnabled = false;
            // A right-to-left drag restores the axis ranges instead of zooming.
            FftSpectrum.ViewXY.ZoomPanOptions.RightToLeftZoomAction = RightToLeftZoomActionXY.RevertAxisRanges;
            FftSpectrum.ViewXY.ZoomPanOptions.DeviceSecondaryButtonAction = UserInteractiveDeviceButtonAction.None;

            // Draws the spectrum as filled steps. It must stay at index 0 of AreaSeries, because
            // ApplySpectrum and the Closed handler address it there.
            var areaSeries = new AreaSeries(FftSpectrum.ViewXY, FftSpectrum.ViewXY.XAxes[0], FftSpectrum.ViewXY.YAxes[0]);
            areaSeries.AllowUserInteraction = false;
            var backgroundColor = (Color)FindResource("ResultBackgroundColor");
            areaSeries.Fill.Color = backgroundColor;
            areaSeries.Fill.GradientFill = GradientFill.Solid;
            areaSeries.LineStyle.Color = System.Windows.Media.Colors.LightBlue;
            areaSeries.LineStyle.Width = 1.0;
            areaSeries.LineStyle.AntiAliasing = LineAntialias.None;
            FftSpectrum.ViewXY.AreaSeries.Add(areaSeries);

            // Invisible series holding one point per bin at the bin centre. The cursor snaps to
            // it, MouseMove searches it and CopyData reads it. It must stay at index 0, because
            // the hearing threshold line is kept at index 1.
            var psLine = new PointLineSeries(FftSpectrum.ViewXY, FftSpectrum.ViewXY.XAxes[0], FftSpectrum.ViewXY.YAxes[0]);
            psLine.PointsVisible = false;
            psLine.AllowUserInteraction = false;
            psLine.Highlight = Highlight.None;
            psLine.LineStyle.Color = System.Windows.Media.Colors.Transparent;
            psLine.LineStyle.Width = 1;
            psLine.LineStyle.AntiAliasing = LineAntialias.None;
            FftSpectrum.ViewXY.PointLineSeries.Add(psLine);

            _cursor = new LineSeriesCursor(FftSpectrum.ViewXY, FftSpectrum.ViewXY.XAxes[0]);
            _cursor.ValueAtXAxis = 1;
            _cursor.LineStyle.Width = 1.0;
            _cursor.LineStyle.AntiAliasing = LineAntialias.None;
            _cursor.LineStyle.Color = Color.FromArgb(180, _lineColor.R, _lineColor.G, _lineColor.B);
            _cursor.FullHeight = false;
            _cursor.AllowDragging = false;
            // Snapping keeps the cursor on the bin-centre points of the series above.
            _cursor.SnapToPoints = true;
            _cursor.TrackPoint.Color1 = Color.FromArgb(255, 80, 80, 80);
            _cursor.TrackPoint.Color2 = Color.FromArgb(100, 255, 255, 255);
            _cursor.TrackPoint.Shape = Shape.Arrow;
            _cursor.TrackPoint.Height = 10;
            _cursor.TrackPoint.Width = 10;
            _cursor.Visible = false;
            _cursor.AllowUserInteraction = false;
            FftSpectrum.ViewXY.LineSeriesCursors.Add(_cursor);

            ChartHelper.FormatChart(FftSpectrum);

            FftSpectrum.EndUpdate();
            // The range handlers are attached only after setup, so clamping applies from here on.
            FftSpectrum.ViewXY.XAxes[0].RangeChanged += XAxis_RangeChanged;
            FftSpectrum.ViewXY.YAxes[0].RangeChanged += YAxis_RangeChanged;

            Progress = new Progress<int>(value =>
            {
                progressBar.IsIndeterminate = false;
                progressBar.Value = value;
            });
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// ExportExcel reads Project.Name for the default file name, so this must be set before
        /// exporting.
        /// </summary>
        internal FileInfo Project
        {
            get => project;
            set => project = value;
        }

        #endregion Properties

        #region Methods

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is ToneAnalysisWindowDataContext dataContext))
                return;

            // Shows the data context's warning text once the window has loaded.
            txtStatus.Text = dataContext.StatusBarWarning;
        }

        /// <summary>
        /// Sets only the axis maximum and _maximumX; ApplySpectrum later replaces _maximumX from
        /// the bin indices. Example: a sample rate of 48000 gives 24000 × 0.91666… = 22000 Hz.
        /// </summary>
        public void SetMaximumX(double sampleRate)
        {
            _maximumX = sampleRate / 2 * 0.91666666666666663;
            FftSpectrum.BeginUpdate();
            FftSpectrum.ViewXY.XAxes[0].Maximum = _maximumX;
            FftSpectrum.EndUpdate();
        }

        /// <summary>
        /// Keeps the visible X range inside [_minimumX, _maximumX] and keeps its width up to the
        /// full span. Example: with bounds 0..1000, a pan to -100..200 gives diff 300 and becomes
        /// 0..300; zooming out to -500..1500 gives diff min(1000, 2000) = 1000 and becomes 0..1000.
        /// Only one side is corrected per event.
        /// </summary>
        private void XAxis_RangeChanged(object sender, RangeChangedEventArgs e)
        {
            var diff = Math.Min(_maximumX - _minimumX, e.NewMax - e.NewMin);
            var xAxis = FftSpectrum.ViewXY.XAxes[0];

            // Detached while SetRange runs, so the correction does not re-enter this handler.
            xAxis.RangeChanged -= XAxis_RangeChanged;
            if (e.NewMin < _minimumX)
                xAxis.SetRange(_minimumX, _minimumX + diff);
            else if (e.NewMax > _maximumX)
                xAxis.SetRange(_maximumX - diff, _maximumX);
            xAxis.RangeChanged += XAxis_RangeChanged;
        }

        /// <summary>
        /// Same clamping as the X handler, for the Y range between _minimumY and _maximumY.
        /// </summary>
        private void YAxis_RangeChanged(object sender, RangeChangedEventArgs e)
        {
            var diff = Math.Min(_maximumY - _minimumY, e.NewMax - e.NewMin);
            var yAxisLeft = FftSpectrum.ViewXY.YAxes[0];

            yAxisLeft.RangeChanged -= YAxis_RangeChanged;
            if (e.NewMin < _minimumY)
                yAxisLeft.SetRange(_minimumY, _minimumY + diff);
            else if (e.NewMax > _maximumY)
                yAxisLeft.SetRange(_maximumY - diff, _maximumY);
            yAxisLeft.RangeChanged += YAxis_RangeChanged;
        }

        private void CalculateFourierTransform_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The command is enabled only when nothing in the sender's logical tree reports a
            // validation error.
            e.CanExecute = IsValid(sender as DependencyObject);
        }

        /// <summary>
        /// Recursive check: the object itself and every DependencyObject below it in the logical
        /// tree must be free of validation errors.
        /// </summary>
        private bool IsValid(DependencyObject obj)
        {
            return !System.Windows.Controls.Validation.GetHasError(obj)
                   && LogicalTreeHelper.GetChildren(obj).OfType<DependencyObject>().All(IsValid);
        }

        /// <summary>
        /// Async command handler that runs the FFT and then the tone search, each on a worker
        /// thread, sharing one token source. Cancellation is detected afterwards through
        /// IsCancellationRequested rather than by exception.
        /// </summary>
        private async void CalculateFourierTransform(object sender, ExecutedRoutedEventArgs e)
        {
            // Moves focus to the button before validity is checked again.
            btnCalculate.Focus();
            if (!IsValid(sender as DependencyObject))
                return;

            // The bar stays indeterminate until the first Progress report arrives.
            progressBar.IsIndeterminate = true;
            progressBar.Value = 0;
            // Forces a redraw before the long-running work starts.
            RefreshChart();
            txtStatus.Text = DataExplorer.Properties.Resources.Text_CalculatingEscToCancel;

            var dataContext = DataContext as ToneAnalysisWindowDataContext;
            if (dataContext == null)
                return;

            dataContext.Calculating = true;

            // This token source is used by both stages. CalculateTonesAsync reuses it and disposes
            // it at the end.
            _cancellationTokenSource = new CancellationTokenSource();
            await Task.Run(() => dataContext.CalculateFourierTransform(Progress, _cancellationTokenSource.Token), _cancellationTokenSource.Token);
            // A cancelled FFT marks the result invalid, so weighting and standard changes in
            // ObservableModel_OnPropertyChanged stop redrawing or recalculating stale data.
            if (_cancellationTokenSource.IsCancellationRequested)
            {
                dataContext.ResultIsInvalid = true;
                dataContext.Calculating = false;
                txtStatus.Text = DataExplorer.Properties.Resources.Text_OperationCancelled;
                _cancellationTokenSource.Dispose();
                _cancellationTokenSource = null;
                return;
            }

            // Tone detection runs only after a completed FFT. ApplyResult is called from inside
            // it, so the chart is redrawn before the maximum tone is selected.
            await CalculateTonesAsync(dataContext);
            SelectMaximumTone(dataContext);
        }

        /// <summary>
        /// Does nothing when no tones exist or none is flagged IsMax.
        /// </summary>
        private void SelectMaximumTone(ToneAnalysisWindowDataContext dataContext)
        {
            if (dataContext.Tones == null)
                return;

            if (dataContext.Tones.Any(x => x.IsMax))
                Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new Action(SelectMaximumToneRecords));
        }

        /// <summary>
        /// Also called on its own when the standard or seek criterion changes, so it creates a
        /// token source when none is left from the FFT step.
        /// </summary>
        private async Task CalculateTonesAsync(ToneAnalysisWindowDataContext dataContext)
        {
            txtStatus.Text = DataExplorer.Properties.Resources.Text_CalculatingEscToCancel;
            progressBar.IsIndeterminate = true;
            // Calculating is true only while the worker runs; CancelCalculation ignores Escape
            // otherwise.
            dataContext.Calculating = true;
            if (_cancellationTokenSource == null) _cancellationTokenSource = new CancellationTokenSource();
            await Task.Run(() => dataContext.CalculateTones(_cancellationTokenSource.Token), _cancellationTokenSource.Token);
            dataContext.Calculating = false;
            // On cancellation the chart keeps its previous drawing; only a completed run calls
            // ApplyResult.
            if (_cancellationTokenSource.IsCancellationRequested)
            {
                txtStatus.Text = DataExplorer.Properties.Resources.Text_OperationCancelled;
            }
            else
            {
                txtStatus.Text = dataContext.StatusBarWarning;
                ApplyResult();
            }

            // Disposed and nulled on both paths, which marks that no calculation is running.
            _cancellationTokenSource.Dispose();
            _cancellationTokenSource = null;
        }

        /// <summary>
        /// Draws each bin i as a flat step from i·dx − dx/2 to i·dx + dx/2, and sets the X bounds
        /// from the edge indices. Example: dxStep 2, indices 10..100 gives X bounds 19..201. A
        /// value of 45.27 in bin 3 becomes area points (5, 45.3) and (7, 45.3) and line point (6,
        /// 45.3).
        /// </summary>
        private void ApplySpectrum(LightningChart chart, string weighting, float[] spectrum, double dxStep, int minimumIndex, int maximumIndex)
        {
            _minimumXIndex = minimumIndex;
            _maximumXIndex = maximumIndex;
            var halfStep = dxStep / 2;
            _maximumX = _maximumXIndex * dxStep + halfStep;
            _minimumX = _minimumXIndex * dxStep - halfStep;

            chart.BeginUpdate();
            chart.Title.Text = string.Format("FFT({0})", weighting);
            chart.ViewXY.XAxes[0].ValueType = AxisValueType.Number;
            chart.ViewXY.XAxes[0].ScrollMode = XAxisScrollMode.None;
            // _minimumY and _maximumY must already be set by the caller, as ApplyResult does.
            chart.ViewXY.YAxes[0].Minimum = _minimumY;
            chart.ViewXY.YAxes[0].Maximum = _maximumY;
            chart.ViewXY.XAxes[0].Minimum = _minimumX;
            chart.ViewXY.XAxes[0].Maximum = _maximumX;

            var areaSeries = chart.ViewXY.AreaSeries[0];
            // The baseline sits at the axis minimum, so the fill reaches the bottom of the plot.
            areaSeries.BaseValue = chart.ViewXY.YAxes[0].Minimum;
            var areaPoints = new List<AreaSeriesPoint>();
            var linePoints = new List<SeriesPoint>();
            // Every bin is added, including those outside the index range, so point i of the line
            // series is bin i. CopyData and tone.Index lookups rely on this mapping.
            for (var i = 0; i < spectrum.Length; i++)
            {
                // Values are rounded to one decimal before plotting, so every later read of these
                // points also sees one-decimal values.
                var value = Math.Round((double)spectrum[i], 1);
                areaPoints.Add(new AreaSeriesPoint(i * dxStep - halfStep, value));
                areaPoints.Add(new AreaSeriesPoint(i * dxStep + halfStep, value));
                linePoints.Add(new SeriesPoint(i * dxStep, value));
            }

            areaSeries.Points = areaPoints.ToArray();
            areaSeries.CursorTrackEnabled = false;
            chart.ViewXY.PointLineSeries[0].Points = linePoints.ToArray();
            chart.EndUpdate();
        }

        /// <summary>
        /// Y bounds come from both the A and Z spectra, so switching weighting keeps the same Y
        /// scale. The first bin is left out of the minimum but not of the maximum.
        /// </summary>
        public void ApplyResult()
        {
            if (!(DataContext is ToneAnalysisWindowDataContext dataContext))
                return;

            _minimumY = MainView.GetYAxisMinimum(Math.Min(dataContext.ASpectrum.Skip(1).Min(), dataContext.ZSpectrum.Skip(1).Min()));
            _maximumY = MainView.GetYAxisMaximum(Math.Max(dataContext.ASpectrum.Max(), dataContext.ZSpectrum.Max()));
            ApplySpectrum(
                FftSpectrum,
                dataContext.FftPostWeighting.ToString(),
                dataContext.FftPostWeighting == FftPostWeighting.A ? dataContext.ASpectrum : dataContext.ZSpectrum,
                dataContext.dXStep,
                dataContext.MinimumXIndex,
                dataContext.MaximumXIndex);
            // Noise pause bands and the threshold line are updated in a single redraw.
            FftSpectrum.BeginUpdate();
            ShowHideNoisePauses(dataContext);
            ShowHideHearingThreshold(dataContext);
            FftSpectrum.EndUpdate();

            // The cursor and readout pointed into the previous drawing, so they are cleared.
            // Clearing ResultIsInvalid lets later property changes redraw.
            HideCursor();
            dataContext.ResultIsInvalid = false;
        }

        /// <summary>
        /// Bands are cleared on every call and rebuilt only for Bs4142. Each pause covers half a
        /// bin beyond its edge bins. Example: dXStep 2 with StartIndex 5 and EndIndex 8 gives a
        /// band from 9 to 17.
        /// </summary>
        public void ShowHideNoisePauses(ToneAnalysisWindowDataContext dataContext)
        {
            FftSpectrum.ViewXY.Bands.Clear();
            if (dataContext.ToneAnalysisStandard != ToneAnalysisStandard.Bs4142)
                return;

            var xDiff = dataContext.dXStep / 2;
            foreach (NoisePause noisePause in dataContext.NoisePauses)
            {
                var band = new Band(FftSpectrum.ViewXY, FftSpectrum.ViewXY.XAxes[0], null);
                band.Behind = true;
                band.AllowResizeByUser = false;
                band.AllowMoveByUser = false;
                band.Highlight = Highlight.None;
                band.AllowUserInteraction = false;
                band.Binding = AxisBinding.XAxis;
                band.Title.Text = string.Empty;
                // Pale fill at alpha 100 with a yellow border, drawn behind the series.
                var color = Color.FromRgb(255, 255, 204);
                band.Fill.Color = Color.FromArgb(100, color.R, color.G, color.B);
                color = Colors.Yellow;
                band.Fill.GradientFill = GradientFill.Solid;
                band.BorderColor = color;
                band.ValueBegin = noisePause.StartIndex * dataContext.dXStep - xDiff;
                band.ValueEnd = noisePause.EndIndex * dataContext.dXStep + xDiff;
                FftSpectrum.ViewXY.Bands.Add(band);
            }
        }

        /// <summary>
        /// First removes any earlier threshold series at index 1; index 0 is the hidden bin series.
        /// Then, if enabled, rebuilds the threshold from Const.ISO389_ThirdOctaveBands.
        /// </summary>
        private void ShowHideHearingThreshold(ToneAnalysisWindowDataContext dataContext)
        {
            if (FftSpectrum.ViewXY.PointLineSeries.Count > 1)
                FftSpectrum.ViewXY.PointLineSeries.RemoveAt(1);

            if (!dataContext.MainViewDataContext.ShowHearingThreshold)
                return;

            var thresholdLine = new PointLineSeries(FftSpectrum.ViewXY, FftSpectrum.ViewXY.XAxes[0], FftSpectrum.ViewXY.YAxes[0]);
            thresholdLine.LineStyle.Width = 1;
            thresholdLine.LineStyle.AntiAliasing = LineAntialias.None;
            thresholdLine.LineStyle.Color = Colors.Black;
            thresholdLine.AllowUserInteraction = false;
            thresholdLine.CursorTrackEnabled = false;
            FftSpectrum.ViewXY.PointLineSeries.Add(thresholdLine);

            // Each entry is one level with its frequencies. These are appended as points at that
            // constant Y, so every entry is a horizontal run within one series.
            foreach (Tuple<double, double[]> threshold in Const.ISO389_ThirdOctaveBands)
            {
                var level = threshold.Item1;
                var frequencies = threshold.Item2;
                var points = new SeriesPoint[frequencies.Length];
                for (var i = 0; i < frequencies.Length; i++)
                {
                    points[i].X = frequencies[i];
                    points[i].Y = level;
                }

                FftSpectrum.ViewXY.PointLineSeries[1].AddPoints(points, true);
            }
        }

        private void ResetZoom()
        {
            // Setting exactly the stored bounds leaves the range handlers nothing to correct.
            FftSpectrum.ViewXY.XAxes[0].SetRange(_minimumX, _maximumX);
            FftSpectrum.ViewXY.YAxes[0].SetRange(_minimumY, _maximumY);
        }

        private void RefreshChart()
        {
            // FftSpectrum is null after the window has closed.
            if (FftSpectrum == null)
                return;

            // An empty update pair is enough to trigger a redraw.
            FftSpectrum.BeginUpdate();
            FftSpectrum.EndUpdate();
        }

        /// <summary>
        /// Only signals cancellation, and only while Calculating is true. The running stage sees
        /// the token and its awaiting code writes the cancelled status.
        /// </summary>
        private void CancelCalculation()
        {
            if (!(DataContext is ToneAnalysisWindowDataContext dataContext))
                return;

            if (!dataContext.Calculating)
                return;

            txtStatus.Text = DataExplorer.Properties.Resources.Text_CancellingDotDotDot;
            _cancellationTokenSource?.Cancel();
        }

        private void CopyChart_Click(object sender, RoutedEventArgs e)
        {
            ChartHelper.CopyChartToClipboard(FftSpectrum);
        }

        /// <summary>
        /// Copies the displayed bin range as tab-separated frequency and level rows, with a header
        /// naming the weighting. Levels are written with two decimals, but they were rounded to one
        /// decimal when plotted.
        /// </summary>
        private void CopyData_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is ToneAnalysisWindowDataContext dataContext))
                return;

            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(string.Format(DataExplorer.Properties.Resources.Text_Frequency + " [Hz]\t{0} [dB]", "FFT(" + dataContext.FftPostWeighting.ToString() + ")"));
            var points = FftSpectrum.ViewXY.PointLineSeries[0].Points;
            for (var i = _minimumXIndex; i <= _maximumXIndex; i++)
            {
                stringBuilder.AppendFormat("{0:0.0}\t{1:0.00}", points[i].X, points[i].Y);
                stringBuilder.AppendLine();
            }

            var dataObject = new DataObject();
            dataObject.SetData(DataFormats.Text, stringBuilder.ToString());
            try
            {
                // The clipboard can fail, for example when another process holds it, so errors are
                // shown in a dialog.
                System.Windows.Clipboard.Clear();
                // Passing true asks for the data to stay on the clipboard after the application
                // exits.
                System.Windows.Clipboard.SetDataObject(dataObject, true);
            }
            catch (Exception exception)
            {
                TaskDialog.ShowError(exception.Message, null, this);
            }
        }

        /// <summary>
        /// Saves the show-threshold setting only when the main view data context is writable, then
        /// redraws everything through ApplyResult.
        /// </summary>
        private void HearingThreshold_Click(object sender, RoutedEventArgs e)
        {
            var mainViewDataContext = ((ToneAnalysisWindowDataContext)DataContext)?.MainViewDataContext;
            if (mainViewDataContext == null)
                return;

            if (mainViewDataContext.IsWritable)
                mainViewDataContext.SaveShowHearingThreshold();

            ApplyResult();
        }

        /// <summary>
        /// When a tone row becomes active, shows its level from the currently weighted spectrum at
        /// tone.Index, moves the cursor to its frequency and draws its marker lines. It also
        /// scrolls the view if the tone is off screen.
        /// </summary>
        private void _grdMain_SelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
        {
            if (!(_grdMain.ActiveRecord is DataRecord record))
                return;
            if (!(record.DataItem is Tone tone))
                return;

            if (!(DataContext is ToneAnalysisWindowDataContext dataContext))
                return;

            dataContext.SelectedItem = tone;
            dataContext.RtaFrequency = tone.Frequency;
            dataContext.RtaValue = dataContext.FftPostWeighting == FftPostWeighting.A
                                       ? dataContext.ASpectrum[tone.Index]
                                       : dataContext.ZSpectrum[tone.Index];

            FftSpectrum.BeginUpdate();
            _cursor.Visible = true;
            _cursor.ValueAtXAxis = tone.Frequency;

            ShowToneLines(tone, dataContext);

            // Recentres the view on the tone at the same zoom width, clamped to the bounds.
            // Example: view 100..300, bounds 0..1000 and a tone at 950 give start 850; 850 + 200
            // exceeds 1000, so the range becomes 800..1000.
            if ((tone.Frequency < FftSpectrum.ViewXY.XAxes[0].Minimum) || (tone.Frequency > FftSpectrum.ViewXY.XAxes[0].Maximum))
            {
                var diff = FftSpectrum.ViewXY.XAxes[0].Maximum - FftSpectrum.ViewXY.XAxes[0].Minimum;
                var start = tone.Frequency - (diff / 2.0);
                if (start < _minimumX)
                    start = _minimumX;
                if ((start + diff) > _maximumX)
                    start = _maximumX - diff;
                FftSpectrum.ViewXY.XAxes[0].SetRange(start, start + diff);
            }

            FftSpectrum.EndUpdate();
        }

        /// <summary>
        /// Clears earlier marker lines, then draws a level line from CbStart to CbEnd: Lpt for
        /// Tone1996 tones, LT for the others.
        /// </summary>
        private void ShowToneLines(Tone tone, ToneAnalysisWindowDataContext dataContext)
        {
            FftSpectrum.ViewXY.LineCollections.Clear();
            if (tone is Tone1996 tone1996)
            {
                var lpt = tone1996.Lpt;
                AddLine(tone.CbStart, lpt, tone.CbEnd, lpt, (Color)FindResource("ResultBackgroundColor"));

                // A Tone1996 with an Identifier gets only the level line above.
                if (!string.IsNullOrEmpty(tone1996.Identifier))
                    return;

                // One black line from (XStart, YStart) to (XEnd, YEnd). Then an open red box
                // around the tone: two verticals half a bin outside ToneStart and ToneEnd running
                // down to _minimumY, and a top edge at the tone value.
                AddLine(tone1996.XStart, tone1996.YStart, tone1996.XEnd, tone1996.YEnd, System.Windows.Media.Colors.Black);
                var xDiff = dataContext.dXStep / 2;
                AddLine(tone1996.ToneStart - xDiff, tone1996.Value, tone1996.ToneStart - xDiff, _minimumY, _lineColor);
                AddLine(tone1996.ToneEnd + xDiff, tone1996.Value, tone1996.ToneEnd + xDiff, _minimumY, _lineColor);
                AddLine(tone1996.ToneStart - xDiff, tone1996.Value, tone1996.ToneEnd + xDiff, tone1996.Value, _lineColor);
            }
            else
                AddLine(tone.CbStart, tone.LT, tone.CbEnd, tone.LT, (Color)FindResource("ResultBackgroundColor"));
        }

        /// <summary>
        /// Each segment becomes its own LineCollection, so clearing LineCollections removes all
        /// tone markers together.
        /// </summary>
        private void AddLine(double startX, double startY, double endX, double endY, Color color)
        {
            var line = new LineCollection(FftSpectrum.ViewXY, FftSpectrum.ViewXY.XAxes[0], FftSpectrum.ViewXY.YAxes[0]);
            line.LineStyle.Color = color;
            line.LineStyle.Width = 1;
            line.LineStyle.AntiAliasing = LineAntialias.None;
            line.Lines = new[] { new SegmentLine(startX, startY, endX, endY) };
            FftSpectrum.ViewXY.LineCollections.Add(line);
        }

        /// <summary>
        /// Puts every grid record on the clipboard as a tab-separated row ending in CRLF, without a
        /// header row. Only visible fields are included, and list-valued cells are skipped.
        /// </summary>
        private void CopyAsExcel(object sender, RoutedEventArgs e)
        {
            string[] numberFields = {
                                        "Frequency",
                                        "CbStart",
                                        "CbEnd",
                                        "Kt"
                                    };

            var stringBuilder = new StringBuilder();
            // The first cell of a row is written without a leading tab; the flag resets after each
            // row.
            var noTabsTillNow = true;
            foreach (Record record in _grdMain.Records)
            {
                foreach (var cell in ((DataRecord)record).Cells.Where(x => ((FieldItem)x.Field).Visibility == Visibility.Visible && !(x.Value is System.Collections.IList)))
                {
                    string s;
                    // Null and NaN cells become empty. Floats get one decimal. Doubles get one
                    // decimal for the numberFields names and two otherwise. DateTime uses FFF,
                    // which drops trailing zero fractions.
                    if (cell.Value == null)
                        s = string.Empty;
                    else if (cell.Value is MarkerTypeTotalRow)
                        s = ((MarkerTypeTotalRow)cell.Value).Description;
                    else if (cell.Value is DateTime)
                        s = ((DateTime)cell.Value).ToString("yyyy-MM-dd HH:mm:ss.FFF");
                    else if (cell.Value is TimeSpan)
                        s = ((TimeSpan)cell.Value).ToString("g");
                    else if (cell.Value is float)
                        s = float.IsNaN((float)cell.Value) ? string.Empty : ((float)cell.Value).ToString("0.0");
                    else if (cell.Value is double)
                        s = double.IsNaN((double)cell.Value) ? string.Empty : ((double)cell.Value).ToString(numberFields.Contains(((FieldItem)cell.Field).Name) ? "0.0" : "0.00");
                    else
                        s = cell.Value.ToString();
                    if (noTabsTillNow)
                    {
                        stringBuilder.Append(s);
                        noTabsTillNow = false;
                    }
                    else
                        stringBuilder.Append("\t" + s);
                }
                noTabsTillNow = true;
                stringBuilder.Append("\r\n");
            }
            try
            {
                System.Windows.Clipboard.Clear();
                System.Windows.Clipboard.SetText(stringBuilder.ToString());
            }
            catch (Exception exception)
            {
                TaskDialog.ShowError(exception.Message, null, this);
            }
        }

        /// <summary>
        /// The default file name is the project file name without extension, then a space and the
        /// window title. The file opens only if it saved without error.
        /// </summary>
        private void ExportExcel(object sender, RoutedEventArgs e)
        {
            // Falls back to My Documents when the remembered folder is gone.
            if (!Directory.Exists(_lastExportFolder))
                _lastExportFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            string fileName;
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.InitialDirectory = _lastExportFolder;
            saveFileDialog.Filter = string.Format("*{0}|*{0}", ".xlsx");
            saveFileDialog.FilterIndex = 1;
            fileName = Path.GetFileNameWithoutExtension(Project.Name) + " " + Title;
            saveFileDialog.FileName = fileName;
            saveFileDialog.OverwritePrompt = true;
            var dialogResult = saveFileDialog.ShowDialog();
            if (dialogResult == true)
            {
                try
                {
                    ExportGridToExcel(_grdMain, Path.GetFileNameWithoutExtension(saveFileDialog.FileName), saveFileDialog.FileName, WorkbookFormat.Excel2007);

                    _lastExportFolder = new FileInfo(saveFileDialog.FileName).DirectoryName;
                    DataExplorer.Properties.Settings.Default.LastStatsExportFolder = _lastExportFolder;
                    DataExplorer.Properties.Settings.Default.Save();
                }
                catch (Exception exception)
                {
                    TaskDialog.ShowError(exception.Message, null, this);
                    return;
                }

                // Opens the saved file with its shell association. A failure there is only a
                // warning, because the file has already been written.
                var process = new Process();
                process.StartInfo.UseShellExecute = true;
                process.StartInfo.FileName = saveFileDialog.FileName;
                try
                {
                    process.Start();
                }
                catch (Exception exception)
                {
                    TaskDialog.ShowWarning(exception.Message, null, this);
                }
            }
        }

        /// <summary>
        /// Builds one worksheet holding an optional settings block, a header row of visible field
        /// labels and one row per record. index is the current row and column the current cell.
        /// </summary>
        private void ExportGridToExcel(XamDataGrid grid, string sheetName, string fileName, WorkbookFormat fileFormat)
        {
            var workbook = new Workbook(fileFormat);

            // Sheet names are cut to 31 characters, the longest name Excel accepts.
            if (sheetName.Length > 31)
                sheetName = sheetName.Substring(0, 31);

            var worksheet = workbook.Worksheets.Add(sheetName);
            worksheet.Columns[0].Width = 4000;
            worksheet.Columns[1].Width = 5000;

            var recordCollectionBase = grid.Records;

            // Returns without writing a file when the data context is not a
            // ToneAnalysisWindowDataContext.
            if (!(DataContext is ToneAnalysisWindowDataContext dataContext))
                return;

            // Same layout choice as EnumConverter_OnAssigningFieldLayoutToItem: index 1 for
            // Bs4142, index 0 otherwise.
            var fieldLayout = dataContext.ToneAnalysisStandard == ToneAnalysisStandard.Bs4142
                                  ? grid.FieldLayouts[1]
                                  : grid.FieldLayouts[0];

            var index = 0;
            var column = 0;
            // The settings block writes label/value pairs in the first two columns. It also
            // returns without saving when MainViewDataContext is null.
            if (DataExplorer.Properties.Settings.Default.ExportConfiguration)
            {
                worksheet.Rows[index].Cells[column].Value = DataExplorer.Properties.Resources.Label_ProjectName;
                // The project name written here is the sheet name, which may have been shortened
                // to 31 characters.
                worksheet.Rows[index].Cells[column + 1].Value = sheetName;
                index++;
                var mainViewDataContext = dataContext.MainViewDataContext;
                if (mainViewDataContext == null)
                    return;
                foreach (var item in mainViewDataContext.GetHeaderInfo())
                {
                    worksheet.Rows[index].Cells[column].Value = item.Item1;
                    worksheet.Rows[index].Cells[column + 1].Value = item.Item2;
                    index++;
                }
                // Leaves an empty row between the header info and the date rows.
                index++;

                worksheet.Rows[index].Cells[column].Value = DataExplorer.Properties.Resources.Label_Start.Replace("_", string.Empty);
                worksheet.Rows[index].Cells[column + 1].Value = string.Format("{0:yyyy-MM-dd HH:mm:ss.FFF}", dataContext.StartDate);
                index++;

                worksheet.Rows[index].Cells[column].Value = DataExplorer.Properties.Resources.Label_End.Replace("_", string.Empty);
                worksheet.Rows[index].Cells[column + 1].Value = string.Format("{0:yyyy-MM-dd HH:mm:ss.FFF}", dataContext.EndDate);
                index++;

                var converter = new EnumConverter();
                worksheet.Rows[index].Cells[column].Value = DataExplorer.Properties.Resources.Text_ToneStandard + ":";
                worksheet.Rows[index].Cells[column + 1].Value = converter.Convert(dataContext.ToneAnalysisStandard, null, null, System.Globalization.CultureInfo.CurrentCulture);
                index++;

                worksheet.Rows[index].Cells[column].Value = DataExplorer.Properties.Resources.Label_LineDistance;
                worksheet.Rows[index].Cells[column + 1].Value = string.Format("{0:0.00} Hz", dataContext.TonesDxStep);
                index++;

                worksheet.Rows[index].Cells[column].Value = DataExplorer.Properties.Resources.Label_FrequencyStart;
                worksheet.Rows[index].Cells[column + 1].Value = string.Format("{0:0.0} Hz", dataContext.TonesStartFrequency);
                index++;

                worksheet.Rows[index].Cells[column].Value = DataExplorer.Properties.Resources.Label_FrequencyEnd;
                worksheet.Rows[index].Cells[column + 1].Value = string.Format("{0:0.0} Hz", dataContext.TonesEndFrequency);
                index++;

                // The seek criterion row appears only for Bs4142.
                if (dataContext.ToneAnalysisStandard == ToneAnalysisStandard.Bs4142)
                {
                    worksheet.Rows[index].Cells[column].Value = DataExplorer.Properties.Resources.Label_ToneSeekCritetion.Replace("_", string.Empty).Replace(" [dB]", string.Empty);
                    worksheet.Rows[index].Cells[column + 1].Value = string.Format("{0:0.0} dB", dataContext.ToneSeekCriterion);
                    index++;
                }
                // Leaves an empty row before the column headers.
                index++;
            }

            // Name and Identifier headers keep the default alignment; all other headers are
            // right-aligned and wrapped. Every header cell gets a border.
            foreach (var field in fieldLayout.Fields.Where(field => ((FieldItem)field).Visibility == Visibility.Visible))
            {
                var header = ((FieldItem)field).Label.ToString();
                var fieldName = ((FieldItem)field).Name;
                switch (fieldName)
                {
                    case "Name":
                    case "Identifier":
                        worksheet.Rows[index].Cells[column].Value = header;
                        worksheet.Rows[index].Cells[column].CellFormat.VerticalAlignment = VerticalCellAlignment.Center;
                        SetBorderStyle(worksheet.Rows[index].Cells[column].CellFormat);
                        column++;
                        break;

                    default:
                        worksheet.Rows[index].Cells[column].Value = header;
                        worksheet.Rows[index].Cells[column].CellFormat.Alignment = HorizontalCellAlignment.Right;
                        worksheet.Rows[index].Cells[column].CellFormat.WrapText = ExcelDefaultableBoolean.True;
                        worksheet.Rows[index].Cells[column].CellFormat.VerticalAlignment = VerticalCellAlignment.Center;
                        SetBorderStyle(worksheet.Rows[index].Cells[column].CellFormat);
                        column++;
                        break;
                }
            }

            // index is incremented at the start of each record, so data begins on the row just
            // below the headers.
            var records = recordCollectionBase.OfType<DataRecord>().ToList();
            foreach (var dataRecord in records)
            {
                index++;
                column = 0;
                foreach (var field in fieldLayout.Fields.Where(field => ((FieldItem)field).Visibility == Visibility.Visible))
                {
                    // Every cell of a tone flagged IsMax is made bold.
                    if (dataRecord.DataItem is Tone tone)
                        if (tone.IsMax)
                            worksheet.Rows[index].Cells[column].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;

                    var fieldName = ((FieldItem)field).Name;
                    switch (fieldName)
                    {
                        // text
                        case "Name":
                        case "Identifier":
                            if (dataRecord.Cells[((FieldItem)field).Name].Value != null)
                                worksheet.Rows[index].Cells[column].Value = dataRecord.Cells[((FieldItem)field).Name].Value;
                            column++;
                            break;

                        case "Frequency":
                        case "CbStart":
                        case "CbEnd":
                        case "Kt":
                            // Fields outside the two text cases must hold boxed doubles. NaN
                            // becomes an empty cell, and other values are rounded to one decimal
                            // in this group and to two in the default group.
                            worksheet.Rows[index].Cells[column].Value = double.IsNaN((double)dataRecord.Cells[((FieldItem)field).Name].Value) ? (double?)null : Math.Round((double)dataRecord.Cells[((FieldItem)field).Name].Value, 1);
                            worksheet.Rows[index].Cells[column].CellFormat.FormatString = "0.0";
                            worksheet.Rows[index].Cells[column].CellFormat.Alignment = HorizontalCellAlignment.Right;
                            column++;
                            break;

                        default:
                            worksheet.Rows[index].Cells[column].Value = double.IsNaN((double)dataRecord.Cells[((FieldItem)field).Name].Value) ? (double?)null : Math.Round((double)dataRecord.Cells[((FieldItem)field).Name].Value, 2);
                            worksheet.Rows[index].Cells[column].CellFormat.FormatString = "0.00";
                            worksheet.Rows[index].Cells[column].CellFormat.Alignment = HorizontalCellAlignment.Right;
                            column++;
                            break;
                    }
                }
            }

            // Overwrites the chosen path; the dialog has already confirmed any overwrite.
            workbook.Save(fileName);
        }

        /// <summary>
        /// Gives all four sides a black border in the default line style, copied from the bottom
        /// border settings.
        /// </summary>
        private static void SetBorderStyle(IWorksheetCellFormat wsFormat)
        {
            wsFormat.BottomBorderColorInfo = System.Drawing.Color.Black;
            wsFormat.TopBorderColorInfo = wsFormat.BottomBorderColorInfo;
            wsFormat.LeftBorderColorInfo = wsFormat.BottomBorderColorInfo;
            wsFormat.RightBorderColorInfo = wsFormat.BottomBorderColorInfo;
            wsFormat.BottomBorderStyle = CellBorderLineStyle.Default;
            wsFormat.TopBorderStyle = wsFormat.BottomBorderStyle;
            wsFormat.LeftBorderStyle = wsFormat.BottomBorderStyle;
            wsFormat.RightBorderStyle = wsFormat.BottomBorderStyle;
        }

        private void Help_Execute(object sender, ExecutedRoutedEventArgs e)
        {
            // Opens help through MainWindow.ShowHelp with a fixed topic number.
            MainWindow.ShowHelp(9300);
        }

        private void HandleMouseOver(object sender, RoutedEventArgs e)
        {
            // Paired with HandleMouseLeave; the flag stops FftSpectrum_MouseMove from moving the
            // cursor.
            _isContextMenuOpen = true;
        }

        private void HandleMouseLeave(object sender, RoutedEventArgs e)
        {
            _isContextMenuOpen = false;
        }

        /// <summary>
        /// Converts the mouse X pixel to an axis value and snaps the cursor and readout to the
        /// nearest bin. Outside the visible range it hides the cursor, unless a grid selection is
        /// holding it.
        /// </summary>
        private void FftSpectrum_MouseMove(object sender, MouseEventArgs e)
        {
            var dataContext = DataContext as ToneAnalysisWindowDataContext;
            if (dataContext == null)
                return;
            if (_isContextMenuOpen)
                return;

            var mouseLocation = e.GetPosition(FftSpectrum);
            var x = 0.0;
            var xAxis = FftSpectrum.ViewXY.XAxes[0];
            xAxis.CoordToValue((int)mouseLocation.X, out x, false, true);
            if ((x < xAxis.Minimum) || (x > xAxis.Maximum))
            {
                if (!_grdMain.SelectedItems.Any())
                    HideCursor();
                return;
            }

            // Linear search over all points on every mouse move. The point series is empty until
            // a result has been applied, and then there is nothing to track.
            var seriesPoints = FftSpectrum.ViewXY.PointLineSeries[0].Points;
            if (seriesPoints.Length == 0)
                return;
            // Keeps the nearer point; on a tie the later point wins. Example: x = 5 with points at
            // 4 and 6 gives distance 1 in both cases, so 6 is kept.
            var minDistanceSeriesPoint = seriesPoints.Aggregate((minItem, nextItem) => Math.Abs(minItem.X - x) < Math.Abs(nextItem.X - x) ? minItem : nextItem);
            dataContext.RtaFrequency = minDistanceSeriesPoint.X;
            dataContext.RtaValue = minDistanceSeriesPoint.Y;

            FftSpectrum.BeginUpdate();
            // Removes any tone marker lines, because the cursor no longer belongs to a selected
            // tone.
            FftSpectrum.ViewXY.LineCollections.Clear();
            _cursor.Visible = true;
            _cursor.ValueAtXAxis = minDistanceSeriesPoint.X;
            FftSpectrum.EndUpdate();

            // Clears the grid selection so it does not contradict the mouse cursor. With no active
            // record, the selection handler returns at its first check.
            _grdMain.ActiveRecord = null;
            _grdMain.ExecuteCommand(DataPresenterCommands.ClearAllSelected);
        }

        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            ResetZoom();
        }

        /// <summary>
        /// Keeps the cursor when the pointer leaves onto an open context menu or when a grid
        /// selection is showing it.
        /// </summary>
        private void FftSpectrum_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var lightningChart = sender as LightningChart;
            if (lightningChart == null)
                return;
            var contextMenu = lightningChart.ContextMenu;
            if (contextMenu == null)
                return;

            if (contextMenu.IsOpen)
                return;

            if (_grdMain.SelectedItems.Any())
                return;

            HideCursor();
        }

        /// <summary>
        /// Clears the readout even after the chart has been disposed; the chart part is skipped
        /// once FftSpectrum is null.
        /// </summary>
        public void HideCursor()
        {
            var dataContext = DataContext as ToneAnalysisWindowDataContext;
            if (dataContext == null)
                return;

            dataContext.RtaFrequency = null;
            dataContext.RtaValue = null;

            if (FftSpectrum == null)
                return;

            FftSpectrum.BeginUpdate();

            _cursor.Visible = false;
            FftSpectrum.ViewXY.LineCollections.Clear();
            FftSpectrum.EndUpdate();
        }

        private void FftSpectrum_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ResetZoom();
        }

        /// <summary>
        /// Focus and UpdateLayout let the grid build its records before they are searched. Every
        /// IsMax tone is selected, and the last one found becomes the active record.
        /// </summary>
        private void SelectMaximumToneRecords()
        {
            _grdMain.Focus();
            _grdMain.UpdateLayout();
            _grdMain.SelectedItems.Records.Clear();
            foreach (DataRecord record in _grdMain.Records)
            {
                if (record.DataItem is Tone tone && tone.IsMax)
                {
                    _grdMain.ActiveRecord = record;
                    _grdMain.SelectedItems.Records.Add(record);
                }
            }
        }

        #region Event Handling

        /// <summary>
        /// Disposes the two series, then the chart, and nulls the field so RefreshChart and
        /// HideCursor skip chart work afterwards.
        /// </summary>
        private void ToneAnalysisWindow_Closed(object sender, EventArgs e)
        {
            if (FftSpectrum != null)
            {
                FftSpectrum.ViewXY.PointLineSeries[0].Dispose();
                FftSpectrum.ViewXY.AreaSeries[0].Dispose();
                FftSpectrum.Dispose();
                FftSpectrum = null;
            }

            GC.SuppressFinalize(this);
        }

        private void ToneAnalysisWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Escape cancels a running calculation and is marked handled so it goes no further.
            if (e.Key == Key.Escape)
            {
                CancelCalculation();
                e.Handled = true;
            }
        }

        private void ToneAnalysisWindow_Closing(object sender, CancelEventArgs e)
        {
            // Closing only requests cancellation; it does not wait for the worker to finish.
            CancelCalculation();
        }

        /// <summary>
        /// A weighting change redraws the current result. A standard or seek criterion change
        /// reruns only the tone search on the existing FFT. Both are skipped while the result is
        /// invalid.
        /// </summary>
        private async void ObservableModel_OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!(sender is ToneAnalysisWindowDataContext dataContext))
                return;

            if (e.PropertyName == "FftPostWeighting")
            {
                if (dataContext.ResultIsInvalid)
                    return;
                ApplyResult();
            }

            // A FftPostWeighting change also reaches this check and returns here, because its name
            // matches neither.
            if (e.PropertyName != "ToneAnalysisStandard" && e.PropertyName != "ToneSeekCriterion")
                return;

            if (dataContext.ResultIsInvalid)
                return;

            await CalculateTonesAsync(dataContext);
        }

        /// <summary>
        /// Picks layout 1 for Bs4142 and layout 0 otherwise; ExportGridToExcel must choose the same
        /// layout for the export to line up.
        /// </summary>
        private void EnumConverter_OnAssigningFieldLayoutToItem(object sender,
                                                                AssigningFieldLayoutToItemEventArgs e)
        {
            if (!(DataContext is ToneAnalysisWindowDataContext dataContext))
                return;

            e.FieldLayout =
                dataContext.ToneAnalysisStandard == ToneAnalysisStandard.Bs4142
                    ? _grdMain.FieldLayouts[1]
                    : _grdMain.FieldLayouts[0];
        }

        #endregion Event Handling

        #endregion Methods
    }
}
