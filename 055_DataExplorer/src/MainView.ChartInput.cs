using System;
using System.CodeDom.Compiler;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using Microsoft.Win32;
using ControlAssets;
using ControlAssets.ColorPickers;
using DataExplorer.DAL;
using DataExplorer.Properties;
using DSPLibrary;
using LightningChartLib.WPF.Charting;
using LightningChartLib.WPF.Charting.Annotations;
using LightningChartLib.WPF.Charting.Axes;
using LightningChartLib.WPF.Charting.Borders;
using LightningChartLib.WPF.Charting.Data;
using LightningChartLib.WPF.Charting.Editors;
using LightningChartLib.WPF.Charting.Markers;
using LightningChartLib.WPF.Charting.Performance.Bulge;
using LightningChartLib.WPF.Charting.Performance.Utils;
using LightningChartLib.WPF.Charting.SeriesXY;
using LightningChartLib.WPF.Charting.Titles;
using LightningChartLib.WPF.Charting.Tools;
using LightningChartLib.WPF.Charting.Views.ViewXY;
using DataExplorer.CS;
using TordeZo;
using TordeZo.Math;
using DataGridCellInfo = System.Windows.Controls.DataGridCellInfo;
using AnnotationBase = LightningChartLib.WPF.Charting.Annotations.AnnotationBase;
using AxisBase = LightningChartLib.WPF.Charting.Axes.AxisBase;
using AxisX = LightningChartLib.WPF.Charting.Axes.AxisX;
using Band = LightningChartLib.WPF.Charting.SeriesXY.Band;
using ConstantLine = LightningChartLib.WPF.Charting.SeriesXY.ConstantLine;
using Size = System.Windows.Size;
using Point = System.Windows.Point;
using DpiHelper = LightningChartLib.WPF.Charting.DpiHelper;
using MediaPlayer = TordeZo.Media.MediaPlayer;
namespace DataExplorer
{
    /// <summary>
    /// The main view containing all user controls for interactively analysing a measurement.
    /// </summary>
    public partial class MainView : UserControl, IDisposable, IComponentConnector, IStyleConnector
    {
        private void MainChart_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var mainViewDataContext = DataContext as MainViewDataContext;
            if (mainViewDataContext == null) return;
            if (mainViewDataContext.EditMarker != null && sender == this.MainChart)
            {
                Point p = e.GetPosition(this.MainChart);
                // First throws if no band is tagged with the edited marker, so EditMarker must
                // always have a band on the main chart.
                if (!this.MainChart.ViewXY.Bands.First(b => ReferenceEquals(b.Tag, mainViewDataContext.EditMarker)).IsPositionOver((int)p.X, (int)p.Y, true))
                {
                    var ex = p.X - this.EditStartPosition.X;
                    var ey = p.Y - this.EditStartPosition.Y;
                    // Saves the edited marker only when the double click falls outside its band
                    // and within 5 px of where editing started. For example, a distance of 3 px
                    // saves and 6 px does not.
                    if (Math.Sqrt(ex * ex + ey * ey) < 5) this.SaveEditingMarker();
                }
            }
            var now = DateTime.Now;
            // A second double click on the same sender within 200 ms removes a marker instead of
            // adding one. The sender is held through a WeakReference so this bookkeeping never
            // keeps a chart alive.
            if ((now - this.LastDoubleClick).TotalMilliseconds < 200 && this.LastSender != null && this.LastSender.IsAlive && this.LastSender.Target == sender)
            {
                this.RemoveMarkerOrRunningMarker(mainViewDataContext);
                return;
            }
            this.LastDoubleClick = now;
            this.LastSender = new WeakReference(sender);

