/*
 * Drives a statistics window with a grid of statistical distributions and a chart. The grid gets
 * one column per configured Ln percentile. The chart shows the selected distribution as
 * probability bars on the left percent axis and as a cumulative curve on a fixed 0–100 right axis.
 * Percentiles are computed off the UI thread through the data context, which reports progress to a
 * progress bar and can be cancelled with Escape or by closing the window. Axis limits come from
 * the data or from manual values, and range-changed handlers keep panning and zooming inside them.
 * The grid can be copied as tab-separated text or exported to an Excel workbook.
 */
using DataExplorer.DAL;
using Infragistics.Windows.DataPresenter;
using LightningChartLib.WPF.Charting;
using LightningChartLib.WPF.Charting.Axes;
using LightningChartLib.WPF.Charting.SeriesXY;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace DataExplorer.Statistics
{
    public partial class StatsWindow : Window
    {
        /// <summary>
        /// Current X limits in axis units, set by OnAutoScaleAxes and read by XAxis_RangeChanged to
        /// clamp panning and zooming.
        /// </summary>
        private double m_MinX;
        private double m_MaxX;
        /// <summary>
        /// Upper limit of the left percent axis, used by YAxis_RangeChanged in the same way as the
        /// X limits.
        /// </summary>
        private double m_MaxY;
        /// <summary>
        /// Histogram bin width in X units: 0.1 by default and 1 for degree axes. GetXRange divides
        /// the visible span by it to get the number of bars on screen.
        /// </summary>
        private double m_Bin;
        private FileInfo m_Project;
        /// <summary>
        /// Created in the constructor on the UI thread, so Progress&lt;T&gt; posts reports raised
        /// inside the worker task back to that thread, where ProgressReporter can touch the
        /// progress bar.
        /// </summary>
        public IProgress<int> Progress;
        /// <summary>
        /// Exists only while a calculation runs and is null otherwise, which StopCalculation
        /// tolerates through its null-conditional cancel.
        /// </summary>
        private CancellationTokenSource m_CancellationTokenSource;
        /// <summary>
        /// Time of the previous grid double-click event, compared by OnGridMouseDoubleClick.
        /// </summary>
        private DateTime m_LastClick;
        /// <summary>
        /// Folder offered first by the export dialog. It is written back to settings only after a
        /// successful export.
        /// </summary>
        private string m_LastDir;
        /// <summary>
        /// Help topic handed to MainWindow.ShowHelp. OnHelpExecuted sets it first, and
        /// HitTestCallback may overwrite it during the same hit test.
        /// </summary>
        private object m_Parameter;

        /// <summary>
        /// Must be assigned before OnExportToExcel runs, because that method reads Name from it
        /// without a null check.
        /// </summary>
        internal FileInfo Project
        {
            set => m_Project = value;
            get => m_Project;
        }

        /// <summary>
        /// Builds the chart once. Bars are bound to the X axis and the left Y axis, and the
        /// cumulative curve to a second Y axis on the right. All of this happens between
        /// BeginUpdate and EndUpdate, so the chart redraws only once.
        /// </summary>
        public StatsWindow()
        {
            m_Bin = 0.1;
            // The saved folder may no longer exist; OnExportToExcel checks for that before using
            // it.
            m_LastDir = Properties.Settings.Default.LastStatsExportFolder;
            InitializeComponent();
            // On screens narrower than 800 pixels the window width is reduced to 640.
            if (SystemParameters.PrimaryScreenWidth < 800)
            {
                Width = 640;
            }

            lcuStats.BeginUpdate();

            var axisX = lcuStats.ViewXY.XAxes[0];
            axisX.ScrollMode = XAxisScrollMode.None;
            axisX.ValueType = AxisValueType.Number;
            axisX.AutoDivSeparationPercent = 80;
            ChartHelper.SetAxisTitle(axisX.Title, "dB", 25);

            var axisY = lcuStats.ViewXY.YAxes[0];
            axisY.AxisColor = (Color)FindResource("BarsColor");
            axisY.ScaleNibs.Color = lcuStats.ViewXY.YAxes[0].AxisColor;
            axisY.Title.Color = lcuStats.ViewXY.YAxes[0].AxisColor;
            axisY.AutoDivSeparationPercent = 80;
            ChartHelper.SetAxisTitle(axisY.Title, "%", 35);

            // Second Y axis for cumulative percent. It is fixed at a maximum of 100, drawn on the
            // right and coloured like the curve so the two scales can be told apart.
            var axisY2 = new AxisY(lcuStats.ViewXY);
            axisY2.Alignment = AlignmentHorizontal.Right;
            axisY2.MajorDivTickStyle.Alignment = Alignment.Far;
            axisY2.MinorDivTickStyle.Alignment = Alignment.Far;
            axisY2.Maximum = 100;
            axisY2.Position = 100;
            axisY2.Title.HorizontalAlign = YAxisTitleAlignmentHorizontal.Center;
            axisY2.AxisColor = (Color)FindResource("CurveColor");
            axisY2.ScaleNibs.Color = (Color)FindResource("CurveColor");
            axisY2.Title.Color = (Color)FindResource("CurveColor");
            axisY2.AutoDivSeparationPercent = 87;
            ChartHelper.SetAxisTitle(axisY2.Title, "%", 35);
            lcuStats.ViewXY.YAxes.Add(axisY2);

            lcuStats.ViewXY.LegendBoxes[0].Visible = false;
            // The left and right margins of 60 are part of GetXLength, which turns the plot width
            // into bar thickness.
            lcuStats.ViewXY.Margins = new Thickness(60, 25, 60, 45);
            lcuStats.ViewXY.ZoomPanOptions.AltEnabled = false;
            lcuStats.ViewXY.ZoomPanOptions.CtrlEnabled = false;
            lcuStats.ViewXY.ZoomPanOptions.ShiftEnabled = false;
            lcuStats.ViewXY.ZoomPanOptions.ZoomRectFill.Color = ChartHelper.ZoomRectFillColor;
            // Dragging right-to-left auto-zooms the chart; Alt, Ctrl and Shift zooming and the
            // secondary mouse button are disabled.
            lcuStats.ViewXY.ZoomPanOptions.RightToLeftZoomAction = RightToLeftZoomActionXY.AutoZoom;
            lcuStats.ViewXY.ZoomPanOptions.DeviceSecondaryButtonAction = UserInteractiveDeviceButtonAction.None;
            lcuStats.Title.Font = ChartHelper.CreateTitleFont();
            lcuStats.Title.Text = string.Empty;
            lcuStats.Title.Color = Colors.Black;
            lcuStats.Title.Shadow.Style = TextShadowStyle.None;
            lcuStats.Title.AllowUserInteraction = false;

            var barSeries = new BarSeries(lcuStats.ViewXY, lcuStats.ViewXY.XAxes[0], lcuStats.ViewXY.YAxes[0]);
            barSeries.Fill.Color = (Color)FindResource("BarsColor");
            barSeries.AllowUserInteraction = false;
            barSeries.Fill.GradientFill = GradientFill.Solid;
            barSeries.Shadow.Visible = false;
            lcuStats.ViewXY.BarSeries.Add(barSeries);
            // Overlay grouping with zero spacing lets neighbouring bars touch, so the single bar
            // series draws as a histogram.
            lcuStats.ViewXY.BarViewOptions.Grouping = BarsGrouping.Overlay;
            lcuStats.ViewXY.BarViewOptions.BarSpacing = 0;

            // The cumulative curve uses YAxes[1], the right-hand 0–100 axis added above.
            var pointLineSeries = new PointLineSeries(lcuStats.ViewXY, lcuStats.ViewXY.XAxes[0], lcuStats.ViewXY.YAxes[1]);
            pointLineSeries.LineStyle.Color = (Color)FindResource("CurveColor");
            pointLineSeries.AllowUserInteraction = false;
            pointLineSeries.LineStyle.AntiAliasing = LineAntialias.None;
            lcuStats.ViewXY.PointLineSeries.Add(pointLineSeries);

            ChartHelper.ApplyStyle(lcuStats);
            lcuStats.EndUpdate();

            // The clamp handlers are attached after EndUpdate, so none of the setup changes above
            // reaches them. The limit fields start from the axes' default ranges.
            lcuStats.ViewXY.XAxes[0].RangeChanged += XAxis_RangeChanged;
            lcuStats.ViewXY.YAxes[0].RangeChanged += YAxis_RangeChanged;
            lcuStats.ViewXY.YAxes[1].RangeChanged += YAxis1_RangeChanged;
            m_MinX = lcuStats.ViewXY.XAxes[0].Minimum;
            m_MaxX = lcuStats.ViewXY.XAxes[0].Maximum;
            m_MaxY = lcuStats.ViewXY.YAxes[0].Maximum;
            Progress = new Progress<int>(ProgressReporter);
        }

        /// <summary>
        /// Runs on the UI thread through Progress&lt;int&gt;. The first report switches the bar
        /// from indeterminate to a real value.
        /// </summary>
        private void ProgressReporter(int value)
        {
            progressBar.IsIndeterminate = false;
            progressBar.Value = value;
        }

        /// <summary>
        /// Starts a percentile calculation. For mids that can be recalculated, the database offset
        /// whose name prefixes the mid's name must match the mid's current settings (with the
        /// current RTA weighting). If it does not, an error asks the user to recalculate gliding or
        /// RTA math first, and nothing runs.
        /// </summary>
        private async void OnCalculatePercentile(object sender, RoutedEventArgs e)
        {
            if (DataContext is not StatsWindowDataContext dataContext)
            {
                return;
            }

            if (dataContext.StatsMid.CanBeRecalculated)
            {
                var offset = dataContext.MainViewDataContext.MidsValuesOnDb.First(x =>
                    dataContext.StatsMid.Name.StartsWith(x.Name));
                if (!offset.IsSame(dataContext.StatsMid, dataContext.MainViewDataContext.RtaWeighting))
                {
                    _ = TaskDialog.ShowError(offset.IsGliding()
                        ? Properties.Resources.Text_NeedFirstToRecalculateGlidingOnDb
                        : Properties.Resources.Text_NeedFirstToRecalculateRtaMathOnDb, owner: this);
                    return;
                }
            }

            // The bar stays indeterminate until the worker's first progress report. The chart is
            // cleared so old results are not shown while new ones are computed.
            progressBar.IsIndeterminate = true;
            progressBar.Value = 0;
            ResetChart();
            txtStatus.Text = Properties.Resources.Text_CalculatingEscToCancel;
            // The same token goes to the worker and to Task.Run. Escape and window closing reach
            // it through StopCalculation.
            m_CancellationTokenSource = new CancellationTokenSource();
            await Task.Run(() => dataContext.CalculatePercentiles(Progress, m_CancellationTokenSource.Token), m_CancellationTokenSource.Token);
            // Cancellation is judged from the token, not from the task's result. A cancelled run
            // shows a status message and leaves the columns and the chart untouched.
            if (m_CancellationTokenSource.IsCancellationRequested)
            {
                txtStatus.Text = Properties.Resources.Text_OperationCancelled;
            }
            else
            {
                txtStatus.Text = string.Empty;
                ApplyResult();
                SelectFirstRecordInGrid();
            }

            // Disposing and clearing the source after each run makes any later StopCalculation
            // call a no-op on the token.
            m_CancellationTokenSource.Dispose();
            m_CancellationTokenSource = null;
        }

        /// <summary>
        /// Queued at ContextIdle so the grid has finished generating records and layout after a
        /// data change. Only then is it focused, laid out and moved to its first record overall.
        /// </summary>
        public void SelectFirstRecordInGrid()
        {
            _ = Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new Action(() =>
              {
                  _ = _grdMain.Focus();
                  _grdMain.UpdateLayout();
                  _ = _grdMain.ExecuteCommand(DataPresenterCommands.RecordFirstOverall);
              }));
        }

        private void OnRequestClose(object sender, CancelEventArgs e)
        {
            StopCalculation();
        }

        /// <summary>
        /// Does nothing unless the data context reports a running calculation. Otherwise it shows a
        /// cancelling status and signals the token; the awaiting OnCalculatePercentile then
        /// finishes the cleanup.
        /// </summary>
        private void StopCalculation()
        {
            if (DataContext is not StatsWindowDataContext dataContext)
            {
                return;
            }

            if (!dataContext.Calculating)
            {
                return;
            }

            txtStatus.Text = Properties.Resources.Text_CancellingDotDotDot;
            m_CancellationTokenSource?.Cancel();
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                StopCalculation();
                e.Handled = true;
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (_grdMain.Records.Count > 0)
            {
                SelectFirstRecordInGrid();
            }
        }

        /// <summary>
        /// Rebuilds the percentile columns. The first three fields of the layout are kept and every
        /// field after them is removed. Then one column is added per Ln value, bound through the
        /// indexer path into PercentilesTable. For example, a percentile of 90 with unit dB gives
        /// the label "L 90.0 %" over "[dB]", the name "L90" and the binding path
        /// "PercentilesTable[90]".
        /// </summary>
        public void ApplyResult()
        {
            if (DataContext is not StatsWindowDataContext dataContext)
            {
                return;
            }

            // Without computed statistics the existing columns are left as they are.
            if (dataContext.Stats == null)
            {
                return;
            }

            while (_grdMain.FieldLayouts[0].Fields.Count > 3)
            {
                _grdMain.FieldLayouts[0].Fields.RemoveAt(3);
            }

            foreach (var percentile in dataContext.MainViewDataContext.Ln)
            {
                // The export treats every visible field other than MarkerType, StartDate and
                // Duration as a nullable float. Columns added here therefore edit as float and
                // must bind to float values.
                var field = new Field
                {
                    Label = $"L {percentile:0.0} %\n[{dataContext.StatsMid.Unit}]",
                    Width = new FieldLength(64),
                    Name = $"L{percentile}",
                    AlternateBinding = new Binding($"PercentilesTable[{percentile}]"),
                    Settings = new FieldSettings
                    {
                        CellClickAction = CellClickAction.SelectCell,
                        EditAsType = typeof(float),
                        LabelTextAlignment = TextAlignment.Right,
                        LabelClickAction = LabelClickAction.Nothing,
                        AllowResize = false
                    }
                };
                _grdMain.FieldLayouts[0].Fields.Add(field);
            }
        }

        /// <summary>
        /// Sets the axis ranges. The limit fields are assigned before SetRange is called, because
        /// SetRange raises the range-changed handlers, which clamp against those fields. The right
        /// axis is always reset to 0–100.
        /// </summary>
        private void OnAutoScaleAxes(object sender, RoutedEventArgs e)
        {
            if (DataContext is not StatsWindowDataContext dataContext)
            {
                return;
            }

            if (dataContext.AutoSize)
            {
                // Auto mode considers only distributions with a positive duration. It returns
                // early without touching the axes when none are left or the first has no
                // probability entries.
                var list = dataContext.Stats?.Where(x => x.Duration > TimeSpan.Zero).ToList();
                if (list == null || !list.Any() || !list.First().Probability.Any())
                {
                    return;
                }

                // The X range spans from the first probability value to the last, with one unit of
                // padding on each side. For example, values from 30.0 to 75.0 give a range of
                // 29.0–76.0.
                m_MinX = list.Min(x => x.Probability[0].Value) - 1;
                m_MaxX = list.Max(x => x.Probability[x.Probability.Count - 1].Value) + 1;

                // Distributions with more than 10 data entries decide the Y maximum; if there are
                // none, all listed distributions are used. The highest bar gets 10% headroom, so a
                // peak of 40% gives an axis maximum of 44.
                var maxValues = list.Where(x => x.Data.Count > 10).ToList();
                if (!maxValues.Any())
                {
                    maxValues = list;
                }

                m_MaxY = maxValues.Max(x => x.Probability.Max(y => y.Percent)) * 1.1;
            }
            else
            {
                // Manual limits come from the data context. OnScaleAxes has already ordered the X
                // pair and kept the Y maximum non-negative.
                m_MinX = dataContext.MinManualX;
                m_MaxX = dataContext.MaxManualX;
                m_MaxY = dataContext.MaxManualY;
            }

            lcuStats.ViewXY.XAxes[0].SetRange(m_MinX, m_MaxX);
            lcuStats.ViewXY.YAxes[0].SetRange(yMin, m_MaxY);
            lcuStats.ViewXY.YAxes[1].SetRange(yMin, yMax);
        }

        /// <summary>
        /// The null check covers calls after OnWindowDispose has released the chart. Only the title
        /// text and the two series' data are cleared; axis ranges stay.
        /// </summary>
        private void ResetChart()
        {
            if (lcuStats == null)
            {
                return;
            }

            lcuStats.BeginUpdate();
            lcuStats.Title.Text = string.Empty;
            var series = lcuStats.ViewXY.BarSeries[0];
            series.Clear();
            lcuStats.ViewXY.PointLineSeries[0].Clear();
            lcuStats.EndUpdate();
        }

        /// <summary>
        /// Class-level bounds of the right axis used by OnAutoScaleAxes. The Y range handlers
        /// declare local constants with the same names and values.
        /// </summary>
        private const int yMin = 0;

        private const int yMax = 100;

        /// <summary>
        /// Plot width in pixels: the chart's rendered width minus the left and right margins.
        /// </summary>
        private double GetXLength() => lcuStats.RenderSize.Width - (lcuStats.ViewXY.Margins.Left + lcuStats.ViewXY.Margins.Right);

        /// <summary>
        /// Number of bins visible on the X axis. For example, a 0–60 axis with a 0.1 bin gives 600.
        /// </summary>
        private double GetXRange() => (lcuStats.ViewXY.XAxes[0].Maximum - lcuStats.ViewXY.XAxes[0].Minimum) / m_Bin;

        /// <summary>
        /// Keeps the X axis inside m_MinX..m_MaxX. The local newMax is a width, capped at the full
        /// allowed span. A range that runs off one end is moved back against that end with the same
        /// width. For example, with limits 20–80, a pan to 10–40 becomes 20–50. The handler
        /// detaches itself while calling SetRange so its own change does not re-enter it.
        /// </summary>
        private void XAxis_RangeChanged(object sender, RangeChangedEventArgs e)
        {
            var newMax = Math.Min(m_MaxX - m_MinX, e.NewMax - e.NewMin);
            var xAxis = lcuStats.ViewXY.XAxes[0];
            xAxis.RangeChanged -= XAxis_RangeChanged;
            if (e.NewMin < m_MinX)
            {
                if (newMax <= m_MaxX - m_MinX)
                {
                    xAxis.SetRange(m_MinX, m_MinX + newMax);
                }
            }
            else if (e.NewMax > m_MaxX)
            {
                if (newMax <= m_MaxX - m_MinX)
                {
                    xAxis.SetRange(m_MaxX - newMax, m_MaxX);
                }
            }
            xAxis.RangeChanged += XAxis_RangeChanged;

            // Bar thickness in pixels is the plot width per bin, truncated, plus one so adjacent
            // bars leave no gaps. For example, 600 pixels over 600 bins gives 2. The cursor popup
            // is closed because its values no longer match the view.
            lcuStats.ViewXY.BarSeries[0].BarThickness = (int)(GetXLength() / GetXRange()) + 1;
            _popCursor.IsOpen = false;
        }

        /// <summary>
        /// Same clamping as on the X axis, between 0 and m_MaxY for the left percent axis. For
        /// example, with m_MaxY 44, dragging to 30–60 becomes 14–44.
        /// </summary>
        private void YAxis_RangeChanged(object sender, RangeChangedEventArgs e)
        {
            const int yMin = 0;
            var newMax = Math.Min(m_MaxY, e.NewMax - e.NewMin);
            var yAxis = lcuStats.ViewXY.YAxes[0];
            yAxis.RangeChanged -= YAxis_RangeChanged;
            if (e.NewMin < yMin)
            {
                if (newMax <= m_MaxY)
                {
                    yAxis.SetRange(yMin, newMax);
                }
            }
            else if (e.NewMax > m_MaxY)
            {
                if (newMax <= m_MaxY)
                {
                    yAxis.SetRange(m_MaxY - newMax, m_MaxY);
                }
            }
            yAxis.RangeChanged += YAxis_RangeChanged;
        }

        /// <summary>
        /// Same clamping for the cumulative axis, between 0 and 100. For example, a pan to −10–50
        /// becomes 0–60.
        /// </summary>
        private void YAxis1_RangeChanged(object sender, RangeChangedEventArgs e)
        {
            const int yMin = 0;
            const int yMax = 100;
            var newMax = Math.Min(yMax, e.NewMax - e.NewMin);
            var yAxis = lcuStats.ViewXY.YAxes[1];
            yAxis.RangeChanged -= YAxis1_RangeChanged;
            if (e.NewMin < yMin)
            {
                if (newMax <= yMax)
                {
                    yAxis.SetRange(yMin, newMax);
                }
            }
            else if (e.NewMax > yMax)
            {
                if (newMax <= yMax)
                {
                    yAxis.SetRange(yMax - newMax, yMax);
                }
            }
            yAxis.RangeChanged += YAxis1_RangeChanged;
        }

        /// <summary>
        /// Recomputes bar thickness for the new plot width. The X title is aligned to a value just
        /// past the axis maximum. The offset is range × 60 / 8 × 5 / plot width, i.e. the value
        /// span of 37.5 pixels. For example, a range of 100 on 750 pixels places the title at
        /// maximum + 5.
        /// </summary>
        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            lcuStats.ViewXY.BarSeries[0].BarThickness = (int)(GetXLength() / GetXRange()) + 1;
            var axis = lcuStats.ViewXY.XAxes[0];
            axis.Title.AlignToValue = axis.Maximum + (axis.Maximum - axis.Minimum) * 60 / 8 * 5 / GetXLength();
        }

        private void OnBestFit(object sender, RoutedEventArgs e)
        {
            ChartHelper.BestFit(lcuStats);
        }


        /// <summary>
        /// Copies the selected distribution as tab-separated rows of value, probability and
        /// cumulative percent, read at the same index from both lists. With no selection only the
        /// header line is copied. Clipboard failures are shown as an error instead of being thrown.
        /// </summary>
        private void OnCopySelectedItemToClipboard(object sender, RoutedEventArgs e)
        {
            if (DataContext is not StatsWindowDataContext dataContext)
            {
                return;
            }

            var sb = new StringBuilder();
            sb.AppendLine($"Value [{dataContext.StatsMid.Unit}]\tProbability [%]\tCumulative [%]");
            var item = dataContext.SelectedItem;
            if (item != null)
            {
                for (var i = 0; i < item.Probability.Count; i++)
                {
                    var prob = item.Probability[i];
                    var cum = item.Cumulative[i];

                    _ = sb.AppendFormat("{0:0.0}\t{1:0.00}\t{2:0.00}", prob.Value, prob.Percent, cum.Percent);
                    _ = sb.AppendLine();
                }
            }

            var d = new DataObject();
            d.SetData(DataFormats.Text, sb.ToString());
            try
            {
                Clipboard.Clear();
                Clipboard.SetDataObject(d, true);
            }
            catch (Exception ex)
            {
                _ = TaskDialog.ShowError(ex.Message, owner: this);
            }
        }

        /// <summary>
        /// Both best-fit entry points reapply the current axis limits, auto or manual, instead of
        /// calling ChartHelper.BestFit.
        /// </summary>
        private void OnBestFitMenuClick(object sender, RoutedEventArgs e)
        {
            if (DataContext is not StatsWindowDataContext)
            {
                return;
            }

            OnAutoScaleAxes(sender, e);
        }

        private void OnBestFitMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (DataContext is not StatsWindowDataContext)
            {
                return;
            }

            OnAutoScaleAxes(sender, e);
        }

        /// <summary>
        /// Disposes the chart and nulls the field. ResetChart, LoadChart and OnMouseOverChart check
        /// that field and return early once it is gone.
        /// </summary>
        private void OnWindowDispose(object sender, EventArgs e)
        {
            if (lcuStats != null)
            {
                lcuStats.Dispose();
                lcuStats = null;
            }

            GC.SuppressFinalize(this);
        }

        private void OnMouseOverChart(object sender, MouseEventArgs e)
        {
            if (lcuStats == null)
            {
                return;
            }

            if (DataContext is not StatsWindowDataContext)
            {
                return;
            }

            var point = e.GetPosition(lcuStats);
            ShowCursor(point);
        }

        /// <summary>
        /// Fills the cursor popup for the pointer's X position. The pixel is converted to an axis
        /// value and rounded to whole numbers for unit "deg", otherwise to one decimal. For
        /// example, 63.47 dB shows as 63.5. The bar at that rounded location supplies the
        /// probability.
        /// </summary>
        private void ShowCursor(Point point)
        {
            if (DataContext is not StatsWindowDataContext dataContext)
            {
                return;
            }

            var series = lcuStats.ViewXY.BarSeries[0];
            if (series.Values != null)
            {
                lcuStats.ViewXY.XAxes[0].CoordToValue((int)point.X, out var value, false, true);
                var xValue = (float)Math.Round(value, dataContext.StatsMid.Unit == "deg" ? 0 : 1);
                txtValue.Text = string.Format(dataContext.StatsMid.Unit == "deg" ? "{0:0}" : "{0:0.0}", xValue);
                var barSeriesValue = series.Values.FirstOrDefault(x => (float)x.Location == xValue);
                txtProbability.Text = $"{barSeriesValue.Value:0.00}";
                var pointSeries = lcuStats.ViewXY.PointLineSeries[0];
                // Linear search for the curve point whose X is nearest the raw, unrounded cursor
                // value. If the curve is empty, pos stays −1 and the popup is hidden.
                var difference = double.PositiveInfinity;
                var pos = -1;
                var x = pointSeries.GetXValues();
                for (var i2 = 0; i2 < x.Length; i2++)
                {
                    if (Math.Abs(x[i2] - value) < difference)
                    {
                        difference = Math.Abs(x[i2] - value);
                        pos = i2;
                    }
                }

                if (pos == -1)
                {
                    _popCursor.IsOpen = false;
                    return;
                }

                var y = pointSeries.GetYValues().ToList()[pos];
                txtCumulative.Text = $"{y:0.00}";

                // The popup is offset 32 pixels right of and below the pointer, in chart
                // coordinates.
                _popCursor.VerticalOffset = point.Y + 32;
                _popCursor.HorizontalOffset = point.X + 32;
                _popCursor.IsOpen = true;
            }
        }

        private void OnMouseOutChart(object sender, MouseEventArgs e)
        {
            _popCursor.IsOpen = false;
        }

        /// <summary>
        /// The percentiles dialog edits a copy of the Ln list, which is written back only when the
        /// dialog returns true. Either way, the selection is cleared, the chart is reset and the
        /// columns are rebuilt. The previous item, if any, is then reselected and redrawn.
        /// </summary>
        private void OnSetPercentilesMenuClick(object sender, RoutedEventArgs e)
        {
            var win = new PercentilesWindow
            {
                Owner = this
            };
            if (DataContext is not StatsWindowDataContext dataContext)
            {
                return;
            }

            win.Data = new ObservableCollection<float>(dataContext.MainViewDataContext.Ln);
            if (win.ShowDialog() == true)
            {
                dataContext.MainViewDataContext.Ln = win.Data.ToArray();
            }

            var item = dataContext.SelectedItem;
            dataContext.SelectedItem = null;
            ResetChart();
            ApplyResult();
            if (item == null)
            {
                return;
            }

            dataContext.SelectedItem = item;
            LoadChart(dataContext);
        }

        /// <summary>
        /// Copies the percentile table shown through the cvsPercentiles view as key and value
        /// columns. Entries that are not float pairs are skipped by OfType.
        /// </summary>
        private void OnCopyPercentiles(object sender, RoutedEventArgs e)
        {
            if (grdPercentiles.FindResource("cvsPercentiles") is not CollectionViewSource collectionViewSource)
            {
                return;
            }

            var collectionView = collectionViewSource.View;
            if (collectionView == null)
            {
                return;
            }

            var sb = new StringBuilder();
            _ = sb.AppendLine($"Ln\t{Properties.Resources.Text_Value}");
            foreach (var item in collectionView.OfType<KeyValuePair<float, float>>())
            {
                _ = sb.AppendFormat("{0}\t{1:0.0}", item.Key, item.Value);
                _ = sb.AppendLine();
            }

            var d = new DataObject();
            d.SetData(DataFormats.Text, sb.ToString());
            try
            {
                Clipboard.Clear();
                Clipboard.SetDataObject(d, true);
            }
            catch (Exception ex)
            {
                _ = TaskDialog.ShowError(ex.Message, owner: this);
            }
        }

        /// <summary>
        /// Opens the percentiles dialog only when this handler fires twice within 200 ms. A single
        /// firing just records its time. The null event args are never read by the dialog handler.
        /// </summary>
        private void OnGridMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            DateTime now = DateTime.Now;
            if ((now - m_LastClick).TotalMilliseconds < 200)
            {
                OnSetPercentilesMenuClick(sender, null);
            }

            m_LastClick = now;
        }

        /// <summary>
        /// Loads the chart for the grid's active record. It stops unless that record is a data
        /// record carrying a StatisticalDistribution.
        /// </summary>
        private void OnActivatedItemChanged(object sender, Infragistics.Windows.DataPresenter.Events.SelectedItemsChangedEventArgs e)
        {
            if (_grdMain.ActiveRecord is not DataRecord dataRecord)
            {
                return;
            }

            if (dataRecord.DataItem is not StatisticalDistribution dataItem)
            {
                return;
            }

            if (DataContext is not StatsWindowDataContext dataContext)
            {
                return;
            }

            dataContext.SelectedItem = dataItem;
            LoadChart(dataContext);
        }

        /// <summary>
        /// Draws the data context's selected item, which must not be null. Bars go at each
        /// probability value and the cumulative curve follows the cumulative list. Everything runs
        /// inside BeginUpdate and EndUpdate.
        /// </summary>
        public void LoadChart(StatsWindowDataContext dataContext)
        {
            if (lcuStats == null)
            {
                return;
            }

            lcuStats.BeginUpdate();
            ChartHelper.SetAxisTitle(lcuStats.ViewXY.XAxes[0].Title, dataContext.StatsMid.Unit, 25);
            var series = lcuStats.ViewXY.BarSeries[0];
            series.Clear();
            var item = dataContext.SelectedItem;
            foreach (var value in item.Probability)
            {
                series.AddValue(value.Value, value.Percent, string.Empty, false);
            }

            var cumulativeSeries = lcuStats.ViewXY.PointLineSeries[0];
            cumulativeSeries.Clear();
            cumulativeSeries.AddPoints(item.Cumulative.Select(x => (double)x.Value).ToArray(), item.Cumulative.Select(x => (double)x.Percent).ToArray(), false);
            // The title joins the marker description, an optional start time, the offset name and
            // the interval. A 100 ms interval prints as "100ms"; others print as whole seconds, so
            // 1000 ms gives "1s" and 60000 ms gives "60s".
            var startDate = item.StartDate.HasValue ? " " + item.StartDate.Value.ToString("yyyy-MM-dd HH:mm:ss.FFF") : string.Empty;
            var interval = dataContext.MainViewDataContext.Interval.TotalMilliseconds;
            var duration = interval == 100 ? "100ms" : $"{interval / 1000:0}s";
            lcuStats.Title.Text = $"{item.MarkerType.Description}{startDate}, {item.Mid.OffsetName} {Properties.Resources.Text_Distribution}, {duration}";
            // Scaling runs before m_Bin is updated, so the range handler sets the bar thickness
            // with the old bin. The bin is chosen next, and the thickness is set again with it.
            OnAutoScaleAxes(null, null);
            m_Bin = dataContext.StatsMid.Axis360Degrees || dataContext.StatsMid.AxisPlusMinus90Degrees ? 1 : 0.1;
            series.BarThickness = (int)(GetXLength() / GetXRange()) + 1;
            lcuStats.EndUpdate();
        }

        /// <summary>
        /// Copies every grid record as one tab-separated line ending in CRLF, with no header row.
        /// Hidden fields and list-valued cells are skipped. Marker types print as their description
        /// and times as "yyyy-MM-dd HH:mm:ss.FFF". Durations use the "g" format. Floats print with
        /// one decimal, e.g. 12.345 gives "12.3", and NaN or null give an empty cell.
        /// </summary>
        private void OnCopyClipboard(object sender, RoutedEventArgs e)
        {
            var stringBuilder = new StringBuilder();
            var flag = true;
            foreach (var record in _grdMain.Records)
            {
                var dataRecord = (DataRecord)record;
                foreach (var item in dataRecord.Cells.Where(x => x.Field.Visibility == Visibility.Visible && x.Value is not System.Collections.IList))
                {
                    string text;
                    if (item.Value == null)
                    {
                        text = string.Empty;
                    }
                    else if (item.Value is MarkerTypeRow row)
                    {
                        text = row.Description;
                    }
                    else if (item.Value is DateTime time)
                    {
                        text = time.ToString("yyyy-MM-dd HH:mm:ss.FFF");
                    }
                    else if (item.Value is TimeSpan span)
                    {
                        text = span.ToString("g");
                    }
                    else if (item.Value is float f)
                    {
                        text = float.IsNaN(f) ? string.Empty : f.ToString("0.0");
                    }
                    else
                    {
                        text = item.Value.ToString();
                    }

                    if (flag)
                    {
                        _ = stringBuilder.Append(text);
                        flag = false;
                    }
                    else
                    {
                        _ = stringBuilder.Append("\t" + text);
                    }
                }

                flag = true;
                _ = stringBuilder.Append("\r\n");
            }

            try
            {
                Clipboard.Clear();
                Clipboard.SetText(stringBuilder.ToString());
            }
            catch (Exception ex)
            {
                _ = TaskDialog.ShowError(ex.Message, owner: this);
            }
        }

        /// <summary>
        /// Falls back to the Documents folder when the saved folder is gone. The suggested file
        /// name is the project name without extension plus the window title.
        /// </summary>
        private void OnExportToExcel(object sender, RoutedEventArgs e)
        {
            if (!Directory.Exists(m_LastDir))
            {
                m_LastDir = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            }

            var dlg = new SaveFileDialog
            {
                InitialDirectory = m_LastDir,
                Filter = "*.xlsx|*.xlsx",
                FilterIndex = 1
            };
            var dir = Project.Name;
            dlg.FileName = Path.GetFileNameWithoutExtension(dir) + " " + Title;
            dlg.OverwritePrompt = true;
            var result = dlg.ShowDialog();
            if (result == true)
            {
                // The folder is saved only after the workbook is written. A failed export shows an
                // error and returns before any file is opened.
                try
                {
                    export(_grdMain, Path.GetFileNameWithoutExtension(dlg.FileName), dlg.FileName, Infragistics.Documents.Excel.WorkbookFormat.Excel2007);
                    m_LastDir = new FileInfo(dlg.FileName).DirectoryName;
                    Properties.Settings.Default.LastStatsExportFolder = m_LastDir;
                    Properties.Settings.Default.Save();
                }
                catch (Exception ex)
                {
                    _ = TaskDialog.ShowError(ex.Message, owner: this);
                    return;
                }

                // Opens the workbook with its associated program through the shell. A failure here
                // is only a warning, since the file has already been saved.
                try
                {
                    _ = System.Diagnostics.Process.Start(new ProcessStartInfo { UseShellExecute = true, FileName = dlg.FileName });
                }
                catch (Exception ex)
                {
                    _ = TaskDialog.ShowWarning(ex.Message, owner: this);
                }
            }
        }

        /// <summary>
        /// Writes one worksheet. An optional block of configuration rows comes first, then a header
        /// row of visible field labels, then one row per data record. Columns follow the order of
        /// visible fields, so header and data cells line up by colIndex.
        /// </summary>
        private void export(XamDataGrid source, string sheetName, string fileName, Infragistics.Documents.Excel.WorkbookFormat format)
        {
            var workbook = new Infragistics.Documents.Excel.Workbook(format);

            // Sheet names are cut to 31 characters, the most Excel accepts for a worksheet name.
            if (sheetName.Length > 31)
            {
                sheetName = sheetName.Substring(0, 31);
            }

            var workbookSheet = workbook.Worksheets.Add(sheetName);
            workbookSheet.Columns[0].Width = 4000;
            workbookSheet.Columns[1].Width = 5000;
            var records = source.Records;
            var fieldLayout = source.FieldLayouts[0];
            var rowIndex = 0;
            var colIndex = 0;
            // Configuration block: a project-name row, one row per header-info pair and the "Ln
            // based on" row. Two increments then leave a blank row before the column headers.
            if (Properties.Settings.Default.ExportConfiguration)
            {
                workbookSheet.Rows[rowIndex].Cells[colIndex].Value = Properties.Resources.Label_ProjectName;
                workbookSheet.Rows[rowIndex].Cells[colIndex + 1].Value = sheetName;
                rowIndex++;
                if (DataContext is not StatsWindowDataContext dataContext)
                {
                    return;
                }

                if (dataContext.MainViewDataContext is not MainViewDataContext vdc)
                {
                    return;
                }

                foreach (var item in vdc.GetHeaderInfo())
                {
                    workbookSheet.Rows[rowIndex].Cells[colIndex].Value = item.Item1;
                    workbookSheet.Rows[rowIndex].Cells[colIndex + 1].Value = item.Item2;
                    rowIndex++;
                }

                workbookSheet.Rows[rowIndex].Cells[colIndex].Value = Properties.Resources.Text_LnBasedOnColon;
                workbookSheet.Rows[rowIndex].Cells[colIndex + 1].Value = dataContext.StatsMid.OffsetName;
                rowIndex++;
                rowIndex++;
            }

            foreach (var field in fieldLayout.Fields)
            {
                if (field.Visibility == Visibility.Visible)
                {
                    var name = field.Name;
                    var text = field.Label.ToString();
                    switch (name)
                    {
                        // Percentile headers are right-aligned and wrapped, because their labels
                        // contain a line break before the unit.
                        default:
                            workbookSheet.Rows[rowIndex].Cells[colIndex].Value = text;
                            workbookSheet.Rows[rowIndex].Cells[colIndex].CellFormat.Alignment = Infragistics.Documents.Excel.HorizontalCellAlignment.Right;
                            workbookSheet.Rows[rowIndex].Cells[colIndex].CellFormat.WrapText = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
                            workbookSheet.Rows[rowIndex].Cells[colIndex].CellFormat.VerticalAlignment = Infragistics.Documents.Excel.VerticalCellAlignment.Center;
                            setBorders(workbookSheet.Rows[rowIndex].Cells[colIndex].CellFormat);
                            break;
                        case "MarkerType":
                            workbookSheet.Rows[rowIndex].Cells[colIndex].Value = text;
                            workbookSheet.Rows[rowIndex].Cells[colIndex].CellFormat.VerticalAlignment = Infragistics.Documents.Excel.VerticalCellAlignment.Center;
                            setBorders(workbookSheet.Rows[rowIndex].Cells[colIndex].CellFormat);
                            break;
                        case "StartDate":
                            workbookSheet.Rows[rowIndex].Cells[colIndex].Value = text;
                            workbookSheet.Rows[rowIndex].Cells[colIndex].CellFormat.VerticalAlignment = Infragistics.Documents.Excel.VerticalCellAlignment.Center;
                            setBorders(workbookSheet.Rows[rowIndex].Cells[colIndex].CellFormat);
                            break;
                        case "Duration":
                            workbookSheet.Rows[rowIndex].Cells[colIndex].Value = text;
                            workbookSheet.Rows[rowIndex].Cells[colIndex].CellFormat.VerticalAlignment = Infragistics.Documents.Excel.VerticalCellAlignment.Center;
                            setBorders(workbookSheet.Rows[rowIndex].Cells[colIndex].CellFormat);
                            break;
                    }

                    colIndex++;
                }
            }

            // rowIndex is incremented before each record is written, so the first data row sits
            // directly under the header row.
            var drs = records.OfType<DataRecord>().ToList();
            foreach (var record in drs)
            {
                rowIndex++;
                colIndex = 0;
                // A row is bold when it has no start date, or when its marker type has ID 1001.
                // Rows with a start date and any other marker type are not bold.
                var excelDefaultableBoolean = (record.Cells["StartDate"].Value != null && !(record.Cells["MarkerType"].Value is MarkerTypeRow mt && mt.ID == 1001)) ? Infragistics.Documents.Excel.ExcelDefaultableBoolean.False : Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
                foreach (var field in fieldLayout.Fields)
                {
                    if (field.Visibility == Visibility.Visible)
                    {
                        var name = field.Name;
                        switch (name)
                        {
                            default:
                                // Percentile cells are written rounded to one decimal. NaN and
                                // missing values leave the cell empty.
                                var num = (float?)record.Cells[name].Value;
                                workbookSheet.Rows[rowIndex].Cells[colIndex].Value = num.HasValue ? float.IsNaN(num.Value) ? null : Math.Round(num.Value, 1) : null;
                                workbookSheet.Rows[rowIndex].Cells[colIndex].CellFormat.Font.Bold = excelDefaultableBoolean;
                                workbookSheet.Rows[rowIndex].Cells[colIndex].CellFormat.Alignment = Infragistics.Documents.Excel.HorizontalCellAlignment.Right;
                                break;
                            case "MarkerType":
                                var row = record.Cells[name].Value as MarkerTypeRow;
                                if (row != null)
                                {
                                    workbookSheet.Rows[rowIndex].Cells[colIndex].Value = row.Description;
                                    workbookSheet.Rows[rowIndex].Cells[colIndex].CellFormat.Font.Bold = excelDefaultableBoolean;
                                }

                                break;
                            case "StartDate":
                                workbookSheet.Rows[rowIndex].Cells[colIndex].Value = record.Cells[name].Value;
                                workbookSheet.Rows[rowIndex].Cells[colIndex].CellFormat.Font.Bold = excelDefaultableBoolean;
                                break;
                            case "Duration":
                                workbookSheet.Rows[rowIndex].Cells[colIndex].Value = ((TimeSpan)record.Cells[name].Value).ToString("g");
                                workbookSheet.Rows[rowIndex].Cells[colIndex].CellFormat.Font.Bold = excelDefaultableBoolean;
                                break;
                        }

                        colIndex++;
                    }
                }
            }

            workbook.Save(fileName);
        }

        /// <summary>
        /// Gives a cell black borders in the default line style on all four sides, copied from the
        /// bottom border.
        /// </summary>
        private static void setBorders(Infragistics.Documents.Excel.IWorksheetCellFormat format)
        {
            format.BottomBorderColorInfo = System.Drawing.Color.Black;
            format.TopBorderColorInfo = format.BottomBorderColorInfo;
            format.LeftBorderColorInfo = format.BottomBorderColorInfo;
            format.RightBorderColorInfo = format.BottomBorderColorInfo;
            format.BottomBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Default;
            format.TopBorderStyle = format.BottomBorderStyle;
            format.LeftBorderStyle = format.BottomBorderStyle;
            format.RightBorderStyle = format.BottomBorderStyle;
        }

        /// <summary>
        /// Opens help for the command's parameter, or 7000 when it has none. A hit test at the
        /// mouse position, relative to the sender, may switch the topic first. ShowHelp therefore
        /// reads m_Parameter only after the callback has run.
        /// </summary>
        private void OnHelpExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            m_Parameter = e.Parameter;
            m_Parameter ??= 7000;

            var p = Mouse.GetPosition(sender as IInputElement);
