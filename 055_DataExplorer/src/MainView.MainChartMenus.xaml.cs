/*
 * Tracks the mouse over the main, spectrogram and audio charts and drives their context menus. A
 * pointer position is converted from pixels to an axis date, snapped by RoundDate and turned into
 * a sample index. That index fills each MidRow's CursorValue and moves the cursor lines and event
 * markers. The shared state is the Cursor object on MainViewDataContext. Locked freezes the cursor
 * at its saved Position, MarkerLocked pins a selected marker, audit interval or file marker, and
 * ResetRegularMarkerVariables clears those selections. The menu Opened handlers refresh item state
 * and then let the preview methods choose which submenus to show. Band marker titles build their
 * own menu, whose Closed handler reloads data and restores the chart's default menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using DataExplorer.DAL;
using LightningChartLib.WPF.Charting;
using LightningChartLib.WPF.Charting.SeriesXY;
using LightningChartLib.WPF.Charting.Titles;

namespace DataExplorer
{
    public partial class MainView : UserControl, IDisposable
    {
        // This is called whenever the mouse moves within the chart viewport
        private void MainChart_MouseMove(MainViewDataContext dataContext, Point inPoint, IInputElement? inMouseDevice)
        {
            // Only main-chart events move the popup. Holding either Shift key opens it 16 pixels
            // right of and below the pointer, and any other main-chart move closes it.
            if (inMouseDevice == MainChart)
            {
                bool isCopyKeyDown = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
                if (isCopyKeyDown)
                {
                    _popCursor.VerticalOffset = inPoint.Y + 16;
                    _popCursor.HorizontalOffset = inPoint.X + 16;
                    _popCursor.IsOpen = true;
                }
                else
                {
                    _popCursor.IsOpen = false;
                }
            }

            // The main chart's first X axis converts the pixel even for spectrogram events, so
            // both charts take their date from the same mapping. The success flag from
            // CoordToValue is discarded.
            _ = MainChart.ViewXY.XAxes[0].CoordToValue((int)(inPoint.X), out double xAxisValue, false, true);
            DateTime inDate = MainChart.ViewXY.XAxes[0].AxisValueToDateTime(xAxisValue);
            // NaN stands for "no frequency row". Only a spectrogram event replaces it with a
            // Y-axis value, and the overload below hides the horizontal marker when it stays NaN.
            double spectrogramValue = double.NaN;
            if (inMouseDevice == SpectrogramChart)
            {
                SpectrogramChart.ViewXY.YAxes[0].CoordToValue((float)(int)inPoint.Y, out spectrogramValue, true);
            }

            // All cursor logic lives in the DateTime overload, which is also where a locked cursor
            // swaps these arguments for its saved position.
            MainChart_MouseMove(dataContext, inDate, spectrogramValue);
        }

        // This handles all setting and clearing of cursor positions, markers, groups, zones.
        private void MainChart_MouseMove(MainViewDataContext dataContext, DateTime inDate, double inSpectrogramValue)
        {
            // With no temporal series carrying cursor markers there is nothing to place a cursor
            // on, so every overlay and cursor value is reset.
            if (_temporalCursorLineCharts.Count == 0)
            {
                ClearAllCursorPositionChartOverlays(dataContext); // no chart data - clear all
                return;
            }

            // This happens if the Locked flag was hit via the main context menu. If so override args with saved cursor position.
            if (dataContext.Cursor.Locked)
            {
                // A lock with no saved Position happens after ClearAllCursorPositionChartOverlays
                // ran while locked, for example when an audit interval or file marker was locked.
                // The current display is then left frozen.
                if (dataContext.Cursor.Position is null)
                    return;  // if there is no cursor position, leave it

                // When locked, the mouse arguments are discarded. The date comes from
                // Cursor.Position and the frequency from the horizontal marker's first point,
                // which the unlocked path below writes.
                inDate = (DateTime)dataContext.Cursor.Position;
                if (_horizontalMarkerSeries.Points != null)
                    inSpectrogramValue = _horizontalMarkerSeries.Points.Length > 0 ? _horizontalMarkerSeries.Points[0].Y : double.NaN; // 1st point holds the saved horizontal cursor value
            }

            DateTime rDate = dataContext.RoundDate(inDate);
            // The snapped date becomes a sample index. For example, with StartDate 10:00:00, a 1 s
            // SelectedInterval and rDate 10:00:05, i is 5, or 4 after the decrement below.
            int i = (int)Math.Round((rDate - dataContext.StartDate).TotalMilliseconds / dataContext.SelectedInterval.TotalMilliseconds);
            if (dataContext.StartDate == dataContext.MinDateSelectedTable)
            {
                i--; // if this is first table in series, i will be out of range, so decrement to bring it into range.
            }

            // InsideCharts is the bounds check that guards every ExtendedData[...][i] read further
            // down.
            dataContext.Cursor.InsideCharts = (i >= 0) && (i < dataContext.Data.Count);
            dataContext.Cursor.Position = rDate;  // when locked, CursorInfo is needed for export as audio dialog.
            dataContext.Cursor.Resolution = dataContext.SelectedResolution;

            // Outside the data, an unlocked cursor clears everything. A locked cursor outside the
            // data still redraws its lines but skips all value reads.
            if (!dataContext.Cursor.InsideCharts && !dataContext.Cursor.Locked)
            {
                ClearAllCursorPositionChartOverlays(dataContext); // no chart data - clear all
                return;
            }

            // Cursor Data
            if (dataContext.Cursor.InsideCharts)
            {
                // Only mids passing FilterForCharts(false, ...) get a fresh CursorValue. Any other
                // mid keeps whatever value it held before.
                foreach (var mid in dataContext.MidsList.FilterForCharts(false, dataContext))
                {
                    mid.CursorValue = dataContext.ExtendedData[mid][i];
                }
            }

            // Cursor Lines & Values in Axis Headers 
            MainChart.BeginUpdate();
            // The snapped date is converted once and reused for the cursor line and every event
            // marker.
            double axisValueDate = MainChart.ViewXY.XAxes[0].DateTimeToAxisValue(rDate);
            _cursorSeries.Visible = true;          // always ensure cursor line is visible upon mouse enter
            _cursorSeries.ValueAtXAxis = axisValueDate;

            // Each temporal series carries its MidRow in Tag. Its first event marker is moved to
            // the cursor's date and value, and it is left in place when CursorValue is null.
            foreach (var temporalLineChart in _temporalCursorLineCharts)
            {
                DataExplorer.DAL.MidRow midRow = (DataExplorer.DAL.MidRow)temporalLineChart.Tag;
                if (midRow.CursorValue != null)
                {
                    temporalLineChart.SeriesEventMarkers[0].XValue = axisValueDate;
                    temporalLineChart.SeriesEventMarkers[0].YValue = midRow.CursorValue.Value;
                }
            }
            MainChart.EndUpdate();

            // RTA Cursor
            if (dataContext.SpectralLayout != SpectralLayout.None)
            {
                // The spectrogram Y value is rounded to a row offset from RtaParentsFromIndex. For
                // example, 3.6 becomes 4 and selects RtaParents[RtaParentsFromIndex + 4]. Offsets
                // outside 0 to RtaParentsCount - 1 reset the horizontal cursor instead.
                int fi = (int)Math.Round(inSpectrogramValue);
                if (fi < 0 || fi >= dataContext.RtaParentsCount)
                {
                    dataContext.Cursor.ResetHorizontalCursor();
                }
                else
                {
                    dataContext.Cursor.RtaFrequencyIndex = fi;  // note order is important, set index first
                    DataExplorer.DAL.MidRow rtaParent = dataContext.RtaParents[dataContext.RtaParentsFromIndex + fi];
                    dataContext.Cursor.RtaFrequency = rtaParent.Frequency;
					// RtaValue is read only when i is inside the data. A locked position outside
					// the data therefore keeps the previous RtaValue.
					if (dataContext.Cursor.InsideCharts)
					    dataContext.Cursor.RtaValue = dataContext.ExtendedData[rtaParent][i];
				}
                SpectrogramChart.BeginUpdate();
                _verticalMarkerSeries.Visible = true; // always ensure cursor line is visible upon mouse enter
                // The vertical spectrogram line uses the spectrogram's own X axis, not the main
                // chart's.
                _verticalMarkerSeries.ValueAtXAxis = SpectrogramChart.ViewXY.XAxes[0].DateTimeToAxisValue(rDate);

                // Emptying the points as well as hiding the series means a later locked pass reads
                // NaN back from it and keeps the horizontal line hidden.
                if (double.IsNaN(inSpectrogramValue))
                {
                    _horizontalMarkerSeries.Visible = false;
                    _horizontalMarkerSeries.Points = Array.Empty<SeriesPoint>();
                }
                else
                {
                    _horizontalMarkerSeries.Visible = true;
                    // Two points at ±99999999 on X make a horizontal line across any visible X
                    // range. Its first point's Y is the frequency value the locked path reads
                    // back.
                    _horizontalMarkerSeries.Points = [new SeriesPoint(-99999999d, inSpectrogramValue), new SeriesPoint(99999999d, inSpectrogramValue)];
                }
                SpectrogramChart.EndUpdate();
                // The spectrum refresh runs after all Cursor fields are updated so it sees the new
                // index, frequency and value.
                ShowSpectrumBasedOnCursorStatus(dataContext);
            }
            else
            {
                dataContext.Cursor.ResetHorizontalCursor();
            }

            // Audio Cursor
            if (dataContext.ShowAudio)
            {
                // The audio cursor line uses the audio chart's own X axis and is touched only
                // while audio is shown.
                AudioChart.BeginUpdate();
                _audiogramCursorSeries.Visible = true; // always ensure cursor line is visible upon mouse enter
                _audiogramCursorSeries.ValueAtXAxis = AudioChart.ViewXY.XAxes[0].DateTimeToAxisValue(rDate);
                AudioChart.EndUpdate();
            }
        }

        // When the user is not hovering over the chart(s), set everything into a safe neutral state.
        private void ClearAllCursorPositionChartOverlays(MainViewDataContext dataContext)
        {
            // Setting Position to null means a locked cursor's next mouse move returns early at
            // the Position check and leaves the display as it is.
            dataContext.Cursor.InsideCharts = false;
            dataContext.Cursor.Position = null;
            dataContext.Cursor.Resolution = dataContext.SelectedResolution;
            // Unlike the mouse-move update, which touches only the filtered mids, this clears
            // CursorValue on every mid.
            foreach (DataExplorer.DAL.MidRow mid in dataContext.MidsList.All)
            {
                mid.CursorValue = null;
            }

            // Event markers are parked at 0,0 rather than hidden. This is skipped when the main
            // chart has no ViewXY.
            if (MainChart.ViewXY is not null)
            {
                foreach (PointLineSeriesBase temporalLineChart in _temporalCursorLineCharts)
                {
                    temporalLineChart.SeriesEventMarkers[0].XValue = 0;
                    temporalLineChart.SeriesEventMarkers[0].YValue = 0;
                }
            }

            // clear selected marker
            if (_markerSelectedTemporalLineChart is not null)
            {
                // Set the selected marker's vertical line series width to its original width.
                _markerSelectedTemporalLineChart.LineStyle.Width = 1.5;

                // Restoring a selection resets the marker series and its matching
                // SampleDataSeries, found by the same MidRow Tag, to width 1.5, and removes the
                // legend highlight.
                var temporalLineChart = _markerSelectedTemporalLineChart;
                DataExplorer.DAL.MidRow? mid = (DataExplorer.DAL.MidRow?)temporalLineChart.Tag;

                if (mid is not null)
                {
                    // Set the selected marker's legend box row to unhighlighted.
                    mid.IsHighlighted = false;

                    // Set the marker's corresponding temporal line series to its original width.
                    SampleDataSeries? temporalLineMatch = MainChart.ViewXY.SampleDataSeries.FirstOrDefault(s => s.Tag == mid);
                    if (temporalLineMatch is not null)
                    {
                        temporalLineMatch.LineStyle.Width = 1.5;
                    }
                }

                // Dropping the reference keeps a later clear from touching the same series again.
                _markerSelectedTemporalLineChart = null;
            }

            // Lines are hidden and the popup closed before the spectrum refresh, so the refresh
            // sees the cleared Cursor state.
            HideAllCursorLines();
            ShowSpectrumBasedOnCursorStatus(dataContext);
        }

        // Each chart has a cursor artifact that is hidden/shown as needed.
        private void HideAllCursorLines()
        {
            _cursorSeries.Visible = false;
            _verticalMarkerSeries.Visible = false;
            // The horizontal marker is hidden only when the spectrogram has a ViewXY. The other
            // cursor series are hidden unconditionally.
            if (SpectrogramChart.ViewXY is not null)
            {
                _horizontalMarkerSeries.Visible = false;
            }
            _audiogramCursorSeries.Visible = false;
            _popCursor.IsOpen = false;
        }

        // Show the audit interval menu when the click falls inside an audit interval
        private void MainChart_PreviewGroupShow(MainViewDataContext dataContext, Point p)
        {
            // An AuditInterval of 0 means there are no audit intervals, so their submenu is hidden
            // and no export tags are set.
            if (dataContext.AuditInterval == 0)
            {
                _mnuAuditInterval.Visibility = Visibility.Collapsed;
                return;
            }

            _ = MainChart.ViewXY.XAxes[0].CoordToValue((int)p.X, out double xPos, false, true);
            DateTime dblClick = MainChart.ViewXY.XAxes[0].AxisValueToDateTime(xPos);
            // AuditInterval is taken as a tick count. The click is mapped to one span before
            // TimeHelper.Ceiling's result, and that key must match an AuditIntervals key exactly
            // for the submenu to appear.
            TimeSpan dblSpan = new((long)dataContext.AuditInterval);
            DateTime dblClickMarkerKey = TimeHelper.Ceiling(dblClick, dblSpan) - dblSpan;  // so that all dblclicks within any marker frame around same start time.
            if (dataContext.AuditIntervals.TryGetValue(dblClickMarkerKey, out DataExplorer.DAL.MarkerRow? markerRow))
            {
                _mnuAuditInterval.Visibility = Visibility.Visible; // gets context menu items going
                // The click handler has no other way to learn which interval was clicked, so the
                // row is parked in the lock item's Tag. The check mark shows whether that interval
                // is the one currently locked.
                _mnuItemLockAuditInterval.Tag = markerRow;        // double nested context menu - so save marker row in menu item tag
                _mnuItemLockAuditInterval.IsChecked = IsAuditIntervalLocked(dataContext, dataContext.AuditIntervals[dblClickMarkerKey]);
            }
            else
            {
                _mnuAuditInterval.Visibility = Visibility.Collapsed;
            }

            // The export items get the clicked date even when no interval matched, because they
            // work out the bounds from the date themselves.
            _mnuItemAuditInterval_ExportAsNewProject.Tag = dblClick;  // all audit interval options consume this to get bounds
            _mnuItemAuditInterval_ExportLogToCsv.Tag = dblClick;
        }

        /// <summary>
        /// Toggles the lock on the audit interval saved in the lock item's Tag. Any marker edit is
        /// saved and marker mode is switched off first, and the overlay and spectrum are refreshed
        /// for both outcomes.
        /// </summary>
        private void MainChartMenuAuditInterval_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext is not MainViewDataContext dataContext)
            {
                return;
            }

            if (sender is not MenuItem)
            {
                return;
            }

            SaveEditingMarker();

            // Marker mode is turned off through Markers_OnClick with null arguments, because
            // leaving it on would rebuild the chart during the lock change.
            if (_chkMarkers.IsChecked == true) // this will trigger a chart rebuild/reload, so turn off first
            {
                _chkMarkers.IsChecked = false;
                this.Cursor = null;
                Markers_OnClick(this, null);
            }

            MarkerRow markerRow = (MarkerRow)_mnuItemLockAuditInterval.Tag;  // in nested context menu, it is saved in the tag
            if (IsAuditIntervalLocked(dataContext, markerRow))
            {
                dataContext.Cursor.Locked = false;
                dataContext.Cursor.MarkerLocked = false;
                ResetRegularMarkerVariables(dataContext);
            }
            else
            {
                if (dataContext.Cursor.AudioMode)
                {
                    // Audio playback is stopped before locking. Unlocking leaves it running.
                    DataExplorerAudioStop();
                }

                // it was locked, now it's not, turn it off
                ResetRegularMarkerVariables(dataContext);
                // turn it on
                dataContext.Cursor.Locked = true;
                dataContext.Cursor.MarkerLocked = true;
                // This has to follow ResetRegularMarkerVariables, which would otherwise clear it.
                // At most one kind of marker selection is therefore active under a lock.
                dataContext.SelectedAuditInterval = markerRow; // set next because that is what lock will find
                // Clearing the overlays nulls Cursor.Position. With Locked set, mouse moves then
                // return early until the lock is released.
                ClearAllCursorPositionChartOverlays(dataContext);
            }

            UpdateOverlayForSelectedMarker(dataContext, false);
            ShowSpectrumBasedOnCursorStatus(dataContext);
            e.Handled = true;
        }

        private void MainChart_PreviewGroupMenuShow(MainViewDataContext dataContext, Point p)
        {
            // With no file markers the submenu is hidden and the export tags are left untouched.
            if (dataContext.FileMarkers.Any() == false)
            {
                _mnuFileMarker.Visibility = Visibility.Collapsed;
                return;
            }

            MainChart.ViewXY.XAxes[0].CoordToValue((int)p.X, out double xAxisValue, false, true);
            DateTime clickDate = MainChart.ViewXY.XAxes[0].AxisValueToDateTime(xAxisValue);
            // Bounds are inclusive at both ends. When file markers overlap, the first in list
            // order wins.
            var fileMarkerRow = dataContext.FileMarkers.FirstOrDefault(p => p.StartDate <= clickDate && p.EndDate >= clickDate);

            if (fileMarkerRow != null)
            {
                _mnuFileMarker.Visibility = Visibility.Visible;
                _mnuItemLockFileMarker.Tag = fileMarkerRow;
                _mnuItemLockFileMarker.IsChecked = IsFileMarkerLocked(dataContext, fileMarkerRow);
            }
            else
            {
                _mnuFileMarker.Visibility = Visibility.Collapsed;
            }

            // These tags are set to null when no file marker contains the click.
            _mnuItemFileMarker_ExportAsNewProject.Tag = fileMarkerRow;
            _mnuItemFileMarker_ExportLogToCsv.Tag = fileMarkerRow;
        }

        /// <summary>
        /// Same lock toggle as the audit interval handler, but for the file marker saved in the
        /// lock item's Tag. Locks are matched by StartDate.
        /// </summary>
        private void MainChartMenuFileMarker_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext is not MainViewDataContext dataContext)
            {
                return;
            }

            if (sender is not MenuItem)
            {
                return;
            }
            SaveEditingMarker();

            if (_chkMarkers.IsChecked == true) // this will trigger a chart rebuild/reload, so turn off first
            {
                _chkMarkers.IsChecked = false;
                this.Cursor = null;
                Markers_OnClick(this, null);
            }

            MarkerRow fileMarkerRow = (MarkerRow)_mnuItemLockFileMarker.Tag;  // in nested context menu, it is saved in the tag            
            if (IsFileMarkerLocked(dataContext, fileMarkerRow))
            {
                dataContext.Cursor.Locked = false;
                dataContext.Cursor.MarkerLocked = false;
                ResetRegularMarkerVariables(dataContext);
            }
            else
            {
                if (dataContext.Cursor.AudioMode)
                {
                    DataExplorerAudioStop();
                }

                // it was locked, now it's not, turn it off
                ResetRegularMarkerVariables(dataContext);
                // turn it on
                dataContext.Cursor.Locked = true;
                dataContext.Cursor.MarkerLocked = true;
                // Set after ResetRegularMarkerVariables, which would otherwise clear it again.
                dataContext.SelectedFileMarker = fileMarkerRow; // set next because that is what lock will find
                ClearAllCursorPositionChartOverlays(dataContext);
            }

            UpdateOverlayForSelectedMarker(dataContext, false);
            ShowSpectrumBasedOnCursorStatus(dataContext);
            e.Handled = true;
        }

        /// <summary>
        /// Clears all four selection kinds, so locking one kind drops any other kind's selection.
        /// </summary>
        private static void ResetRegularMarkerVariables(MainViewDataContext dataContext)
        {
            dataContext.SelectedMarker = null;
            dataContext.SelectedMarkerType = null;
            dataContext.SelectedAuditInterval = null;
            dataContext.SelectedFileMarker = null;
        }

        private void MainChartMenuItemToggleLock_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext is MainViewDataContext dataContext)
            {
                // Locking only flips the flag, and the next mouse move then replays the saved
                // Position. Unlocking also drops any marker lock.
                dataContext.Cursor.Locked = !dataContext.Cursor.Locked;
                if (!dataContext.Cursor.Locked)
                {
                    // The flag is captured before it is cleared so the overlay is redrawn only
                    // when a marker had actually been locked.
                    bool markerLocked = dataContext.Cursor.MarkerLocked; // get before shutting it off
                    dataContext.Cursor.MarkerLocked = false;
                    ResetRegularMarkerVariables(dataContext);
                    if (markerLocked)
                    {
                        UpdateOverlayForSelectedMarker(dataContext, false);
                    }
                }
                
                e.Handled = true;
            }
        }


        private void SpectrogramChartMenuItemToggleLock_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext is MainViewDataContext dataContext)
            {
                // Unlike the main chart's toggle, unlocking here always clears the marker lock,
                // hides every cursor line and never redraws the marker overlay.
                dataContext.Cursor.Locked = !dataContext.Cursor.Locked;
                if (!dataContext.Cursor.Locked)
                {
                    dataContext.Cursor.MarkerLocked = false;
                    ResetRegularMarkerVariables(dataContext);
                    HideAllCursorLines();
                }

                e.Handled = true;
            }
        }

        private void MainChartMenu_Opened(object sender, RoutedEventArgs e)
        {
            // _suppressContextMenu is set on every menu open. XRangeAll_Click is the only method
            // in this file that clears it.
            _suppressContextMenu = true;
            var dataContext = DataContext as MainViewDataContext;
            if (dataContext != null)
            {
                _mnuItemLock.IsChecked = dataContext.Cursor.Locked;
                // The lock item is hidden in audio mode, and every export item follows IsWritable.
                _mnuItemLock.Visibility = dataContext.Cursor.AudioMode ? Visibility.Collapsed : Visibility.Visible;
                _mnuItemAuditInterval_ExportAsNewProject.IsEnabled = dataContext.IsWritable;
                _mnuItemAuditInterval_ExportLogToCsv.IsEnabled = dataContext.IsWritable;
                _mnuItemFileMarker_ExportAsNewProject.IsEnabled = dataContext.IsWritable;
                _mnuItemFileMarker_ExportLogToCsv.IsEnabled = dataContext.IsWritable;
                _mnuExportAsNewProject.IsEnabled = dataContext.IsWritable;
            }

            MainChartLegendMenu.IsChecked = MainChart.ViewXY.LegendBoxes[0].Visible;
            // The pointer is read relative to PlacementTarget, the same coordinate space the
            // preview methods pass to CoordToValue.
            var p = Mouse.GetPosition(MainChartMenu.PlacementTarget);      // see note in function
            // The preview methods run after the item states above are set, because they decide
            // submenu visibility and the export tags from this position.
            MainChart_PreviewRightMouseDown(dataContext, p);
            MainChart_PreviewGroupShow(dataContext, p);
            MainChart_PreviewGroupMenuShow(dataContext, p);
            MainChartMenu_PreviewRightMouseDown(dataContext, p);
        }

        private void SpectrogramChartMenu_Opened(object sender, RoutedEventArgs e)
        {
            _suppressContextMenu = true;
            var dataContext = DataContext as MainViewDataContext;
            if (dataContext != null)
            {
                _mnuItemLockSpectrogram.IsChecked = dataContext.Cursor.Locked;
                _mnuItemLockSpectrogram.Visibility = dataContext.Cursor.AudioMode ? Visibility.Collapsed : Visibility.Visible;
            }

            SpectrogramChartLegendMenu.IsChecked = SpectrogramChart.ViewXY.LegendBoxes[0].Visible;
            var p = Mouse.GetPosition(SpectrogramChartMenu.PlacementTarget);     // see note in event handler
            // The spectrogram menu refreshes only its own lock item and legend check, then runs
            // the same generic preview as the main chart menu.
            MainChartMenu_PreviewRightMouseDown(dataContext, p);
        }

        private void AudioChartMenu_Opened(object sender, RoutedEventArgs e)
        {
            _suppressContextMenu = true;
            var dataContext = DataContext as MainViewDataContext;
            // The audio menu has no lock item, so only the generic preview runs.
            var p = Mouse.GetPosition(AudioChartMenu.PlacementTarget);           // see note in event handler
            MainChartMenu_PreviewRightMouseDown(dataContext, p);
        }

        private void XRangeAll_Click(object sender, RoutedEventArgs e)
        {
            // Clears the suppression flag set by the Opened handlers, then reloads data for the
            // full range.
            _suppressContextMenu = false;
            if (DataContext is not MainViewDataContext dataContext)
            {
                return;
            }

            LoadData(dataContext);
        }

        // Resize the new marker interval while it is being dragged
        private void MainChart_PreviewDragStarted(Point p, MainViewDataContext dataContext)
        {
            // The pointer X is stored in _xMousePositionOfCursorWhenInterval. A failed conversion
            // leaves the band unchanged.
            if (!MainChart.ViewXY.XAxes[0].CoordToValue((int)p.X, out _xMousePositionOfCursorWhenInterval, false, true))
            {
                return;  // failed to convert
            }
            DateTime positionStartDate = MainChart.ViewXY.XAxes[0].AxisValueToDateTime(_xAxisMousePositionOfIntervalMarkerStart);
            DateTime positionCurrentDate = MainChart.ViewXY.XAxes[0].AxisValueToDateTime(_xMousePositionOfCursorWhenInterval);
            positionCurrentDate = dataContext.RoundDate(positionCurrentDate);
            // The end is snapped to the resolution and pushed one SelectedInterval past the start
            // when both coincide. For example, start 10:00:00, a 1 s interval and a pointer
            // snapping to 10:00:00 give an end of 10:00:01.
            if (positionStartDate == positionCurrentDate)
            {
                positionCurrentDate = positionCurrentDate.Add(dataContext.SelectedInterval); // interval must have width > 1
            }
            // The field is rewritten with the snapped value so the band edge jumps between sample
            // boundaries instead of following the raw pointer.
            _xMousePositionOfCursorWhenInterval = MainChart.ViewXY.XAxes[0].DateTimeToAxisValue(positionCurrentDate);
            MainChart.BeginUpdate();
            _newMarkerBand.ValueEnd = _xMousePositionOfCursorWhenInterval;  // size of maker interval set here
            MainChart.EndUpdate();
            // EndDate must be set before NewMarkerCreateProperDateTimes, which derives the other
            // date properties from it.
            dataContext.NewMarker.EndDate = positionCurrentDate;
            dataContext.NewMarkerCreateProperDateTimes();  // fills in utc/loc date properties from dlg
        }

        private void RemoveNewMarkerInterval()
        {
            // The band is removed from the chart before it is disposed, and the field is nulled so
            // no disposed band is reused.
            _ = MainChart.ViewXY.Bands.Remove(_newMarkerBand);
            _newMarkerBand.Dispose();
            _newMarkerBand = null!;
            _ = _grdNewMarkerBar.Visibility = Visibility.Collapsed;
            _ = _grdNavigationBar.Visibility = Visibility.Visible;
            if (DataContext is not MainViewDataContext dataContext)
            {
                return;
            }

            // NewMarker is cleared only when a MainViewDataContext is present. The band and bars
            // are reset in any case.
            dataContext.NewMarker = null!;
        }

        private void BandMarkerTitle_MouseEnter(object sender, MouseEventArgs e)
        {
            if (DataContext is not MainViewDataContext dataContext)
            {
                return;
            }

            // Hover selection is blocked while a marker is being edited or while any cursor or
            // marker lock holds the selection.
            if (dataContext.EditMarker != null)
            {
                return; // don't do highlighting etc if marker editing panel is open.
            }

            if (dataContext.Cursor.Locked)
            {
                return;  // if it's locked by cursor, need to leave mouse over
            }

            if (dataContext.Cursor.MarkerLocked)
            {
                return; // ditto -- by marker at click
            }

            var seriesTitle = sender as SeriesTitle;
            // The band is found by its title, and the first entry of its List<int> Tag indexes
            // dataContext.Markers. First throws if no band has this title.
            var markerBand = MainChart.ViewXY.Bands.First(p => p.Title == seriesTitle);
            int index = ((List<int>)markerBand.Tag!)[0];

            dataContext.SelectedMarker = dataContext.Markers[index];
            ShowSpectrumBasedOnCursorStatus(dataContext);
        }

        private void BandMarkerTitle_MouseLeave(object sender, MouseEventArgs e)
        {
            if (DataContext is not MainViewDataContext dataContext)
            {
                return;
            }
            if (dataContext.EditMarker != null)
            {
                return; // don't do highlighting etc if marker editing panel is open.
            }

            if (dataContext.Cursor.Locked)
            {
                return;  // if it's locked by cursor, need to leave mouse over
            }

            if (dataContext.Cursor.MarkerLocked)
            {
                return; // ditto -- by marker at click
            }

            // Clears the hover preview under the same guards that protect an edited or locked
            // selection.
            dataContext.SelectedMarker = null;
            ShowSpectrumBasedOnCursorStatus(dataContext);
        }

        /// <summary>
        /// Each of the four lock checks requires MarkerLocked and a non-null selection. Markers and
        /// marker types are matched by ID, audit intervals and file markers by StartDate.
        /// </summary>
        private static bool IsMarkerLocked(MainViewDataContext dataContext, MarkerRow? inMarkerRow)
        {
            if (!dataContext.Cursor.MarkerLocked)
            {
                return false;
            }
            if (dataContext.SelectedMarker is null)
            {
                return false;
            }
            return dataContext.SelectedMarker.ID == inMarkerRow!.ID;
        }

        private static bool IsMarkerTypeLocked(MainViewDataContext dataContext, MarkerTypeRow? inMarkerTypeRow)
        {
            if (!dataContext.Cursor.MarkerLocked)
            {
                return false;
            }
            if (dataContext.SelectedMarkerType is null)
            {
                return false;
            }
            return dataContext.SelectedMarkerType.ID == inMarkerTypeRow!.ID;
        }

        private static bool IsAuditIntervalLocked(MainViewDataContext dataContext, MarkerRow inMarkerRow)
        {
            if (!dataContext.Cursor.MarkerLocked)
            {
                return false;
            }
            if (dataContext.SelectedAuditInterval is null)
            {
                return false;
            }
            return dataContext.SelectedAuditInterval.StartDate == inMarkerRow!.StartDate;
        }

        private static bool IsFileMarkerLocked(MainViewDataContext dataContext, MarkerRow inMarkerRow)
        {
            if (!dataContext.Cursor.MarkerLocked)
            {
                return false;
            }
            if (dataContext.SelectedFileMarker is null)
            {
                return false;
            }
            return dataContext.SelectedFileMarker.StartDate == inMarkerRow!.StartDate;
        }

        private void BandMarkerTitle_MouseRightButtonDown(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (DataContext is not MainViewDataContext dataContext)
            {
                return;
            }

            // The chart's own menu is detached so it does not open alongside this one. Menu_Closed
            // puts _mnuMainChart back.
            MainChart.ContextMenu = null;

            var seriesTitle = sender as SeriesTitle;
            var band = MainChart.ViewXY.Bands.First(p => p.Title == seriesTitle);
            int index = ((List<int>)band.Tag!)[0];
            MarkerRow editMarker = dataContext.Markers[index];

            Point p2 = Mouse.GetPosition(MainChart);      // see note in function
            var menu = new ContextMenu
            {
                PlacementTarget = MainChart,
                Placement = PlacementMode.MousePoint,
                HorizontalOffset = p2.X,
                VerticalOffset = p2.Y,
                DataContext = editMarker
            };

            // Menu_Closed reads the marker from Items[0], so this Edit item must stay first and
            // carry the MarkerRow as DataContext. Its Tag holds the marker index.
            var menuItemEdit = new MenuItem
            {
                Header = Properties.Resources.Command_Edit,
                DataContext = editMarker,
                Tag = index
            };

            menuItemEdit.Click += menuMarkerEdit_Click;
            menuItemEdit.IsEnabled = dataContext.IsWritable;
            _ = menu.Items.Add(menuItemEdit);

            var menuItemDelete = new MenuItem
            {
                Header = Properties.Resources.Command_Delete,
                DataContext = editMarker
            };
            menuItemDelete.Click += menuMarkerDelete_Click;
            menuItemDelete.IsEnabled = dataContext.IsWritable;
            _ = menu.Items.Add(menuItemDelete);

            var menuItemLock = new MenuItem
            {
                Header = Properties.Resources.Command_Lock,
                DataContext = editMarker,
                IsChecked = IsMarkerLocked(dataContext, editMarker)
            };
            menuItemLock.Click += menuMarkerLock_Click;

            _ = menu.Items.Add(menuItemLock);

            menu.Items.Add(new Separator());

            // Unlike the other items, this one binds to the marker's type, so the lock applies to
            // every marker of that type.
            var menuItemLockAll = new MenuItem
            {
                Header = string.Format(Properties.Resources.Command_LockAllOfType, editMarker.Type.Description),
                DataContext = editMarker.Type,
                IsChecked = IsMarkerTypeLocked(dataContext, editMarker.Type)
            };
            menuItemLockAll.Click += menuMarkerLockAll_Click;

            _ = menu.Items.Add(menuItemLockAll);

            menu.Items.Add(new Separator());


            // Add the "Estimate F0 and tone(s)" option if there is waveform/audio data available.
            AudioRow? audioRow = dataContext.Audio.FirstOrDefault(a => (editMarker.StartDate >= a.StartDate && editMarker.StartDate <= a.EndDate) ||
                (editMarker.EndDate >= a.StartDate && editMarker.EndDate <= a.EndDate) ||
                (editMarker.StartDate <= a.StartDate && editMarker.EndDate >= a.EndDate));
            if (audioRow != null)
            {
                var menuItemEstimateF0AndTone = new MenuItem
                {
                    Header = Properties.Resources.Text_FttAndToneAnalysis,
                    HeaderStringFormat = "{0}...",
                    DataContext = editMarker,
                    Tag = audioRow
                };
                menuItemEstimateF0AndTone.Click += mnuAnalyzeMarker_Click;
                menuItemEstimateF0AndTone.IsEnabled = !audioRow.AutomaticGainControl;
                _ = menu.Items.Add(menuItemEstimateF0AndTone);
            }

            // Export As New Project...
            var menuItemExportProject = new MenuItem
            {
                Header = Properties.Resources.Text_ExportAsNewProject,
                HeaderStringFormat = "{0}...",
                DataContext = editMarker
            };
            menuItemExportProject.Click += Marker_ExportAsNewProjectMenuItem_Click;
            menuItemExportProject.IsEnabled = dataContext.IsWritable;
            _ = menu.Items.Add(menuItemExportProject);

            // Export Log To CSV...
            var menuItemExportCsv = new MenuItem
            {
                Header = Properties.Resources.Text_ExportLogToCsv,
                HeaderStringFormat = "{0}...",
                DataContext = editMarker
            };
            menuItemExportCsv.Click += MarkerMenuExportCsv_Click;
            menuItemExportCsv.IsEnabled = dataContext.IsWritable;
            _ = menu.Items.Add(menuItemExportCsv);


            menu.Closed += Menu_Closed;
            menu.IsOpen = true;
            // The marker is previewed only when nothing is locked, so an open menu never replaces
            // a locked selection.
            if (!dataContext.Cursor.MarkerLocked && !dataContext.Cursor.Locked)
            {
                dataContext.SelectedMarker = editMarker;
                ShowSpectrumBasedOnCursorStatus(dataContext);
            }
        }

        private void Menu_Closed(object? sender, RoutedEventArgs e)
        {
            if (DataContext is not MainViewDataContext dataContext)
            {
                return;
            }

            // Each guard return also skips the LoadData call and the menu restore below.
            if (sender is not ContextMenu menu)
            {
                return;
            }

            if (menu.Items[0] is not MenuItem menuItem)
            {
                return;
            }

            if (menuItem.DataContext is not MarkerRow marker)
            {
                return;
            }

            // The preview is cleared only when no marker lock holds it and the selection is still
            // the marker this menu was built for.
            if (!dataContext.Cursor.MarkerLocked && dataContext.SelectedMarker != null)
            {
                if (dataContext.SelectedMarker.ID == marker.ID) // make sure this is the context for which this is closing                                                       
                {
                    dataContext.SelectedMarker = null;
                    ShowSpectrumBasedOnCursorStatus(dataContext);
                }
            }
            // Data is reloaded whenever the menu closes, whether or not an item was chosen, and
            // the chart's default menu is then reattached.
            LoadData(dataContext);
            MainChart.ContextMenu = _mnuMainChart;
        }
    }
}