            if (this._chkMarkers.IsChecked == true && this.vMarker != null)
                try
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    this.StopTimstampMarking(); // this is a must, otherwise SaveEditingMarker will create another marker at the end point of the former marker
                    // Passes the two stored axis positions, converted to times, together with the
                    // marker type chosen in the combo box.
                    mainViewDataContext.AddMarker(this.MainChart.ViewXY.XAxes[0].AxisValueToDateTime(this.ticked), this.MainChart.ViewXY.XAxes[0].AxisValueToDateTime(this.midmarker), mainViewDataContext.NewMarkerType);
                    this.UpdateMarkerViewsFromMidsList(mainViewDataContext, mainViewDataContext.MidsList);
                    this._chkMarkers.IsChecked = false;
                    this.Cursor = null;
                    this.RestoreMouseCursor();
                    this.RenderMarkerRows();
                    this.UpdateMarkerView(mainViewDataContext, false);
                    SelectLastMarker(mainViewDataContext);
                }
                finally
                {
                    // Runs even if adding the marker throws, so the wait cursor never stays on.
                    Mouse.OverrideCursor =  null;
                }
        }

        private void MainChart_PreviewMouseMove(object sender, MouseEventArgs e) {
            var mainViewDataContext = DataContext as MainViewDataContext;
            if (mainViewDataContext == null) return;
            // Ignores mouse moves while the view is updating.
            if (this.MainChart == null || this._updating) return;
            var ch = (LightningChart)sender;
            Point mousePosition = Mouse.GetPosition(ch);
            if (ch == this.MainChart) HighlightCurve(mousePosition);
            // In audio mode the data cursor follows playback, not the mouse.
            if (mainViewDataContext.Cursor.AudioMode) return;
            this.SetDataCursorBindings(mainViewDataContext,mousePosition, ch);
            // set cursor line to current position during marking
            if (this._chkMarkers.IsChecked == true && this.vMarker != null) this.SetMarkerCursorLine(mousePosition, mainViewDataContext);
        }

#if DUPLICATE_MEMBER // a repeat: the fuller copy of HighlightCurve is in MainView.ChartInputAndCommands.xaml.cs
        private void HighlightCurve(Point mousePosition) {
            if (!Settings.Default.HighlightCurve) return;
            var series = this.MainChart.ViewXY.SampleDataSeries.OfType<PointLineSeriesBase>().FirstOrDefault(s => mousePosition.IsClose(s));
            // Resets the previous curve to the normal 1.5 width, along with the first series
            // sharing its MidRow, before a new one is highlighted at 2.5.
            if (this.seriesHighlighted != null && this.seriesHighlighted != series) 
            {
                this.seriesHighlighted.LineStyle.Width = 1.5d;
                var mr = (MidRow)this.seriesHighlighted.Tag;
                mr.IsHighlighted = false;
                this.MainChart.ViewXY.SampleDataSeries.OfType<PointLineSeriesBase>().First(s => ReferenceEquals(s.Tag, mr)).LineStyle.Width = 1.5d;
            }
            if (series != null && this.seriesHighlighted != series) 
            {
                series.LineStyle.Width = 2.5d;
                var mr = (MidRow)series.Tag;
                mr.IsHighlighted = true;
                this.MainChart.ViewXY.SampleDataSeries.OfType<PointLineSeriesBase>().First(s => ReferenceEquals(s.Tag, mr)).LineStyle.Width = 2.5d;
            }
            // Assigned even when null, so moving away from every curve clears the highlight.
            seriesHighlighted = series;
        }