#pragma warning disable CS8625
            VisualTreeHelper.HitTest(this, null,
                new HitTestResultCallback(HitTestCallback),
                new PointHitTestParameters(p));
#pragma warning restore CS8625
            MainWindow.ShowHelp(m_Parameter);
        }

        /// <summary>
        /// When the visual under the pointer has chkChart or chkResult as its parent, the help
        /// topic becomes 7001 and the hit test stops; otherwise the search continues.
        /// </summary>
        public HitTestResultBehavior HitTestCallback(HitTestResult result)
        {
            if (Equals(VisualTreeHelper.GetParent(result.VisualHit), chkChart) || Equals(VisualTreeHelper.GetParent(result.VisualHit), chkResult))
            {
                m_Parameter = 7001;
                return HitTestResultBehavior.Stop;
            }
            return HitTestResultBehavior.Continue;
        }

        /// <summary>
        /// Opens the scale dialog pre-filled with the limits currently in effect: the computed ones
        /// in auto mode, the stored manual ones otherwise. On OK the dialog's values are stored and
        /// the axes are rescaled.
        /// </summary>
        private void OnScaleAxes(object sender, RoutedEventArgs e)
        {
            if (DataContext is not StatsWindowDataContext dataContext)
            {
                return;
            }

            var windowa = new StatsZoomWindow();
            if (windowa.DataContext is not StatsZoomDataContext vdc)
            {
                return;
            }

            windowa.Owner = this;
            vdc.Auto = dataContext.AutoSize;
            if (vdc.Auto)
            {
                vdc.MinX = m_MinX;
                vdc.MaxX = m_MaxX;
                vdc.MaxY = m_MaxY;
            }
            else
            {
                vdc.MinX = dataContext.MinManualX;
                vdc.MaxX = dataContext.MaxManualX;
                vdc.MaxY = dataContext.MaxManualY;
            }
            if (windowa.ShowDialog() == true)
            {
                dataContext.AutoSize = vdc.Auto;
                dataContext.MinManualX = vdc.MinX;
                dataContext.MaxManualX = vdc.MaxX;
                dataContext.MaxManualY = vdc.MaxY;
                // A reversed X pair is swapped, so min 80 and max 20 become 20–80. A negative Y
                // maximum is replaced with 0.1.
                if (dataContext.MaxManualX < dataContext.MinManualX)
                {
                    var v = dataContext.MaxManualX;
                    dataContext.MaxManualX = dataContext.MinManualX;
                    dataContext.MinManualX = v;
                }
                if (dataContext.MaxManualY < 0)
                {
                    dataContext.MaxManualY = 0.1;
                }
                OnAutoScaleAxes(sender, e);
            }
        }

        /// <summary>
        /// A new statistics type without results clears the selection and the chart. With results,
        /// the columns are rebuilt and the first record is selected.
        /// </summary>
        private void OnTypeOfStatisticsChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DataContext is not StatsWindowDataContext dataContext)
            {
                return;
            }

            if (dataContext.Stats == null)
            {
                dataContext.SelectedItem = null;
                ResetChart();
                return;
            }

            ApplyResult();
            SelectFirstRecordInGrid();
        }

        /// <summary>
        /// Rebuilds the distributions from the data context, then either clears the view or
        /// refreshes the columns and selects the first record, as on a type change.
        /// </summary>
        private void OnRecalculateStatsClick(object sender, RoutedEventArgs e)
        {
            if (DataContext is not StatsWindowDataContext dataContext)
            {
                return;
            }

            dataContext.Stats = dataContext.GetDistributions();
            if (dataContext.Stats == null)
            {
                dataContext.SelectedItem = null;
                ResetChart();
                return;
            }

            ApplyResult();
            SelectFirstRecordInGrid();
        }
    }
}
