/*
 * Handles mouse, keyboard, menu and dialog input for the main chart, the audio chart and the
 * spectrogram chart, working on the MainViewDataContext found in DataContext. Moving over the main
 * chart widens the curve under the pointer and updates cursor info. While the marker box is
 * checked and a highlight view exists, moving also extends a highlighted range. Releasing the
 * button then turns that range into a marker through AddMarker, reloads the series and leaves
 * marker mode. A second release on the same sender within 200 ms is handled as a double click
 * instead. Context menus are filled from the recording at the mouse time, and the constant-line
 * and tone-analysis dialogs get values copied in and read back, with the view disabled while each
 * is open.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DataExplorer.DAL;
using LightningChartLib.WPF.Charting;
using LightningChartLib.WPF.Charting.SeriesXY;
using DataExplorer.Properties;
using Path = System.IO.Path;

namespace DataExplorer
{
    public partial class MainView : UserControl, IDisposable
    {
        /// <summary>
        /// Runs three steps in order: a short click outside the highlighted band saves the marker
        /// being edited, then double-click detection, then, on a single release only, creating a
        /// marker from the highlighted range.
        /// </summary>
        private void MainChart_MouseUp(object sender, MouseButtonEventArgs e)
        {
            var d = this.DataContext as MainViewDataContext;
            if (d == null)
                return;

            if (d.EditMarker != null)
            {
                if (sender == this.MainChart)
                {
                    var position = e.GetPosition(this.MainChart);
                    // Takes the first band whose Tag is true. First throws if there is none, and
                    // the cast needs every band checked before it to carry a bool Tag.
                    if(!this.MainChart.ViewXY.Bands.First(item => (bool)item.Tag).IsPositionOver((int)position.X, (int)position.Y, true))
                    {
                        var xDiff = position.X - this.HighlightViewBeginPoint.X;
                        var yDiff = position.Y - this.HighlightViewBeginPoint.Y;

                        // The release counts as a click only if it lands within 5 pixels of
                        // HighlightViewBeginPoint. For example, a press at (100,50) and a release
                        // at (102,52) give about 2.83, so the marker is saved. A release at
                        // (103,54) gives exactly 5, so it is not.
                        var distance = Math.Sqrt(xDiff* xDiff + yDiff*yDiff);
                        if(distance < 5)
                            this.SaveEditingMarker();
                    }
                   
                }

            }

            var now = DateTime.Now;
            // Two releases count as a double click only when they are less than 200 ms apart and
            // come from the same sender. The sender is held through a WeakReference, so a
            // collected sender never matches. The stored time is renewed only on the
            // single-release path.
            if ((now - this.LastMouseUpTime).TotalMilliseconds < 200 && lastMouseUpSender != null && lastMouseUpSender.IsAlive && (object)lastMouseUpSender.Target == sender)
            {
                this.MainChart_MouseDoubleClick(d);
            }
            else
            {
                this.LastMouseUpTime = now;
                this.lastMouseUpSender = new WeakReference(sender);

                // A marker is created only when marker mode is on and a highlighted range exists;
                // a plain release does nothing more.
                if (this._chkMarkers.IsChecked == true && this.highlightView != null)
                {
                    try
                    {
                        // The wait cursor is cleared in the finally block, so it is reset even if
                        // AddMarker or the reload throws.
                        Mouse.OverrideCursor = Cursors.Wait;
                        this.ResetRectanglesHighlight();

                        // HighlightBeginX and HighlightEndX are values on the first X axis; they
                        // are converted to dates before being stored as the marker's range.
                        d.AddMarker(this.MainChart.ViewXY.XAxes[0].AxisValueToDateTime(this.HighlightBeginX), this.MainChart.ViewXY.XAxes[0].AxisValueToDateTime(this.HighlightEndX), d.NewMarkerType);
                        // Reloads from d.MidsList after the marker is added, so the charts include
                        // the new marker.
                        this.ReloadMids(d, d.MidsList);

                        // The box is unchecked before Markers_OnClick runs, so that handler sees
                        // marker mode already off.
                        this._chkMarkers.IsChecked = false;
                        this.Cursor = null;
                        this.Markers_OnClick(this, null);

                        this.SetEditMarkerText();

                        this.AllowEditChart(d, false);
                        this.InvalidateCharts(d);
                    }
                    finally
                    {
                        Mouse.OverrideCursor = null;
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing while deltaOverlapCalculating is set. Curve highlighting happens only on
        /// MainChart, and even in audio mode. Cursor info and range highlighting use whichever
        /// LightningChart raised the event, and both are skipped in audio mode.
        /// </summary>
        private void MainChart_MouseMove(object sender, MouseEventArgs e)
        {
            var d = this.DataContext as MainViewDataContext;
            if (d == null) return;
            if (this.MainChart == null || this.deltaOverlapCalculating)
                return;

            // The sender is cast without a check, so the handler may only be attached to
            // LightningChart instances.
            var lc = (LightningChart)sender;
            var position = Mouse.GetPosition(lc);
            if(lc == this.MainChart)
                HighlightCurve(position);

            if (d.Cursor.AudioMode)
                return;

            this.UpdateMainChartCursorInfo(d, position, lc);

            if (this._chkMarkers.IsChecked == true && this.highlightView != null)
                this.HighlightMainChart(position, d);
        }

        /// <summary>
        /// Each PointLineSeries is paired with a SampleDataSeries through the same MidRow in Tag,
        /// and both get the same line width. The pair's result is dereferenced without a null
        /// check, so every point-line series needs a matching sample series.
        /// m_lastIlluminatingCurve keeps the highlight state between calls.
        /// </summary>
        private void HighlightCurve(System.Windows.Point mousePosition)
        {
            if (!Settings.Default.HighlightCurve)
                return;

            // The 5-pixel tolerance lets the pointer sit slightly off a thin line and still pick
            // it up.
            PointLineSeries series = MainChart.ViewXY.PointLineSeries.
                FirstOrDefault(serie => serie.IsPositionOver((int)mousePosition.X, (int)mousePosition.Y, 5));

            // Restores the default width when the pointer leaves the old curve, whether it moved
            // to another curve or to empty space.
            if (m_lastIlluminatingCurve != null && m_lastIlluminatingCurve != series) //unhilight old
            {
                m_lastIlluminatingCurve.LineStyle.Width = Settings.Default.DefaultCurveWidth;
                var row = (MidRow)m_lastIlluminatingCurve.Tag;
                row.IsHighlighted = false;
                this.MainChart.ViewXY.SampleDataSeries.FirstOrDefault(item => (MidRow)item.Tag == row).LineStyle.Width = Settings.Default.DefaultCurveWidth;
            }

            // Skipped when the pointer is still over the same curve, so repeated moves do not
            // rewrite the widths.
            if (series != null && m_lastIlluminatingCurve != series) //highlight curve
            {
                series.LineStyle.Width = Settings.Default.HighlightCurveWidth;
                var row = (MidRow)series.Tag;
                row.IsHighlighted = true;

                var raw = this.MainChart.ViewXY.SampleDataSeries.FirstOrDefault(spline => (MidRow)spline.Tag == row);
                raw.LineStyle.Width = Settings.Default.HighlightCurveWidth;
            }

            // Stored even when null, so the next move knows that no curve is widened.
            m_lastIlluminatingCurve = series;
        }

        /// <summary>
        /// A locked cursor or audio mode blocks the menu preparation and the highlight reset. The
        /// menu is refilled only when it is not already open, so an open menu keeps its entries.
        /// </summary>
        private void MainChart_MouseRightButtonDown(Object sender, MouseEventArgs e)
        {
            var m = this.DataContext as MainViewDataContext;
            if (m != null)
            {
                if (m.Cursor.Locked || m.Cursor.AudioMode)
                    return;
            }

            if (!MainChartMenu.IsOpen)
            {
                SetMenuCommands(m);

                if(m != null)
                    SetChartMenuExportCsv(m);
            }

            // In marker mode, a right click drops the pending highlighted range.
            if (this._chkMarkers.IsChecked == true && this.highlightView != null)
            {
                this.ResetRectanglesHighlight();
                this.InvalidateCharts(m);
            }

            this.Cursor = null;
        }

        /// <summary>
        /// Focus is taken so that the key handlers below receive input. The event args are never
        /// read, so the digit-key path can call this with null.
        /// </summary>
        private void MainChart_MouseDown(object sender, MouseEventArgs e)
        {
            this.MainChart.Focus();
            if (this._chkMarkers.IsChecked == true)
                this.Cursor = cursorCross;
        }

        private void MainChart_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                // After the view moves, the highlight is recomputed at the pointer's current
                // position, so the range follows the view that moved under it.
                case Key.Left:
                    {
                        this.PlayMainView(PlayType.Left);
                        if (this.highlightView != null)
                        {
                            var d = this.DataContext as MainViewDataContext;
                            if (d == null)
                                return;

                            Point position = Mouse.GetPosition(sender as IInputElement);
                            this.HighlightMainChart(position, d);
                        }
                        break;
                    }
                case Key.Right:
                    {
                        this.PlayMainView(PlayType.Right);
                        if (this.highlightView != null)
                        {
                            var d = this.DataContext as MainViewDataContext;
                            if (d == null)
                                return;

                            Point position = Mouse.GetPosition(sender as IInputElement);
                            this.HighlightMainChart(position, d);
                        }
                        break;
                    }
                case Key.D0:
                case Key.D1:
                case Key.D2:
                case Key.D3:
                case Key.D4:
                case Key.D5:
                case Key.D6:
                case Key.D7:
                case Key.D8:
                case Key.D9:
                case Key.NumPad0:
                case Key.NumPad1:
                case Key.NumPad2:
                case Key.NumPad3:
                case Key.NumPad4:
                case Key.NumPad5:
                case Key.NumPad6:
                case Key.NumPad7:
                case Key.NumPad8:
                case Key.NumPad9:
                    {
                        var d = this.DataContext as MainViewDataContext;
                        if (d == null)
                            return;

                        // Read-only contexts ignore the digit shortcuts entirely.
                        if (!d.IsWritable)
                            return;

                        // This relies on D0..D9 and NumPad0..NumPad9 each being contiguous in the
                        // Key enum, with the keypad after D9. For example, NumPad3 gives NumPad3 -
                        // NumPad0 = 3, and D7 gives D7 - D0 = 7.
                        var selectedIndex = e.Key - (e.Key > Key.D9 ? Key.NumPad0 : Key.D0);
                        this._cboNewMarkerType.SelectedIndex = selectedIndex;
                        this._chkMarkers.IsChecked = true;
                        this.Markers_OnClick(sender, null);

                        // Calls the chart's mouse-down handler for the chart under the pointer, so
                        // the marker cursor appears without a click.
                        var chart = this.GetChartUnderMouse();
                        if (this.MainChart.Equals(chart))
                            this.MainChart_MouseDown(this.MainChart, null);
                        if (this.SpectrogramChart.Equals(chart))
                            this.SpectrogramChart_OnMouseDown(this.SpectrogramChart, null);

                        break;
                    }
                case Key.LeftShift:
                case Key.RightShift:
                    {
                        var m = this.DataContext as MainViewDataContext;
                        if (m == null)
                            return;

                        var chart = this.GetChartUnderMouse();
                        // The popup opens 16 pixels right of and below the pointer, only over
                        // MainChart and only when the cursor is not locked. Releasing Shift closes
                        // it.
                        if (!m.Cursor.Locked && this.MainChart.Equals(chart))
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
                    {
                        // Sets both charts' primary button to zoom; releasing Ctrl calls
                        // Markers_OnClick.
                        this.MainChart.ViewXY.ZoomPanOptions.DevicePrimaryButtonAction = UserInteractiveDeviceButtonAction.Zoom;
                        this.SpectrogramChart.ViewXY.ZoomPanOptions.DevicePrimaryButtonAction = UserInteractiveDeviceButtonAction.Zoom;
                        break;
                    }
            }
        }

        private void MainChart_KeyUp(Object sender, KeyEventArgs e)
        {
            if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl) 
            { 
                this.Markers_OnClick(sender, null);
            }
            else if (e.Key == Key.LeftShift || e.Key == Key.RightShift)
            {
                this._popCursor.IsOpen = false;
            }
        }

        /// <summary>
        /// Returns the width of the plot area without the margins. For example, a render width of
        /// 1000 with margins of 60 and 40 gives 900.
        /// </summary>
        private double GetMainChartRenderWidth()
        {
            return this.MainChart.RenderSize.Width - (this.MainChart.ViewXY.Margins.Left + this.MainChart.ViewXY.Margins.Right);
        }

        public void FocusChart()
        {
           this.MainChart.Focus();
        }

        private void MainChart_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.ChartsWidthInfo.Text = GetMainChartRenderWidth().ToString();

            // Data is reloaded at the new width only while the view is visible.
            if(this.Visibility == Visibility.Visible)
                this.LoadData(false);

            //to fit with the vertical scrollbar
            this.annCurveInfo.LocationScreenCoords.X = LightningChartLib.WPF.Charting.DpiHelper.DipToPx((float)(this.MainChart.ActualWidth - this.MainChart.ViewXY.Margins.Right), true)-5;
        }

        private void _chkLegend_Click(object sender, RoutedEventArgs e)
        {
            // Visibility toggles even for read-only contexts. It is stored in ShowLegend, and
            // Shift moves the box to the bottom right, only when the context is writable.
            this.MainChart.ViewXY.LegendBoxes[0].Visible = !this.MainChart.ViewXY.LegendBoxes[0].Visible;
            var d = this.DataContext as MainViewDataContext;
            if (d != null)
            {
                if (d.IsWritable)
                {
                    d.ShowLegend = this.MainChart.ViewXY.LegendBoxes[0].Visible;

                    if(Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                        this.MainChart.ViewXY.LegendBoxes[0].Position = LegendBoxPositionXY.RightBottom;

                    d.UpdateSettingsEditing();
                }
            }
        }

        private void _btnConfigCurves_Click(object sender, RoutedEventArgs e)
        {
            var d = this.DataContext as MainViewDataContext;
            if (d == null)
                return;

            // The view is disabled only after both checks pass, so an early return never leaves it
            // disabled.
            var dlg = new ConstantLinesWindow
            {
                Owner = Application.Current.MainWindow
            };

            var dataContext = dlg.DataContext as ConstantLinesDataContext;
            if (dataContext == null)
                return;

            // The dialog gets a new list holding the same row objects as d.ConstantLines.
            dataContext.ConstantLines = d.ConstantLines.Select(m => m).ToList();

            this.IsEnabled = false;

            if (dlg.ShowDialog() == true)
            {
                // Results are written back by index, which assumes the dialog list keeps the order
                // of d.ConstantLines and is no longer. Values are rounded to one decimal with
                // midpoint away from zero, for example 2.25 becomes 2.3.
                for (int i = 0; i < dataContext.ConstantLines.Count; i++)
                {
                    var c = dataContext.ConstantLines[i];
                    d.ConstantLines[i].Enabled = c.Enabled;
                    d.ConstantLines[i].Value = Math.Round(c.Value, 1, MidpointRounding.AwayFromZero);
                    d.ConstantLines[i].Description = c.Description;
                    d.ConstantLines[i].Color = c.Color;
                    d.UpdateConstantLine(c);
                }

                this.AllowEditChart(d, false);
            }

            this.IsEnabled = true;
        }

        private void ConstantLine_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            var d = this.DataContext as MainViewDataContext;
            if (d == null)
                return;

            var constantLine = sender as ConstantLine;
            if (constantLine == null) return;

            // The line's Tag must hold an LdenType that matches a row; First throws otherwise.
            var constantLineRow = d.ConstantLines.First(m => m.LdenType == (LdenType)constantLine.Tag);

            //Si el valor no existió, significa que sólo es desplazamiento visual, con lo cuál volvemos al anterior valor.

            var desiredValue = Math.Abs(constantLineRow.Value - constantLine.Value) < 0.09 ? constantLineRow.Value : constantLine.Value;

            // A move of less than 0.09 keeps the stored value: dragging 65.0 to 65.05 stays at
            // 65.0, while dragging to 65.27 gives 65.3. This Math.Round uses the default
            // midpoint-to-even rule, unlike the away-from-zero rounding in the dialog.
            var value = Math.Round(desiredValue, 1);
            // The handler is detached while Value is reassigned, so the change does not raise this
            // handler again.
            constantLine.ValueChanged -= this.ConstantLine_ValueChanged;
            constantLine.Value = value;
            constantLine.ValueChanged += this.ConstantLine_ValueChanged;
            constantLine.Title.Text = $"{constantLineRow.Description}{value:0.0}";
            constantLineRow.Value = value;
            d.UpdateConstantLine(constantLineRow);
        }

        private void AudioChart_MouseDown(Object sender, MouseEventArgs e)
        {
            // Only a left press without the right button arms playback for the following release.
            this.AudioChartMouseLeftButtonDown = e.LeftButton == MouseButtonState.Pressed && e.RightButton != MouseButtonState.Pressed;
        }

        private void AudioChart_MouseEnter(Object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void AudioChart_MouseLeave(Object sender, MouseEventArgs e)
        {
            this.SetDefaultAudioChartCursor();
        }

        private void SetDefaultAudioChartCursor()
        {
            this.Cursor = null;
        }

        private void AudioChart_MouseUp(Object sender, MouseEventArgs e)
        {
            var point = e.GetPosition(this.AudioChart);
            double t;
            this.AudioChart.ViewXY.XAxes[0].CoordToValue((int)point.X, out t);
            var time = this.AudioChart.ViewXY.XAxes[0].AxisValueToDateTime(t);

            var d = this.DataContext as MainViewDataContext;
            if (d == null)
                return;

            // Picks the last recording in list order that starts before the clicked time. It does
            // not check EndDate, so a time after a recording ends still picks that recording.
            var audio = d.Audio.LastOrDefault(m => m.StartDate < time);
            if (audio != null && this.AudioChartMouseLeftButtonDown)
            {
                try
                {
                    this.PlayAudioAt(audio, time);
                }
                catch (Exception ex)
                {
                    TaskDialog.ShowError(ex.Message);
                    StopMedia();
                }
            }
        }

        private void AudioChart_MouseLeftButtonDown(object sender, MouseEventArgs e)
        {
            SetDefaultAudioChartCursor();
            var d = this.DataContext as MainViewDataContext;
            if (d != null)
            {
                // A locked cursor or audio mode blocks the menu refresh, as on the main chart.
                if (d.Cursor.Locked || d.Cursor.AudioMode)
                    return;
            }
            if (!AudioChartMenu.IsOpen)
                SetMenuCommands(d);
        }

        private void AudioChart_MouseMove(Object sender, MouseEventArgs e)
        {
            var m = this.DataContext as MainViewDataContext;
            if (m == null)
                return;

            // In audio mode, the time is the recording's StartDate plus the player position. The
            // cursor's ValueAtXAxis is set to -1 and the charts are redrawn at that time.
            if (m.Cursor.AudioMode)
            {
                var videoDate = m.Cursor.Audio.StartDate + this.MyMediaElement.Position;
                this.cursor.ValueAtXAxis = -1;
                this.InvalidateCharts(m, videoDate);
            }
        }

        private void mnuPlay_Click(Object sender, RoutedEventArgs args)
        {
            var d = this.DataContext as MainViewDataContext;
            if (d == null)
                return;

            // The recording comes from _mnuPlay.DataContext, which SetMenuCommands sets when the
            // menu opens.
            var audio=this._mnuPlay.DataContext as AudioRow;
            if(audio==null)
                return;

            DateTime start = audio.StartDate;
            DateTime end = audio.EndDate;

            // The range is clipped to the overlap of the recording and the context's range. For
            // example, a recording from 10:00 to 10:05 with a view from 10:02 to 10:10 gives 10:02
            // to 10:05.
            if (d.StartDate >= start)
                start = d.StartDate;

            if (d.EndDate <= end)
                end = d.EndDate;

            this.FftAndToneAnalysis(audio, start, end);
        }

        private void mnuAnalyzeMarker_Click(Object sender, RoutedEventArgs args)
        {
            var sen = sender as MenuItem;
            if (sen == null) return;

            var d = this.DataContext as MainViewDataContext;
            if (d == null)
                return;

            // The menu item carries the marker in DataContext and the recording in Tag; the
            // marker's own dates are used unclipped.
            var marker = sen.DataContext as MarkerRow;
            if (marker == null)
                return;

            var audio = sen.Tag as AudioRow;
            if(audio==null)
                return;

            var start = marker.StartDate;
            var end = marker.EndDate;

            FftAndToneAnalysis(audio, start, end);
        }

        /// <summary>
        /// Seeds the dialog from the context and the recording, shows it modally with this view
        /// disabled, then copies the three analysis settings back. The copy-back and
        /// UpdateToneAnalysis run whatever the dialog's result.
        /// </summary>
        public void FftAndToneAnalysis(AudioRow audio, DateTime beginAt, DateTime endAt)
        {
            var d = this.DataContext as MainViewDataContext;
            if (d == null)
                return;

            var dlg = new ToneAnalysisWindow { Project = _project, Owner = Application.Current.MainWindow };

            var dataContext = dlg.DataContext as ToneAnalysisWindowDataContext;
            if (dataContext == null)
                return;

            dataContext.Init(d);

            // The step passed to SetMinMax is at most 1000 ms and shrinks to the recording length
            // for short recordings. A 400 ms recording gives 400 ms, and a 5 minute one gives 1000
            // ms.
            dataContext.SetMinMax(audio.StartDate, audio.EndDate, TimeSpan.FromMilliseconds(Math.Min(1000, (audio.EndDate - audio.StartDate).TotalMilliseconds)), audio.SampleRate);
            dataContext.StartDate = beginAt;
            dataContext.EndDate = endAt;
            dataContext.FftPostWeighting = d.FftPostWeighting;
            dataContext.ToneAnalysisStandard = d.ToneAnalysisStandard;
            dataContext.ToneSeekCriterion = d.ToneSeekCriterion;

            var projFilenameWithoutExtension = Path.GetFileNameWithoutExtension(this._project.Name);
            // The wav path is the project directory, then a folder named after the project file
            // without its extension, then the recording ID. For example, a project named Site.proj
            // and ID 42 give Site\42.wav under the project directory.
            dataContext.FileName = Path.Combine(this._project.Directory.FullName, Path.Combine(projFilenameWithoutExtension, audio.ID.ToString() + ".wav"));

            dlg.FftSpectrum.Title.Text = string.Format("FFT({0})", dataContext.FftPostWeighting);
            dlg.SetMaximumX(audio.SampleRate);

            this.IsEnabled = false;
            dlg.ShowDialog();
            this.IsEnabled = true;

            //We get back the info that has been just updated
            d.FftPostWeighting = dataContext.FftPostWeighting;
            d.ToneAnalysisStandard = dataContext.ToneAnalysisStandard;
            d.ToneSeekCriterion = dataContext.ToneSeekCriterion;

            d.UpdateToneAnalysis();
        }

        /// <summary>
        /// Acts only when the sender is a MainWindow. Media is stopped before the DataContext
        /// check, so playback stops even without a context. The steps then leave marker mode, close
        /// the marker bar if it is shown, unlock the cursor and clear a marker lock.
        /// </summary>
        private void MainView_CommandExecuted(Object sender, ExecutedRoutedEventArgs e)
        {
            var m = (sender as MainWindow);
            if (m == null)
                return;

            this.StopMedia();

            var d = this.DataContext as MainViewDataContext;
            if (d == null)
                return;

            if (this._chkMarkers.IsChecked == true)
            {
                this._chkMarkers.IsChecked = false;

                if (this.highlightView != null)
                {
                    this.ResetRectanglesHighlight();
                    this.InvalidateCharts(d);
                }
                this.Markers_OnClick(sender, null);
                this.Cursor = null;
            }
            if (this._grdMarkerBar.Visibility == Visibility.Visible)
                this._cmdEditMarkers_Execute(sender, null);

            d.Cursor.Locked = false;
            if (d.Cursor.MarkerLocked)
            {
                d.Cursor.MarkerLocked = false;
                this.SetChartMenuExportCsv(d);
                this.AllowEditChart(d, false);
                this.InvalidateCharts(d);
            }

            this.SetLockIcon(d);
        }

        private void MainView_CanExecuteCommand(Object sender, CanExecuteRoutedEventArgs e)
        {
            // Decides only for commands that come from MainWindow, and leaves other sources
            // unchanged. The command is allowed only while the player is playing or paused.
            if (e.OriginalSource is MainWindow)
            {
                if (this.MyMediaElement != null && (this.playerPlay.IsPlaying || this.playerPlay.IsPaused))
                    e.CanExecute = true;
                else
                    e.CanExecute = false;
            }
        }

        /// <summary>
        /// Converts the mouse X to a time and finds the first recording that contains it, with both
        /// ends included. The play, browse and tone-analysis items appear only over a recording,
        /// and tone analysis is disabled for recordings with automatic gain control. The audio and
        /// spectrogram menus copy the main menu's player-item visibility, and each separator shows
        /// only when one of its items is visible.
        /// </summary>
        private void SetMenuCommands(MainViewDataContext d, Point position)
        {
            double valueAtMouse;
            this.MainChart.ViewXY.XAxes[0].CoordToValue((int)position.X, out valueAtMouse);
            var timeAtMouse = this.MainChart.ViewXY.XAxes[0].AxisValueToDateTime(valueAtMouse);

            var audio = d.Audio.FirstOrDefault(item => item.StartDate <= timeAtMouse && item.EndDate >= timeAtMouse);
            if (audio != null)
            {
                this._mnuPlay.Visibility = Visibility.Visible;
                this._mnuPlay.DataContext = audio;
                // The clicked time is kept in Tag next to the recording in DataContext.
                this._mnuPlay.Tag = timeAtMouse;

                this._mnuBrowseAudio.Header = string.Format(Properties.Resources.Text_BrowseToWav, audio.ID);
                this._mnuBrowseAudio.Tag = audio.ID;
                this._mnuBrowseAudio.Visibility = Visibility.Visible;
                this._mnuSeparatorBrowse.Visibility = Visibility.Visible;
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

            #region For chart audio and general

            if (d.Cursor.AudioMode)
            {
                // Pause and continue depend on the player state, so at most one of them shows
                // unless the player reports both.
                this._mnuPause.Visibility = this.playerPlay.IsPlaying ? Visibility.Visible : Visibility.Collapsed;
                this._mnuContinue.Visibility = this.playerPlay.IsPaused ? Visibility.Visible : Visibility.Collapsed;
                this._mnuStop.Visibility = Visibility.Visible;
            }
            else
            {
                this._mnuPause.Visibility = Visibility.Collapsed;
                this._mnuContinue.Visibility = Visibility.Collapsed;
                this._mnuStop.Visibility = Visibility.Collapsed;
            }

            if (this._mnuPlay.Visibility == Visibility.Visible ||
                this._mnuPause.Visibility == Visibility.Visible ||
                this._mnuContinue.Visibility == Visibility.Visible ||
                this._mnuStop.Visibility == Visibility.Visible)
                this._mnuSeparator.Visibility = Visibility.Visible;
            else
                this._mnuSeparator.Visibility = Visibility.Collapsed;

            #endregion

            #region For audio chart

            this._mnuPlayAudio.Visibility = this._mnuPlay.Visibility;
            this._mnuPauseAudio.Visibility = this._mnuPause.Visibility;
            this._mnuContinueAudio.Visibility = this._mnuContinue.Visibility;
            this._mnuStopAudio.Visibility = this._mnuStop.Visibility;
            if (this._mnuPlayAudio.Visibility == Visibility.Visible ||
                this._mnuPauseAudio.Visibility == Visibility.Visible ||
                this._mnuContinueAudio.Visibility == Visibility.Visible ||
                this._mnuStopAudio.Visibility == Visibility.Visible)
                this._mnuSeparatorAudio.Visibility = Visibility.Visible;
            else
                this._mnuSeparatorAudio.Visibility = Visibility.Collapsed;

            #endregion

            #region For spectrogram chart

            this._mnuPlaySpectrogram.Visibility = this._mnuPlay.Visibility;
            this._mnuPauseSpectrogram.Visibility = this._mnuPause.Visibility;
            this._mnuContinueSpectrogram.Visibility = this._mnuContinue.Visibility;
            this._mnuStopSpectrogram.Visibility = this._mnuStop.Visibility;
            if (this._mnuPlaySpectrogram.Visibility == Visibility.Visible ||
                this._mnuPauseSpectrogram.Visibility == Visibility.Visible ||
                this._mnuContinueSpectrogram.Visibility == Visibility.Visible ||
                this._mnuStopSpectrogram.Visibility == Visibility.Visible)
                this._mnuSeparatorSpectrogram.Visibility = Visibility.Visible;
            else
                this._mnuSeparatorSpectrogram.Visibility = Visibility.Collapsed;
            #endregion
        }

        /// <summary>
        /// Exposes the player used for audio playback; the audio-mode cursor and the command checks
        /// read its position and state.
        /// </summary>
        public TordeZo.Media.MediaPlayer MyMediaElement
        {
            get { return this.playerPlay; }
        }
    }
}