#endif

        private void MainChart_MouseLeave(object sender, MouseEventArgs e)
        {
            var mainViewDataContext = DataContext as MainViewDataContext;
            if (mainViewDataContext != null)
            {
                // A locked cursor or audio mode keeps the context menu and cursor as they are when
                // the mouse leaves.
                if (mainViewDataContext.Cursor.Locked || mainViewDataContext.Cursor.AudioMode) return;
            }
            if (!(MainChartMenu.IsOpen))
            {
                this.FillContextMenu(mainViewDataContext);
                if (mainViewDataContext != null) this.RestoreMarkerCursor(mainViewDataContext);
            }
            // Leaving the chart ends marking in progress and selects the latest marker.
            if (this._chkMarkers.IsChecked == true && this.vMarker != null)
            {
                this.StopTimstampMarking();
                this.SelectLastMarker(mainViewDataContext);
            }
            this.Cursor = null;
        }

        private void MainChart_MouseEnter(object sender, MouseEventArgs e)
        {
            // Focuses the chart so its key handlers receive keyboard input.
            this.MainChart.Focus();
            if (this._chkMarkers.IsChecked == true) this.Cursor = this.markerCursor;
        }

        private void MainChart_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Left:
                    this.SetCursorAxis(CursorAxis.Left);
                    if (this.vMarker != null)
                    {
                        var mainViewDataContext = DataContext as MainViewDataContext;
                        if (mainViewDataContext == null) return;
                        Point mousePosition = Mouse.GetPosition((IInputElement)sender);
                        SetMarkerCursorLine(mousePosition, mainViewDataContext);
                    }
                    break;
                case Key.Right:
                    this.SetCursorAxis(CursorAxis.Right);
                    if (this.vMarker != null)
                    {
                        var mainViewDataContext = DataContext as MainViewDataContext;
                        if (mainViewDataContext == null) return;
                        Point mousePosition = Mouse.GetPosition((IInputElement)sender);
                        SetMarkerCursorLine(mousePosition, mainViewDataContext);
                    }
                    break;
                case Key.D0:
                case Key.NumPad0:
                case Key.D1:
                case Key.NumPad1:
                case Key.D2:
                case Key.NumPad2:
                case Key.D3:
                case Key.NumPad3:
                case Key.D4:
                case Key.NumPad4:
                case Key.D5:
                case Key.NumPad5:
                case Key.D6:
                case Key.NumPad6:
                case Key.D7:
                case Key.NumPad7:
                case Key.D8:
                case Key.NumPad8:
                case Key.D9:
                case Key.NumPad9:
                    // Add new marker
                    var m = DataContext as MainViewDataContext;
                    if (m == null) return;
                    // Markers can only be added to a writable measurement.
                    if (!m.IsWritable) return;
                    // NumPad keys come after D9 in the Key enum, so each group is offset from its
                    // own zero key. For example, NumPad3 - NumPad0 = 3 and D7 - D0 = 7, giving a
                    // marker type index from 0 to 9.
                    int index = (int)e.Key - (int)(e.Key > Key.D9 ? Key.NumPad0 : Key.D0);
                    this._cboNewMarkerType.SelectedIndex = index;
                    this._chkMarkers.IsChecked = true;
                    this.RestoreMouseCursor();
                    LightningChart ch = GetChartUnderMouse();
                    // Called with null arguments to apply the marker cursor at once, without
                    // waiting for the mouse to re-enter.
                    if (this.MainChart.Equals(ch)) this.MainChart_MouseEnter(this.MainChart, null);
                    if (this.SpectrogramChart.Equals(ch)) this.SpectrogramChart_MouseEnter(this.SpectrogramChart, null);
                    break;
                case Key.LeftShift:
                case Key.RightShift:
                {
                    // show popup to change cursor position
                    var mainViewDataContext = DataContext as MainViewDataContext;
                    if (mainViewDataContext == null) return;
                    LightningChart chart = GetChartUnderMouse();
                    // The cursor popup opens only on the main chart and only while the cursor is
                    // not locked. It appears 16 px right of and below the mouse.
                    if (!mainViewDataContext.Cursor.Locked && this.MainChart.Equals(chart))
                    {
                        var position = Mouse.GetPosition(chart);
                        this._popCursor.VerticalOffset = position.Y + 16;
                        this._popCursor.HorizontalOffset = position.X + 16;
                        this._popCursor.IsOpen = true;
                    }
                    break;
                }
                case Key.LeftCtrl:
                case Key.RightCtrl:
                    // Holding Ctrl turns the primary mouse button into zoom on both charts.
                    this.MainChart.ViewXY.ZoomPanOptions.DevicePrimaryButtonAction = UserInteractiveDeviceButtonAction.Zoom;
                    this.SpectrogramChart.ViewXY.ZoomPanOptions.DevicePrimaryButtonAction = UserInteractiveDeviceButtonAction.Zoom;
                    break;
            }
        }

#if DUPLICATE_MEMBER // a repeat: the fuller copy of MainChart_KeyDown is in MainView.ChartInputAndCommands.xaml.cs
        private void MainChart_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl) {
                RestoreCursors(sender, null);
                return;
            }
            // close the cursor popup
            if (e.Key == Key.LeftShift || e.Key == Key.RightShift) this._popCursor.IsOpen = false;
        }
#endif

        /// <summary>
        /// The current plot area width in pixels
        /// </summary>
        private double GetPlotAreaWidth()
        {
            // For example, a chart 1000 px wide with margins of 60 and 20 gives 920.
            return this.MainChart.RenderSize.Width - (this.MainChart.ViewXY.Margins.Left + this.MainChart.ViewXY.Margins.Right);
        }

#if DUPLICATE_MEMBER // a repeat: the fuller copy of FocusChart is in MainView.ChartInputAndCommands.xaml.cs
        public void FocusChart() {
            MainChart.Focus();
        }
