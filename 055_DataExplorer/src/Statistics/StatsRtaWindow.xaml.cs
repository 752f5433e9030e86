/*
 * Shows RTA percentile statistics as a grid of statistic lines, with one column per selected
 * frequency band, and draws the active line as a bar chart. The Calculate button runs the data
 * context's CalculateRtaPercentiles on a worker task and reports progress through Progress. Escape
 * or closing the window cancels the run through the shared CancellationTokenSource. On success,
 * ApplyResult rebuilds the frequency columns and SelectFirstRtaRecordInGrid activates the first
 * record. Selecting a record stores it as SelectedItem, and LoadChart draws one bar per frequency;
 * hovering a bar highlights it and publishes its frequency and value. The grid can be copied
 * tab-delimited or exported to an .xlsx workbook, and the check boxes and combo boxes rebuild or
 * reapply the statistics.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using DataExplorer.DAL;
using Infragistics.Documents.Excel;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using System.IO;
using System.Windows;
using System.Windows.Input;
using LightningChartLib.WPF.Charting;
using LightningChartLib.WPF.Charting.Axes;
using LightningChartLib.WPF.Charting.Views.ViewXY;
using System.Diagnostics;
using System.Windows.Media;
using Microsoft.Win32;
using LightningChartLib.WPF.Charting.SeriesXY;
using System.Windows.Documents;
using System.Threading.Tasks;

namespace DataExplorer.Statistics
{
    /// <summary>
    /// Interaction logic for StatsRtaWindow.xaml
    /// </summary>
    public partial class StatsRtaWindow : Window
    {
        /// <summary>
        /// Number of grid fields defined before any frequency columns are added. It is read once in
        /// the constructor so that ApplyResult can strip the dynamic columns back to this count
        /// before adding new ones.
        /// </summary>
        private readonly int _oldFieldsCount;
        private FileInfo _project;
        internal FileInfo Project
        {
            get { return _project; }
            set { _project = value; }
        }

        /// <summary>
        /// Created in the constructor on the UI thread, so values reported from the worker task are
        /// posted back to that thread and handled by UpdateProgress.
        /// </summary>
        public IProgress<int> Progress;
        /// <summary>
        /// A new instance is created for each calculation run, cancelled by CancelCalculation, then
        /// disposed and set to null when the run ends. It is null between runs, which is why
        /// cancellation uses a null-conditional call.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// Folder last used for Excel export. It is seeded from user settings, replaced by My
        /// Documents when it no longer exists, and written back to settings only after a successful
        /// export.
        /// </summary>
        private string _exportFolder;
        /// <summary>
        /// Help parameter passed to MainWindow.ShowHelp. Window_ReplayGainClicked sets it, and
        /// HitTestCallback may overwrite it during the hit test.
        /// </summary>
        private object previewKeyDownParameter;

        /// <summary>
        /// Init
        /// </summary>
        public StatsRtaWindow()
        {
            // The export folder is read from settings before the XAML is loaded; it is not
            // validated until an export is started.
            _exportFolder = Properties.Settings.Default.LastStatsExportFolder;

            InitializeComponent();

            // On primary screens narrower than 800 pixels, the window width is forced to 640.
            if (SystemParameters.PrimaryScreenWidth < 800)
            {
                Width = 640;
            }

            #region Main Chart
            // BeginUpdate and EndUpdate batch all the following chart settings into a single
            // refresh.
            RtaStatsSpectrum.BeginUpdate();

            AxisX xAxis = RtaStatsSpectrum.ViewXY.XAxes[0];
            // The X axis is fixed: it does not scroll, the user cannot drag or zoom it, and it
            // shows custom ticks instead of auto-formatted labels.
            xAxis.ScrollMode = XAxisScrollMode.None;
            xAxis.AutoFormatLabels = false;
            xAxis.CustomTicksEnabled = true;
            xAxis.AllowUserInteraction = false;
            UserInterfaceProvider.SetAxisTitle(xAxis.Title, "Hz", 25);

            AxisY yAxisTop = RtaStatsSpectrum.ViewXY.YAxes[0];
            // Automatic division spacing and label formatting are turned off, and user interaction
            // is blocked, so the Y axis keeps the range set in code.
            yAxisTop.AutoDivSpacing = false;
            yAxisTop.AutoFormatLabels = false;
            yAxisTop.AllowUserInteraction = false;
            UserInterfaceProvider.SetAxisTitle(yAxisTop.Title, "dB", 35);

            RtaStatsSpectrum.Title.Font = UserInterfaceProvider.GetSmallTitleSize();
            RtaStatsSpectrum.Title.Text = string.Empty;
            RtaStatsSpectrum.Title.Color = System.Windows.Media.Colors.Black;
            RtaStatsSpectrum.Title.Shadow.Style = TextShadowStyle.Off;
            RtaStatsSpectrum.Title.AllowUserInteraction = false;

            RtaStatsSpectrum.ViewXY.LegendBoxes[0].Visible = false;
            RtaStatsSpectrum.ViewXY.Margins = new Thickness(60, 25, 40, 45);
            // Modifier-key zooming, mouse-button actions and wheel zooming are all disabled, so
            // the user cannot change the view.
            RtaStatsSpectrum.ViewXY.ZoomPanOptions.AltEnabled = false;
            RtaStatsSpectrum.ViewXY.ZoomPanOptions.CtrlEnabled = false;
            RtaStatsSpectrum.ViewXY.ZoomPanOptions.ShiftEnabled = false;
            RtaStatsSpectrum.ViewXY.ZoomPanOptions.DevicePrimaryButtonAction = UserInteractiveDeviceButtonAction.None;
            RtaStatsSpectrum.ViewXY.ZoomPanOptions.RightToLeftZoomAction = RightToLeftZoomActionXY.ZoomOut;
            RtaStatsSpectrum.ViewXY.ZoomPanOptions.DeviceSecondaryButtonAction = UserInteractiveDeviceButtonAction.None;
            RtaStatsSpectrum.ViewXY.ZoomPanOptions.WheelZooming = WheelZooming.Off;

            RtaStatsSpectrum.ViewXY.ZoomPanOptions.RightToLeftZoomAction = RightToLeftZoomActionXY.PopFromZoomStack;
            RtaStatsSpectrum.ViewXY.ZoomPanOptions.DeviceSecondaryButtonAction = UserInteractiveDeviceButtonAction.None;
            RtaStatsSpectrum.ViewXY.ZoomPanOptions.DeviceTertiaryButtonAction = UserInteractiveDeviceButtonAction.None;

            //plotting bar series
            RtaStatsSpectrum.ViewXY.BarViewOptions.Grouping = BarsGrouping.ByLocation;
            // Bars are grouped by location with zero spacing, so the frequency bands sit side by
            // side. KeepBaseLevelAtAxisMinimum makes each bar rise from the bottom of the Y axis.
            RtaStatsSpectrum.ViewXY.BarViewOptions.BarSpacing = 0;
            RtaStatsSpectrum.ViewXY.BarViewOptions.IndexGroupingFitSideMargins = 0;
            RtaStatsSpectrum.ViewXY.BarViewOptions.KeepBaseLevelAtAxisMinimum = true;
            RtaStatsSpectrum.ChartRenderOptions.AntiAliasLevel = 0;
            UserInterfaceProvider.SetDefaultMinMaxForYAxis(RtaStatsSpectrum);

            RtaStatsSpectrum.EndUpdate();
            #endregion

            // Resizing the chart reapplies the default Y range from the main view's data context.
            RtaStatsSpectrum.SizeChanged += RtaStatsSpectrum_SizeChanged;
            // This must run after InitializeComponent, because the grid's field layout comes from
            // the XAML; the count is the baseline that ApplyResult restores.
            _oldFieldsCount = _grdMain.FieldLayouts[0].Fields.Count;
            Progress = new Progress<int>(UpdateProgress);
        }

        void RtaStatsSpectrum_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var dc = DataContext as StatsRtaWindowDataContext;
            // Every handler returns early when DataContext is not a StatsRtaWindowDataContext, for
            // example before the window's owner has assigned it.
            if (dc == null)
            {
                return;
            }
            UserInterfaceProvider.ApplyDefaultMinMaxForYAxisOnMainViewChange(RtaStatsSpectrum, dc.MainViewDataContext);
        }

        private void UpdateProgress(int value)
        {
            // The first progress report switches the bar from indeterminate to determinate mode.
            progressBar.IsIndeterminate = false;
            progressBar.Value = value;
        }

        private async void btnCalculate_Click(object sender, RoutedEventArgs e)
        {
            var dc = DataContext as StatsRtaWindowDataContext;
            if (dc == null)
            {
                return;
            }

            // The bar stays indeterminate until the worker reports its first value. The chart is
            // cleared at once, so stale bars are not shown during the run.
            progressBar.IsIndeterminate = true;
            progressBar.Value = 0.0;
            ClearChart();
            txtStatus.Text = DataExplorer.Properties.Resources.Text_CalculatingEscToCancel;
            _cancellationTokenSource = new CancellationTokenSource();

            // The percentile calculation runs on the thread pool. Awaiting it resumes on the UI
            // thread, so the status text, columns and grid below are updated from their owning
            // thread.
            var uiTask = Task.Run(() => dc.CalculateRtaPercentiles(this.Progress, _cancellationTokenSource.Token), _cancellationTokenSource.Token);
            await uiTask;

            // Cancellation is detected by checking the token source after the await, not by
            // catching an exception. A cancelled run leaves the grid columns as they were and
            // leaves the chart empty.
            if (_cancellationTokenSource.IsCancellationRequested)
            {
                txtStatus.Text = DataExplorer.Properties.Resources.Text_OperationCancelled;
            }
            else
            {
                txtStatus.Text = string.Empty;
                ApplyResult();
                SelectFirstRtaRecordInGrid();
            }

            // Disposing and nulling the source after each run means a later CancelCalculation,
            // from Escape or window closing, only changes the status text and calls nothing on a
            // disposed source.
            _cancellationTokenSource.Dispose();
            _cancellationTokenSource = null;
        }

        private void CancelCalculation()
        {
            var dc = DataContext as StatsRtaWindowDataContext;
            if (dc == null)
            {
                return;
            }

            // Escape and closing act only while dc.Calculating is set; ApplyResult clears that
            // flag once the results have been applied.
            if (!dc.Calculating)
            {
                return;
            }

            txtStatus.Text = DataExplorer.Properties.Resources.Text_CancellingDotDotDot;
            // This only requests cancellation. The running calculation must observe the token, and
            // btnCalculate_Click reports the outcome after the task returns.
            _cancellationTokenSource?.Cancel();
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                CancelCalculation();
                // The key is marked handled so that Escape stops routing further once the cancel
                // request has been made.
                e.Handled = true;
            }
        }

        private void StatsRtaWindow_OnClosing(object sender, CancelEventArgs e)
        {
            // Closing during a run requests cancellation, but e.Cancel is not set, so the window
            // still closes.
            CancelCalculation();
        }

        public void SelectFirstRtaRecordInGrid()
        {
            // The action is deferred to ContextIdle so the grid has finished processing pending
            // work, such as newly added columns or records, before it is focused. UpdateLayout
            // forces a layout pass before the first record overall is activated.
            Dispatcher.BeginInvoke(
                DispatcherPriority.ContextIdle,
                (Action)(() =>
                {
                    _grdMain.Focus();
                    _grdMain.UpdateLayout();
                    _grdMain.ExecuteCommand(DataPresenterCommands.RecordFirstOverall);
                }));
        }

        private void StatsRtaWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            var dc = DataContext as StatsRtaWindowDataContext;
            if (dc == null)
            {
                return;
            }
            // The Y axis range starts from the data context's YMin and YMax when the window loads.
            RtaStatsSpectrum.ViewXY.YAxes[0].SetRange(dc.YMin, dc.YMax);
            // The first record is selected on load only when the grid already has records, for
            // example results bound before the window opened.
            if (_grdMain.Records.Count > 0)
            {
                SelectFirstRtaRecordInGrid();    
            }
        }

        public void ApplyResult()
        {
            var dc = DataContext as StatsRtaWindowDataContext;
            if (dc == null)
            {
                return;
            }
            var rtaStats = dc.RtaStats;
            if (rtaStats == null)
            {
                return;
            }

            #region Main Chart
            if (RtaStatsSpectrum != null)
            {
                // The Y range is recomputed from the main view's data context each time a result
                // is applied.
                UserInterfaceProvider.ApplyDefaultMinMaxForYAxisOnMainViewChange(RtaStatsSpectrum, dc.MainViewDataContext);
            }
            #endregion

            #region Remove data columns
            // RemoveAt at the fixed baseline index shifts the following fields down. For example,
            // with 3 static fields and 10 frequency columns, index 3 is removed ten times, leaving
            // exactly the 3 static fields.
            while (_grdMain.FieldLayouts[0].Fields.Count > _oldFieldsCount)
            {
                _grdMain.FieldLayouts[0].Fields.RemoveAt(_oldFieldsCount);
            }
            #endregion
            
            #region Add data columns
            // Adds one column per selected RTA band. Column i binds to Values[i] of each line, so
            // the order of selected_rta must match the order of every line's Values.
            for (int i = 0; i < dc.selected_rta.Count; i++)
            {
                var mid = dc.selected_rta[i];
                var field = new Field();
                // The header shows the frequency with its unit on the first line and "[dB]" on the
                // second. The header cell in the Excel export wraps text for this reason.
                field.Label = MidRow.GetFrequencyWithUnit(mid.Frequency) + "\n[dB]";
                field.Width = new FieldLength(48);
                field.Name = mid.Name;
                field.AlternateBinding = new Binding(string.Format("Values[{0}]", i));
                // Cells can be selected and are edited as float. Column labels ignore clicks, so
                // they do not sort, and the 48-pixel width cannot be resized.
                field.Settings = new FieldSettings()
                {
                    CellClickAction = CellClickAction.SelectCell,
                    EditAsType = typeof(float),
                    LabelTextAlignment = TextAlignment.Right,
                    LabelClickAction = LabelClickAction.Nothing,
                    AllowResize = false
                };
                _grdMain.FieldLayouts[0].Fields.Add(field);
            }
            #endregion 

            // Clearing Calculating here means Escape or closing no longer triggers a cancel
            // request after the result is shown.
            dc.Calculating = false;
            txtStatus.Text = string.Empty;
        }

        private void ClearChart()
        {
            if (RtaStatsSpectrum == null)
            {
                return;
            }

            RtaStatsSpectrum.BeginUpdate();
            RtaStatsSpectrum.Title.Text = string.Empty;
            // All bar series are removed and the title is cleared; LoadChart rebuilds them for the
            // next selected line.
            RtaStatsSpectrum.ViewXY.BarSeries.Clear();
            RtaStatsSpectrum.EndUpdate();
        }

        private void MenuItemMainSpectrumSaveToClipboard_OnClick(object sender, RoutedEventArgs e)
        {
            UserInterfaceProvider.CopyChartToClipboard(RtaStatsSpectrum);
        }

        /// <summary>
        /// Export the RTAStats content in tab-delimited format to clipboard
        /// </summary>
        private void MenuItemRtaStatsChartSaveToClipboard_OnClick(object sender, RoutedEventArgs e)
        {
            var dc = DataContext as StatsRtaWindowDataContext;
            if (dc == null)
            {
                return;
            }
            var sb = new StringBuilder();
            // The header row holds the frequency and the selected line's Ln description. When
            // nothing is selected, only this header is copied, with an empty description.
            sb.AppendLine($"{DataExplorer.Properties.Resources.Text_Frequency} [Hz]\t{dc.SelectedItem?.LnDescription} [dB]");
            RtaStatsLine selected = dc.SelectedItem;
            if (selected != null)
            {
                for (int i = 0; i < dc.selected_rta.Count; i++)
                {
                    MidRow mid = dc.selected_rta[i];
                    // Each line holds the band frequency and the selected line's value, formatted
                    // to two decimals; a null value leaves the second column empty.
                    sb.AppendFormat("{0}\t{1:0.00}", mid.Frequency, selected.Values[i]);
                    sb.AppendLine();
                }
            }
            var dataObject = new DataObject();
            dataObject.SetData(DataFormats.Text, sb.ToString());
            try
            {
                // Clipboard calls can throw, for example when another process holds the clipboard
                // open, so the error message is shown in a dialog instead.
                Clipboard.Clear();
                // Passing true keeps the data on the clipboard after the application exits.
                Clipboard.SetDataObject(dataObject, true);
            }
            catch (Exception ex)
            {
                TaskDialog.ShowError(ex.Message, null, this);
            }
        }

        /// <summary>
        /// It is called, when the window is being closed.
        /// </summary>
        private void StatsRtaWindow_OnClosed(object sender, EventArgs e)
        {
            // The chart's resources are released and the field is set to null; ClearChart,
            // ApplyResult and LoadChart check for a null chart before using it.
            if (RtaStatsSpectrum != null)
            {
                RtaStatsSpectrum.Dispose();
                RtaStatsSpectrum = null;
            }
            GC.SuppressFinalize(this);
        }

        #region Changes

        #region Reload with custom percentiles

        /// <summary>
        /// Opens a new window that contains a list of percentiles. The user can modify there the existing percentiles 
        /// or add new onces. 
        /// </summary>
        private void ReloadWithCustomPercentiles_OnClick(object sender, RoutedEventArgs e)
        {
            // The dialog is owned by this window, so it stays on top of it and is shown modally
            // below.
            var window = new PercentilesWindow()
            {
                Owner = this
            };

            var dc = DataContext as StatsRtaWindowDataContext;
            if (dc == null)
            {
                return;
            }
            // The dialog edits a copy of the current Ln percentiles, so cancelling the dialog
            // leaves the main view's list unchanged.
            window.Data = new ObservableCollection<float>(dc.MainViewDataContext.Ln);

            var result = window.ShowDialog();
            if (result != true)
            {
                return;
            }

            // On OK, the edited percentiles replace the main view's list and the statistics are
            // rebuilt. ApplyResult is not called here, so the frequency columns are kept as they
            // are.
            dc.MainViewDataContext.Ln = window.Data.ToArray<float>();
            dc.RtaStats = dc.build_rta();
            SelectFirstRtaRecordInGrid();
        }
        #endregion

        #region Selection change in dataGridRta
        /// <summary>
        /// Occurs when the selection of record in the dataGridRta is changed
        /// Show on the RTA graph the selected data
        /// </summary>
        private void DataGridRta_OnSelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
        {
            // Only data records are handled; any other kind of active record is ignored.
            var rta = _grdMain.ActiveRecord as DataRecord;
            if (rta == null)
            {
                return;
            }
            var rtaStatsLine = rta.DataItem as RtaStatsLine;
            // Lines without a MarkerType are skipped, because LoadChart takes the bar color from
            // it.
            if (rtaStatsLine == null || rtaStatsLine.MarkerType == null)
            {
                return;
            }

            StatsRtaWindowDataContext dc = DataContext as StatsRtaWindowDataContext;
            if (dc == null)
            {
                return;
            }
            dc.SelectedItem = rtaStatsLine;

            // The hover readout is cleared before the new line is drawn, because the bars it
            // referred to are about to be replaced.
            dc.RtaFrequency = null;
            dc.RtaValue = null;

            LoadChart(dc);
        }

        /// <summary>
        /// Loads the selected line in the RTA Statistics window into the chart on the right side of the window
        /// </summary>
        /// <param name="dc"></param>
        public void LoadChart(StatsRtaWindowDataContext dc)
        {
            var rta = _grdMain.ActiveRecord as DataRecord;
            if (rta == null) 
            {
                return;
            }
            RtaStatsLine rtaStatsLine = dc.SelectedItem;
            if (rtaStatsLine == null)
            {
                return;
            }
            if (RtaStatsSpectrum == null)
            {
                return;
            }

            RtaStatsSpectrum.BeginUpdate();
            RtaStatsSpectrum.ViewXY.BarSeries.Clear();
            // One single-value BarSeries is created per entry in dc.Frequencies. A frequency that
            // is not among the selected bands, or whose value is null, gets -200, which keeps its
            // slot on the axis.
            foreach (double frequency in dc.Frequencies)
            {
                var barSeries = new BarSeries(RtaStatsSpectrum.ViewXY, RtaStatsSpectrum.ViewXY.XAxes[0], RtaStatsSpectrum.ViewXY.YAxes[0]);

                var barSeriesValue = new[] { new BarSeriesValue() { Value = -200 } };
                // Bands are matched by exact double equality. For example, a frequency absent from
                // selected_rta returns index -1, so its bar value becomes -200.
                var index = dc.selected_rta.FindIndex(mid => mid.Frequency == frequency);
                barSeriesValue[0].Value = index != -1 && rtaStatsLine.Values[index] != null
                    ? rtaStatsLine.Values[index].Value
                    : -200;

                MarkerColorType markerType = MarkerColorsSelector.GetItem(rtaStatsLine.MarkerType.Color);
                // Marker ID 1000 uses the ResultBackgroundColor resource, and any other marker
                // uses its palette color with the palette alpha. The chosen color is stored in
                // dc.RtaColor so the hover handlers can restore it.
                System.Windows.Media.Color color = rtaStatsLine.MarkerType.ID == 1000 ?
                    (System.Windows.Media.Color)this.FindResource("ResultBackgroundColor") :
                    System.Windows.Media.Color.FromArgb(markerType.Alpha, markerType.Color.R, markerType.Color.G, markerType.Color.B);
                dc.RtaColor = color;
                barSeries.Fill.Color = color;
                barSeries.Fill.GradientFill = GradientFill.Solid;
                barSeries.BorderColor = System.Windows.Media.Colors.White;
                barSeries.Shadow.Visible = false;
                barSeries.Values = barSeriesValue;
                barSeries.Highlight = Highlight.None;

                // Each bar gets hover handlers that highlight it and publish its frequency and
                // value through the data context.
                barSeries.MouseOverOn += Series_MouseOverMove;
                barSeries.MouseOverOff += Series_MouseOverOff;

                RtaStatsSpectrum.ViewXY.BarSeries.Add(barSeries);
            }

            string date = rtaStatsLine.StartDate.HasValue ? rtaStatsLine.StartDate.Value.ToString("yyyy-MM-dd HH:mm:ss.FFF") : string.Empty;
            // Empty parts are dropped before joining. For example, a line with no start date gets
            // the title "type,  Ln description" with no empty slot.
            RtaStatsSpectrum.Title.Text = string.Join(",  ", new[] { rtaStatsLine.TypeDescription, date, rtaStatsLine.LnDescription }.Where(x => !string.IsNullOrEmpty(x)));

            RtaStatsSpectrum.EndUpdate();
        }

        private void Series_MouseOverMove(object sender, MouseEventArgs e)
        {
            var dc = DataContext as StatsRtaWindowDataContext;
            if (dc == null)
            {
                return;
            }
            // Every bar is recolored on each hover: the hovered one gets MarkerCurrentColor and
            // the others get dc.RtaColor, so a missed mouse-off event cannot leave two bars
            // highlighted.
            RtaStatsSpectrum.BeginUpdate();
            BarSeries hoveredSeries = (BarSeries)sender;
            int index = RtaStatsSpectrum.ViewXY.BarSeries.IndexOf(hoveredSeries);
            for (int i = 0; i < RtaStatsSpectrum.ViewXY.BarSeries.Count; i++)
            {
                BarSeries series = RtaStatsSpectrum.ViewXY.BarSeries[i];
                series.Fill.Color = index == i ? UserInterfaceProvider.MarkerCurrentColor : dc.RtaColor;
                series.Fill.GradientColor = index == i ? UserInterfaceProvider.MarkerCurrentColor : dc.RtaColor;
            }
            // The bar's position in the chart is used as an index into the RTA parent mids,
            // filtered by the current one-octave setting. An index past the end of that list
            // clears the readout instead of reading out of range.
            var rtaMidList = dc.MainViewDataContext.MidsList.Parents.Where(x => x.Type == MidType.RTA && dc.MainViewDataContext.ShowOneOctave == x.OneOctave).ToList();
            dc.RtaFrequency = index >= rtaMidList.Count ? (double?)null : rtaMidList[index].Frequency;
            // Each series holds a single bar, so the Y value at index 0 is that bar's height.
            dc.RtaValue = index >= rtaMidList.Count ? (double?)null : hoveredSeries.GetYValue(0);
            RtaStatsSpectrum.EndUpdate();
            e.Handled = true;
        }

        private void Series_MouseOverOff(object sender, MouseEventArgs e)
        {
            var dc = DataContext as StatsRtaWindowDataContext;
            if (dc == null)
            {
                return;
            }
            RtaStatsSpectrum.BeginUpdate();
            BarSeries hoveredSeries = (BarSeries)sender;
            // Only the series being left is restored to the line color, and the readout is
            // cleared.
            hoveredSeries.Fill.Color = dc.RtaColor;
            hoveredSeries.Fill.GradientColor = dc.RtaColor;
            dc.RtaFrequency = null;
            dc.RtaValue = null;
            RtaStatsSpectrum.EndUpdate();
            e.Handled = true;
        }
        #endregion
        #endregion

        #region Export of the data
        /// <summary>
        /// Copies the visible grid content in tab-delimited format to the clipboard.
        /// </summary>
        private void MenuItemCopyExportToClipboard_OnClick(object sender, RoutedEventArgs e)
        {
            // Each record becomes one line of tab-separated visible cells ending in CRLF. Cells
            // holding a list, such as the whole Values collection, are skipped, and no header row
            // is written.
            var sb = new StringBuilder();
            bool firstRow = true;
            foreach (var row in _grdMain.Records)
            {
                foreach (var cell in ((DataRecord)row).Cells.Where(x => x.Field.Visibility == Visibility.Visible && !(x.Value is System.Collections.IList)))
                {
                    // Null becomes empty text, dates and times use fixed formats, and a NaN float
                    // becomes empty text. Any other float is given one decimal; for example, 42.37
                    // becomes "42.4".
                    string value = (cell.Value == null) ? string.Empty :
                        (cell.Value is DateTime) ? ((DateTime)cell.Value).ToString("yyyy-MM-dd HH:mm:ss.FFF") :
                        (cell.Value is TimeSpan) ? ((TimeSpan)cell.Value).ToString("g") :
                        (cell.Value is float) ? (float.IsNaN((float)cell.Value) ? string.Empty : ((float)cell.Value).ToString("0.0")) :
                        cell.Value.ToString();
                    // firstRow marks the first cell of the current line, so no tab is written
                    // before it; it is reset after each record.
                    if (firstRow) 
                    { 
                        sb.Append(value);   
                        firstRow = false;
                    }
                    else 
                    { 
                        sb.Append("\t" + value);
                    }
                }
                firstRow = true;

                sb.Append("\r\n");
            }
            try
            {
                Clipboard.Clear();
                Clipboard.SetText(sb.ToString());
            }
            catch (Exception ex)
            {
                TaskDialog.ShowError(ex.Message, null, this);
            }
        }

        /// <summary>
        /// Shows a dialog box that ask the file name, creates the excel and opens it after the user created it.
        /// </summary>
        private void MenuItemExcelExport_OnClick(object sender, RoutedEventArgs e)
        {
            if (!Directory.Exists(_exportFolder))
            {
                // When the remembered folder no longer exists, the dialog opens in My Documents.
                _exportFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            }

            var fileDialog = new SaveFileDialog
            {
                InitialDirectory = _exportFolder,
                Filter = string.Format("*{0}|*{0}", ".xlsx"),
                FilterIndex = 1
            };
            // The default file name is the project file name without its extension, a space, and
            // the window title. Project must be set before the export is used.
            string name = System.IO.Path.GetFileNameWithoutExtension(this.Project.Name) + " " + this.Title;
            fileDialog.FileName = name;
            fileDialog.OverwritePrompt = true;
            bool? result = fileDialog.ShowDialog();
            if (result == true)
            {
                try
                {
                    // The worksheet is named after the chosen file name without its extension, and
                    // the file is written in the Excel 2007 format.
                    ExportDataGrid(_grdMain, System.IO.Path.GetFileNameWithoutExtension(fileDialog.FileName), fileDialog.FileName, WorkbookFormat.Excel2007);

                    _exportFolder = new FileInfo(fileDialog.FileName).DirectoryName;
                    Properties.Settings.Default.LastStatsExportFolder = _exportFolder;
                    Properties.Settings.Default.Save();
                }
                catch (Exception ex)
                {
                    TaskDialog.ShowError(ex.Message, null, this);
                    // After a failed export the method returns, so the remembered folder is not
                    // updated and no file is opened.
                    return;
                }

                // UseShellExecute opens the saved file with its associated application. A failure
                // here is only a warning, because the file has already been saved.
                var p = new Process { StartInfo = { UseShellExecute = true, FileName = fileDialog.FileName } };
                try
                {
                    p.Start();
                }
                catch (Exception ex)
                {
                    TaskDialog.ShowWarning(ex.Message, null, this);
                }
            }
        }

        /// <summary>
        /// Exports the specified xamDataGrid2 into an Excel file with the specified format.
        /// </summary>
        /// <param name="dataGrid">DataGrid to export</param>
        /// <param name="worksheetName">Name of the excel worksheet</param>
        /// <param name="fileName">Excel file name</param>
        /// <param name="fileFormat">Excel file format [xls, xlsx]</param>
        private void ExportDataGrid(XamDataGrid dataGrid, string worksheetName, string fileName, WorkbookFormat fileFormat)
        {
            var workbook = new Workbook(fileFormat);
            // Excel limits worksheet names to 31 characters, so longer names are truncated.
            if (worksheetName.Length > 31)
            {
                worksheetName = worksheetName.Substring(0, 31);
            }
            var worksheet = workbook.Worksheets.Add(worksheetName);
            worksheet.Columns[0].Width = 4000;
            worksheet.Columns[1].Width = 5000;
            RecordCollectionBase records = dataGrid.Records;
            // Explicitly work with the first (and we hope it is the only!) FieldLayout.
            var fieldLayout = dataGrid.FieldLayouts[0];
            int row = 0;
            int column = 0;

            // When the ExportConfiguration setting is on, label/value rows are written above the
            // table: the worksheet name as project name, the main view's header info, and the RTA
            // basis.
            if (Properties.Settings.Default.ExportConfiguration)
            {
                worksheet.Rows[row].Cells[column].Value = DataExplorer.Properties.Resources.Label_ProjectName;
                worksheet.Rows[row].Cells[column + 1].Value = worksheetName;
                row++;

                var dc = DataContext as StatsRtaWindowDataContext;
                if (dc == null)
                {
                    return;
                }
                var mainDc = dc.MainViewDataContext;
                if ( mainDc == null)
                {
                    return;
                }
                foreach (var kv in mainDc.GetHeaderInfo())
                {
                    worksheet.Rows[row].Cells[column].Value = kv.Item1;
                    worksheet.Rows[row].Cells[column + 1].Value = kv.Item2;
                    row++;
                }

                worksheet.Rows[row].Cells[column].Value = DataExplorer.Properties.Resources.Text_RtaBasedOn + ":";
                // Only the first entry of RtaPrefixList is written as the RTA basis.
                worksheet.Rows[row].Cells[column + 1].Value = mainDc.RtaPrefixList[0];
                row++;

                // The second increment leaves one blank row between the configuration block and
                // the table header.
                row++;
            }
            // The header row covers the visible fields in layout order. The text columns are
            // center-aligned vertically, while the frequency columns are right-aligned and wrap
            // their two-line labels.
            foreach (var field in fieldLayout.Fields.Where(x => x.Visibility == Visibility.Visible))
            {
                string labelString = field.Label.ToString();
                string fieldName = field.Name;
                if (fieldName == "TypeDescription" || fieldName == "StartDate" || fieldName == "LnDescription")
                {
                    worksheet.Rows[row].Cells[column].Value = labelString;
                    worksheet.Rows[row].Cells[column].CellFormat.VerticalAlignment = VerticalCellAlignment.Center;
                    SetCellBorders(worksheet.Rows[row].Cells[column].CellFormat);
                    column++;
                }
                else
                {
                    worksheet.Rows[row].Cells[column].Value = labelString;
                    worksheet.Rows[row].Cells[column].CellFormat.Alignment = HorizontalCellAlignment.Right;
                    worksheet.Rows[row].Cells[column].CellFormat.WrapText = ExcelDefaultableBoolean.True;
                    worksheet.Rows[row].Cells[column].CellFormat.VerticalAlignment = VerticalCellAlignment.Center;
                    SetCellBorders(worksheet.Rows[row].Cells[column].CellFormat);
                    column++;
                }
            }
            // row is incremented before each record, so the first record lands directly under the
            // header row.
            foreach (DataRecord record in records.OfType<DataRecord>().ToList())
            {
                row++;
                column = 0;
                foreach (var field in fieldLayout.Fields.Where(x => x.Visibility == Visibility.Visible))
                {
                    string fieldName = field.Name;
                    if (fieldName == "TypeDescription" || fieldName == "StartDate" || fieldName == "LnDescription")
                    {
                        // Null text values leave the cell empty, but the column still advances so
                        // the columns stay aligned with the header.
                        if (record.Cells[field.Name].Value != null)
                        {
                            worksheet.Rows[row].Cells[column].Value = record.Cells[field.Name].Value;
                        }
                        column++;
                    }
                    else
                    {
                        // The remaining visible columns are cast to float?, and null or NaN values
                        // leave the cell empty. Other values are written as doubles rounded to one
                        // decimal; for example, 54.26 becomes 54.3.
                        float? floatValue = (float?)record.Cells[field.Name].Value;
                        worksheet.Rows[row].Cells[column].Value = !floatValue.HasValue ? null : float.IsNaN(floatValue.Value) ? null : (object)(Math.Round((double)floatValue.Value, 1));
                        worksheet.Rows[row].Cells[column].CellFormat.Alignment = HorizontalCellAlignment.Right;
                        column++;
                    }
                }
            }
            // Errors from saving are not caught here; they reach the export menu handler, which
            // shows them.
            workbook.Save(fileName);
        }

        /// <summary>
        /// Sets the colors and styles of the borders of the cell formats
        /// </summary>
        private static void SetCellBorders(IWorksheetCellFormat cellFormat)
        {
            // All four borders are black with the default line style; the top, left and right
            // borders copy the bottom border's settings.
            cellFormat.BottomBorderColorInfo = System.Drawing.Color.Black;
            cellFormat.TopBorderColorInfo = cellFormat.BottomBorderColorInfo;
            cellFormat.LeftBorderColorInfo = cellFormat.BottomBorderColorInfo;
            cellFormat.RightBorderColorInfo = cellFormat.BottomBorderColorInfo;
            cellFormat.BottomBorderStyle = CellBorderLineStyle.Default;
            cellFormat.TopBorderStyle = cellFormat.BottomBorderStyle;
            cellFormat.LeftBorderStyle = cellFormat.BottomBorderStyle;
            cellFormat.RightBorderStyle = cellFormat.BottomBorderStyle;
        }
        #endregion

        #region ReplayGainClicked
        private void Window_ReplayGainClicked(object sender, ExecutedRoutedEventArgs e)
        {
            // With no command parameter, 7000 is used. The hit test at the mouse position may then
            // replace it before MainWindow.ShowHelp is called.
            previewKeyDownParameter = e.Parameter;
            if (e.Parameter == null)
            {
                previewKeyDownParameter = 7000;
            }
            System.Windows.Point pt = Mouse.GetPosition(sender as IInputElement);
            VisualTreeHelper.HitTest(this, null, HitTestCallback, new PointHitTestParameters(pt));

            MainWindow.ShowHelp(previewKeyDownParameter);
        }

        public HitTestResultBehavior HitTestCallback(HitTestResult result)
        {
            // The hit test stops at the first visual whose parent is chkResult and switches the
            // help parameter to 7001; otherwise it continues through the hits.
            if (Equals(VisualTreeHelper.GetParent(result.VisualHit), chkResult))
            {
                previewKeyDownParameter = 7001;
                return HitTestResultBehavior.Stop;
            }

            return HitTestResultBehavior.Continue;
        }
        #endregion

        #region On AWeight, BCDZ, PSEL changed
        private void chkExport_Changed(object sender, RoutedEventArgs e)
        {
            var dc = DataContext as StatsRtaWindowDataContext;
            if (dc == null)
            {
                return;
            }
            // The statistics are rebuilt from the current options. A null result clears the
            // selection and the chart; otherwise the columns are rebuilt and the first record is
            // selected.
            dc.RtaStats = dc.build_rta();
            if (dc.RtaStats == null)
            {
                dc.SelectedItem = null;
                ClearChart();
                return;
            }
            ApplyResult();
            SelectFirstRtaRecordInGrid();
        }

        private void Combo_Changed(object sender, SelectionChangedEventArgs e)
        {
            var dc = DataContext as StatsRtaWindowDataContext;
            if (dc == null)
            {
                return;
            }
            // The statistics are not rebuilt here. The existing RtaStats are reapplied to the
            // grid, or the selection and chart are cleared when there are none.
            if (dc.RtaStats == null)
            {
                dc.SelectedItem = null;
                ClearChart();
                return;
            }
            ApplyResult();
            SelectFirstRtaRecordInGrid();
        }
        #endregion
    }
}