#endif

        private void View_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ChartsWidthInfo.Text = GetPlotAreaWidth().ToString();
            // Data is reloaded on resize only while the view is visible.
            if (this.Visibility == Visibility.Visible) LoadData(false);
            // Keeps the annotation 5 px left of the plot's right edge, converted from
            // device-independent units to pixels.
            this.annCurveInfo.LocationScreenCoords.X = DpiHelper.DipToPx((float)(this.MainChart.ActualWidth - this.MainChart.ViewXY.Margins.Right),true) - 5;
        }


        /// <summary>
        /// Toggle the visibility of the legend
        /// </summary>
        private void btnLegend_Click(object sender, RoutedEventArgs e)
        {
            this.MainChart.ViewXY.LegendBoxes[0].Visible = !this.MainChart.ViewXY.LegendBoxes[0].Visible;
            var mainViewDataContext = DataContext as MainViewDataContext;
            // The legend toggles in any case, but its state is stored only for a writable
            // measurement.
            if (mainViewDataContext != null && mainViewDataContext.IsWritable)
            {
                mainViewDataContext.ShowLegend = this.MainChart.ViewXY.LegendBoxes[0].Visible;
                // Holding Shift while toggling also moves the legend to the bottom right.
                if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift)) this.MainChart.ViewXY.LegendBoxes[0].Position = LegendBoxPositionXY.BottomRight;
                mainViewDataContext.UpdateUserSettings();
            }
        }

        private void ConstantLines_Click(object sender, RoutedEventArgs e)
        {
            var mainViewDataContext = this.DataContext as MainViewDataContext;
            if (mainViewDataContext == null) return;
            var cls = new ConstantLinesWindow{Owner = Application.Current.MainWindow};
            var clsdc = cls.DataContext as ConstantLinesDataContext;
            if (clsdc == null) return;
            // The dialog edits copies, so cancelling leaves the stored lines unchanged.
            clsdc.ConstantLines = mainViewDataContext.ConstantLines.Select(l => new ConstantLineRow 
            { 
                Block = l.Block, 
                Channel = l.Channel,
                Enabled = l.Enabled, 
                Label = l.Label, 
                Unit = l.Unit, 
                UnitI1 = l.UnitI1, 
                UnitI2 = l.UnitI2,
                Value = l.Value, 
                Description = l.Description,
                Color = l.Color 
            }).ToList();
            // Disabled while the modal dialog is open and re-enabled after it closes.
            IsEnabled = false;
            if (cls.ShowDialog() == true) {
                // Writes the edited rows back by index. The dialog list must keep the order of
                // ConstantLines and must not hold more rows than it.
                for (int i = 0; i < clsdc.ConstantLines.Count; i++) {
                    var newLine = clsdc.ConstantLines[i];
                    mainViewDataContext.ConstantLines[i].Enabled = newLine.Enabled;
                    // Rounds to one decimal away from zero, e.g. 2.25 becomes 2.3 and -2.25
                    // becomes -2.3.
                    mainViewDataContext.ConstantLines[i].Value = Math.Round(newLine.Value, 1, MidpointRounding.AwayFromZero);
                    mainViewDataContext.ConstantLines[i].Description = newLine.Description;
                    mainViewDataContext.ConstantLines[i].Color = newLine.Color;
                    mainViewDataContext.UpdateConstantLine(mainViewDataContext.ConstantLines[i]);
                }
                this.UpdateMarkerView(mainViewDataContext, false);
            }
            IsEnabled = true;
        }

        private void cline_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            var mainViewDataContext = this.DataContext as MainViewDataContext;
            if (mainViewDataContext == null) return;
            var cline = sender as ConstantLine;
            if (cline == null) return;
            // First throws if no constant line is tagged with this chart line.
            var match = mainViewDataContext.ConstantLines.First(line => ReferenceEquals(line.Tag, cline));
            // Snaps small drags back: if the dragged value is within 0.09 of the stored value, the
            // stored value is kept. Otherwise it is rounded to one decimal with Math.Round's
            // default midpoint-to-even rule, unlike the away-from-zero rounding in the dialog
            // path. For example, stored 3.0 dragged to 3.05 stays 3.0, and dragged to 3.27 becomes
            // 3.3.
            double val = Math.Round(Math.Abs(match.Value - cline.Value) < 0.09 ? match.Value : cline.Value, 1);
            // Detaches the handler while writing the snapped value back, so the assignment does
            // not re-enter this method.
            cline.ValueChanged -= this.cline_ValueChanged;
            cline.Value = val;
            cline.ValueChanged += this.cline_ValueChanged;
            cline.Title.Text = $"{match.Description}{val:0.0}";
            match.Value = val;
            mainViewDataContext.UpdateConstantLine(match);
        }
        #region Audio playback

        private void MainChart_MouseUpdown(object sender, MouseEventArgs e)
        {
            // Counts as pressed only for the left button without the right one, so right-click
            // menus do not start playback.
            this._mouseDown = e.LeftButton == MouseButtonState.Pressed && e.RightButton != MouseButtonState.Pressed;
        }

        private void AudioOverview_MouseEnter(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void AudioOverview_MouseLeave(object sender, MouseEventArgs e)
        {
            RestoreMouseCursor();
        }

        private void RestoreMouseCursor()
        {
            this.Cursor = null;
        }

        private void AudioChart_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            Point p = e.GetPosition(this.AudioChart);
            this.AudioChart.ViewXY.XAxes[0].CoordToValue((int)p.X, out var value, false, true);
            var ticks = this.AudioChart.ViewXY.XAxes[0].AxisValueToDateTime(value);
            var mainViewDataContext = this.DataContext as MainViewDataContext;
            if (mainViewDataContext == null) return;
            // Takes the last entry in list order whose SetDate is not after the pointed time.
            // Playback follows the mouse only while the left button alone is held.
            AudioRow audio = mainViewDataContext.Audio.LastOrDefault(a => a.SetDate <= ticks);
            if (audio != null && this._mouseDown)
            {
                try
                {
                    this.PlayAudio(audio, ticks);
                }
                catch (Exception ex)
                {
                    // On a playback error the message is shown and playback is stopped, so the
                    // player is not left half started.
                    TaskDialog.ShowError(ex.Message);
                    StopAudio();
                }
            }
        }

        private void AudioChart_PreviewMouseDown(object sender, MouseEventArgs e)
        {
            RestoreMouseCursor();
            var mainViewDataContext = this.DataContext as MainViewDataContext;
            if (mainViewDataContext != null) {
                if (mainViewDataContext.Cursor.Locked || mainViewDataContext.Cursor.AudioMode) return;
            }
            if (!(this.AudioChartMenu.IsOpen)) this.FillContextMenu(mainViewDataContext);
        }

        private void AudioChart_RightClick(object sender, MouseEventArgs e)
        {
            var mainViewDataContext = this.DataContext as MainViewDataContext;
            if (mainViewDataContext == null) return;
            if (mainViewDataContext.Cursor.AudioMode)
            {
                // The current audio time is the recording start plus the player position.
                var ticks = mainViewDataContext.Cursor.Audio.StartDate + this.MyMediaElement.Position;
                this.AudioDataCursor.ValueAtXAxis = -1;
                this.UpdateAudioValues(mainViewDataContext, ticks, double.NaN);
            }
        }

        private void btnPlayAudio_Click(object sender, RoutedEventArgs e) {
            var mainViewDataContext = this.DataContext as MainViewDataContext;
            if (mainViewDataContext == null) return;
            var audio = this._mnuPlay.DataContext as AudioRow;
            if (audio == null) return;
            var start = audio.StartDate;
            var end = audio.EndDate;
            // Clamps the analysed span to the overlap of the recording and the viewed range. For
            // example, audio 10:00–10:05 with view 10:02–10:10 gives 10:02–10:05.
            if (mainViewDataContext.StartDate >= start) start = mainViewDataContext.StartDate;
            if (mainViewDataContext.EndDate <= end) end = mainViewDataContext.EndDate;
            FftAndToneAnalysis(audio, start, end);
        }

        private void btnPlayMarkerAudio_Click(object sender, RoutedEventArgs e)
        {
            if (!(sender is MenuItem button)) return;
            var mainViewDataContext = this.DataContext as MainViewDataContext;
            if (mainViewDataContext == null) return;
            if (!(button.DataContext is MarkerRow marker)) return;
            var audio = button.Tag as AudioRow;
            if (audio == null) return;
            var start = marker.StartDate;
            var end = marker.EndDate;
            FftAndToneAnalysis(audio, start, end);
        }

#if DUPLICATE_MEMBER // a repeat: the fuller copy of FftAndToneAnalysis is in MainView.ChartInputAndCommands.xaml.cs
        public void FftAndToneAnalysis(AudioRow audio, DateTime start, DateTime end)
        {
            var mainViewDataContext = this.DataContext as MainViewDataContext;
            if (mainViewDataContext == null) return;
            var dialog = new ToneAnalysisWindow{Project = this.ProjectFile, Owner = Application.Current.MainWindow};
            var toneAnalyserContext = dialog.DataContext as ToneAnalysisWindowDataContext;
            if (toneAnalyserContext == null) return;
            toneAnalyserContext.Init(mainViewDataContext);
            // The third argument is the recording length capped at 1000 ms. A 400 ms recording
            // passes 400 ms, and a 3 s recording passes 1000 ms.
            toneAnalyserContext.SetMinMax(audio.StartDate, audio.EndDate, TimeSpan.FromMilliseconds(Math.Min(1000, (audio.EndDate - audio.StartDate).TotalMilliseconds)), audio.SampleRate);
            toneAnalyserContext.StartDate = start;
            toneAnalyserContext.EndDate = end;
            toneAnalyserContext.FftPostWeighting = mainViewDataContext.FftPostWeighting;
            toneAnalyserContext.ToneAnalysisStandard = mainViewDataContext.ToneAnalysisStandard;
            toneAnalyserContext.ToneSeekCriterion = mainViewDataContext.ToneSeekCriterion;
            var directoryName = Path.GetFileNameWithoutExtension(this.ProjectFile.Name);
            // The WAV file lies in a folder named after the project file without extension, next
            // to that file. For example, project Test.xyz and audio ID 42 give Test\42.wav.
            toneAnalyserContext.FileName = Path.Combine(this.ProjectFile.Directory.FullName, Path.Combine(directoryName, audio.ID + ".wav"));
            dialog.FftSpectrum.Title.Text = string.Format("FFT({0})", toneAnalyserContext.FftPostWeighting);
            dialog.SetMaximumX(audio.SampleRate);
            this.IsEnabled = false;
            dialog.ShowDialog();
            this.IsEnabled = true;
            // Settings are copied back however the dialog was closed, then persisted.
            mainViewDataContext.FftPostWeighting = toneAnalyserContext.FftPostWeighting;
            mainViewDataContext.ToneAnalysisStandard = toneAnalyserContext.ToneAnalysisStandard;
            mainViewDataContext.ToneSeekCriterion = toneAnalyserContext.ToneSeekCriterion;
            mainViewDataContext.UpdateToneAnalysis();
        }
#endif

        #region MediaCommands

        private void MainWindow_PlayCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Reacts only when the command comes from the main window. Audio is stopped before
            // marking and cursor locks are reset.
            if (!(sender is MainWindow)) return;
            this.StopAudio();
            var mainViewDataContext = this.DataContext as MainViewDataContext;
            if (mainViewDataContext == null) return;
            if (this._chkMarkers.IsChecked == true)
            {
                this._chkMarkers.IsChecked = false;
                if (this.vMarker != null)
                {
                    this.StopTimstampMarking(); // this is a must, otherwise SaveEditingMarker will create another marker at the end point of the former marker
                    this.SelectLastMarker(mainViewDataContext);
                }
                this.RestoreMouseCursor();
                this.Cursor = null;
            }
            // A visible marker bar means marking may be running on the spectrogram, so it is ended
            // there too.
            if (this._grdMarkerBar.Visibility == Visibility.Visible)
                this.SpectrogramChart_MouseLeave(sender, null);
            mainViewDataContext.Cursor.Locked = false;
            if (mainViewDataContext.Cursor.MarkerLocked)
            {
                mainViewDataContext.Cursor.MarkerLocked = false;
                this.RestoreMarkerCursor(mainViewDataContext);
                this.UpdateMarkerView(mainViewDataContext, false);
                this.SelectLastMarker(mainViewDataContext);
            }
            this.UpdateAudioDataCursor(mainViewDataContext);
        }

        private void MainWindow_PlayCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Decides only for the main window as source. The command is enabled just while audio
            // is playing or paused.
            if (e.OriginalSource is MainWindow)
            {
                if (this.MyMediaElement != null)
                {
                    if (this.myPlayer.IsPlaying || this.myPlayer.IsPaused)
                    {                       
                        e.CanExecute = true;
                        return;
                    }
                }
                e.CanExecute = false;
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Shows or hides the audio entries of the context menus for the given mouse position
        /// </summary>
        private void UpdateAudioMenuItems(MainViewDataContext mainViewDataContext, Point mousePosition)
        {
            this.MainChart.ViewXY.XAxes[0].CoordToValue((int)mousePosition.X, out var value, false, true);
            var ticks = this.MainChart.ViewXY.XAxes[0].AxisValueToDateTime(value);
            // Takes the first recording whose span contains the time, both ends inclusive.
            var audio = mainViewDataContext.Audio.FirstOrDefault(a => a.StartDate <= ticks && ticks <= a.EndDate);
            if (audio != null)
            {
                this._mnuPlay.Visibility = Visibility.Visible;
                this._mnuPlay.DataContext = audio;
                this._mnuPlay.Tag = ticks;
                this._mnuBrowseAudio.Header = string.Format(DataExplorer.Properties.Resources.Text_BrowseToWav, audio.ID);
                this._mnuBrowseAudio.Tag = audio.ID;
                this._mnuBrowseAudio.Visibility = Visibility.Visible;
                this._mnuSeparatorBrowse.Visibility = Visibility.Visible;
                // Tone analysis is offered but disabled for recordings made with automatic gain
                // control.
                this._mnuToneAnalysis.IsEnabled = !audio.AutomaticGainControl;
                this._mnuToneAnalysis.Visibility = Visibility.Visible;
            }
            else
            {
                this._mnuBrowseAudio.Visibility = Visibility.Collapsed;
                this._mnuSeparatorBrowse.Visibility = Visibility.Collapsed;
                this._mnuPlay.Visibility = Visibility.Collapsed;
                this._mnuToneAnalysis.Visibility = Visibility.Collapsed;
            }
            bool audioMode = mainViewDataContext.Cursor.AudioMode;
            // Pause shows only while playing and Continue only while paused, both only in audio
            // mode.
            this._mnuPause.Visibility = audioMode && this.myPlayer.IsPlaying ? Visibility.Visible : Visibility.Collapsed;
            this._mnuContinue.Visibility = audioMode && this.myPlayer.IsPaused ? Visibility.Visible : Visibility.Collapsed;
            this._mnuStop.Visibility = audioMode ? Visibility.Visible : Visibility.Collapsed;
            this._mnuSeparator.Visibility = SeparatorVisibility(this._mnuPlay, this._mnuPause, this._mnuContinue, this._mnuStop);

            // audio chart menu mirrors the main chart menu
            this._mnuPlayAudio.Visibility = this._mnuPlay.Visibility;
            this._mnuPauseAudio.Visibility = this._mnuPause.Visibility;
            this._mnuContinueAudio.Visibility = this._mnuContinue.Visibility;
            this._mnuStopAudio.Visibility = this._mnuStop.Visibility;
            this._mnuSeparatorAudio.Visibility = SeparatorVisibility(this._mnuPlayAudio, this._mnuPauseAudio, this._mnuContinueAudio, this._mnuStopAudio);

            // spectrogram menu mirrors the main chart menu
            this._mnuPlaySpectrogram.Visibility = this._mnuPlay.Visibility;
            this._mnuPauseSpectrogram.Visibility = this._mnuPause.Visibility;
            this._mnuContinueSpectrogram.Visibility = this._mnuContinue.Visibility;
            this._mnuStopSpectrogram.Visibility = this._mnuStop.Visibility;
            this._mnuSeparatorSpectrogram.Visibility = SeparatorVisibility(this._mnuPlaySpectrogram, this._mnuPauseSpectrogram, this._mnuContinueSpectrogram, this._mnuStopSpectrogram);
        }

        /// <summary>
        /// A separator is visible as soon as one of its menu items is visible
        /// </summary>
        private static Visibility SeparatorVisibility(params UIElement[] items)
        {
            // Reads the items' current Visibility, so callers must set every item before computing
            // its separator.
            return items.Any(item => item.Visibility == Visibility.Visible) ? Visibility.Visible : Visibility.Collapsed;
        }

#if DUPLICATE_MEMBER // a repeat: the fuller copy of MyMediaElement is in MainView.ChartInputAndCommands.xaml.cs
        public MediaPlayer MyMediaElement
        {
            get { return this.myPlayer; }
        }
#endif
    }
}
