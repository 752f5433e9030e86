/*
 * Drives the shared chart cursor across the main, spectrogram and audio charts, and the context
 * menus that lock it onto a marker, audit interval or file marker. Mouse input becomes a date, and
 * over the spectrogram a frequency row; the date overload of UpdateCursor turns these into a
 * sample index, per-mid cursor values and cursor visuals. State is shared through data.Cursor
 * (Locked, MarkerLocked, Position, InsideCharts) and the data context's selection properties. The
 * menu-opening handlers must run before the lock handlers: they store the row under the click in
 * menu item Tags, and the lock handlers read it back from there.
 */
using DataExplorer.BL;
using DataExplorer.BL.Charting;
using DataExplorer.BL.Comparers;
using DataExplorer.BL.Controller;
using DataExplorer.BL.Locators;
using DataExplorer.BL.Overrides;
using DataExplorer.BL.Providers;
using DataExplorer.BL.Resource;
using DataExplorer.BL.Tools;
using DataExplorer.DAL;
using DataExplorer.Models;
using Infragistics.Windows.Controls;
using Infragistics.Windows.Editors;
using Ionic.Crc;
using LightningChartLib.WPF.Charting;
using LightningChartLib.WPF.Charting.Appearance;
using LightningChartLib.WPF.Charting.Axes;
using LightningChartLib.WPF.Charting.Data;
using LightningChartLib.WPF.Charting.EventMarkers;
using LightningChartLib.WPF.Charting.Legends;
using LightningChartLib.WPF.Charting.LogarithmicScale;
using LightningChartLib.WPF.Charting.Markers;
using LightningChartLib.WPF.Charting.Notes;
using LightningChartLib.WPF.Charting.Policies;
using LightningChartLib.WPF.Charting.Series;
using LightningChartLib.WPF.Charting.SeriesData;
using LightningChartLib.WPF.Charting.SeriesXY;
using LightningChartLib.WPF.Charting.SeriesXY.TriBar;
using LightningChartLib.WPF.Charting.Titles;
using LightningChartLib.WPF.Charting.Tools;
using LightningChartLib.WPF.Charting.Views;
using Microsoft.WindowsAPICodePack.Shell;
using TordeZo;
using TordeZo.Filters;
using TordeZo.Generation;
using TordeZo.Legacy;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Tools = DataExplorer.BL.Tools;
using Resources = DataExplorer.Properties.Resources;
using Microsoft.Win32;

namespace DataExplorer
{
    /// <summary>
    /// Interaktionslogik für MainView.xaml
    /// </summary>
    public partial class MainView : UserControl, IDisposable
    {
        #region Methods
        /// <summary>
        /// Converts the mouse position into a date on the main chart's X axis and passes it to the
        /// date overload. The main chart's axis is used even when htArea is another chart. Over the
        /// main chart, holding either Shift key opens the _popCursor popup 16 px right of and below
        /// the pointer, and releasing Shift closes it.
        /// </summary>
        private void UpdateCursor(MainViewDataContext data, Point mousePos, IInputElement htArea)
        {
            if (htArea == MainChart)
            {
                if ((Keyboard.IsKeyDown(Key.LeftShift) == true) || (Keyboard.IsKeyDown(Key.RightShift) == true))
                {
                    _popCursor.VerticalOffset = mousePos.Y + 16;
                    _popCursor.HorizontalOffset = mousePos.X + 16;
                    _popCursor.IsOpen = true;
                }
                else
                {
                    _popCursor.IsOpen = false;
                }
            }

            double xAxisValue;
            MainChart.ViewXY.XAxes[0].CoordToValue((int)mousePos.X, out xAxisValue, false, true);

            // Outside the spectrogram hzValue stays NaN, so the horizontal cursor line is hidden
            // unless a locked cursor supplies its stored Y.
            double hzValue = double.NaN;
            if (htArea == SpectrogramChart)
            {
                SpectrogramChart.ViewXY.YAxes[0].CoordToValue((int)mousePos.Y, out hzValue, true);
            }

            UpdateCursor(data, MainChart.ViewXY.XAxes[0].AxisValueToDateTime(xAxisValue), hzValue);
        }

        /// <summary>
        /// Places every cursor for a date and an optional frequency row, and updates data.Cursor
        /// and each mid's CursorValue along the way. With no chart series the cursor is hidden and
        /// nothing else runs.
        /// </summary>
        private void UpdateCursor(MainViewDataContext data, DateTime date, double hzValue)
        {
            if (_chartSeriesList.Count == 0)
            {
                HideCursor(data);
                return;
            }

            // A locked cursor ignores the incoming date and frequency and reuses the stored
            // position and the Y of the first horizontal-cursor point, so mouse moves don't shift
            // it. If it is locked but has no position, nothing is updated.
            if (data.Cursor.Locked == true)
            {
                if (data.Cursor.Position.HasValue == false) return;

                date = data.Cursor.Position.Value;
                if (_horizCursor.Points != null)
                {
                    hzValue = _horizCursor.Points.Length != 0 ? _horizCursor.Points[0].Y : double.NaN;
                }
            }

            // The sample index is the rounded date's offset from StartDate in whole
            // SelectedIntervals. Example: StartDate 10:00, interval 1 min, rounded date 10:05
            // gives index 5, or 4 when StartDate equals MinDateSelectedTable.
            var dtRounded = data.RoundDate(date);
            var diff = dtRounded - data.StartDate;
            var index = (int)Math.Round(diff.TotalMilliseconds / data.SelectedInterval.TotalMilliseconds);
            if (data.StartDate == data.MinDateSelectedTable)
            {
                index--;
            }

            // An index outside 0 to Data.Count - 1 marks the cursor as outside the charts, but
            // Position is stored in both cases.
            if (index < 0 || index >= data.Data.Count)
            {
                data.Cursor.InsideCharts = false;
            }
            else
            {
                data.Cursor.InsideCharts = true;
            }
            data.Cursor.Position = dtRounded;
            data.Cursor.Resolution = data.SelectedResolution;

            // An unlocked cursor outside the data is hidden. A locked one carries on and still
            // draws its lines, though no cursor values are refreshed.
            if (data.Cursor.InsideCharts == false)
            {
                if (data.Cursor.Locked == false)
                {
                    HideCursor(data);
                    return;
                }
            }

            // The index is in range only here, so ExtendedData is read per mid only when the
            // cursor is inside the charts.
            if (data.Cursor.InsideCharts == true)
            {
                foreach (var mid in data.MidsList.FilterForCharts(false, data))
                {
                    mid.CursorValue = data.ExtendedData[mid][index];
                }
            }

            // BeginUpdate and EndUpdate group the cursor and marker moves into a single chart
            // refresh.
            MainChart.BeginUpdate();
            var value = MainChart.ViewXY.XAxes[0].DateTimeToAxisValue(dtRounded);
            _vertCursor.Visible = true;
            _vertCursor.ValueAtXAxis = value;

            // Each series' first event marker follows the cursor, using the value of the MidRow
            // held in the series Tag. A series whose mid has no value keeps its marker where it
            // was.
            foreach (var series in _chartSeriesList)
            {
                float? val = ((MidRow)series.Tag).CursorValue;
                if (val != null)
                {
                    series.SeriesEventMarkers[0].XValue = value;
                    series.SeriesEventMarkers[0].YValue = val.Value;
                }
            }
            MainChart.EndUpdate();

            // The frequency value is rounded to a row index and offset by RtaParentsFromIndex to
            // pick the RtaParent. Example: hzValue 3.4 gives row 3, and with RtaParentsFromIndex
            // 10 it gives RtaParents[13]. Rows outside 0 to RtaParentsCount - 1, or a cursor
            // outside the charts, reset the horizontal cursor data.
            if (data.SpectralLayout != SpectralLayout.None)
            {
                var hzValueInt = (int)Math.Round(hzValue);
                if (hzValueInt < 0 || hzValueInt >= data.RtaParentsCount || data.Cursor.InsideCharts == false)
                {
                    data.Cursor.ResetHorizontalCursor();
                }
                else
                {
                    data.Cursor.RtaFrequencyIndex = hzValueInt;
                    var rtaParent = data.RtaParents[data.RtaParentsFromIndex + hzValueInt];
                    data.Cursor.RtaFrequency = rtaParent.Frequency;
                    // This reuses the sample index from above, which holds only inside the charts.
                    data.Cursor.RtaValue = data.ExtendedData[rtaParent][index];
                }

                SpectrogramChart.BeginUpdate();

                _spectrogramCursor.Visible = true;
                _spectrogramCursor.ValueAtXAxis = SpectrogramChart.ViewXY.XAxes[0].DateTimeToAxisValue(dtRounded);

                // For NaN the line is hidden and its points are emptied, so a later locked update
                // reads NaN from the zero-length Points array.
                if (double.IsNaN(hzValue))
                {
                    _horizCursor.Visible = false;
                    _horizCursor.Points = new SeriesPoint[0];
                }
                else
                {
                    // The horizontal line is a two-point series at a constant Y of hzValue. That
                    // stored Y is what a locked cursor reuses.
                    _horizCursor.Visible = true;
                    _horizCursor.Points = new SeriesPoint[] { new SeriesPoint(-99999999, hzValue), new SeriesPoint(99999999, hzValue) };
                }

                SpectrogramChart.EndUpdate();

                UpdateHorizCursorAxisValue(data);
            }
            else
            {
                data.Cursor.ResetHorizontalCursor();
            }

            // The audio cursor moves only while audio is shown; otherwise it is left as it was.
            if (data.ShowAudio == true)
            {
                AudioChart.BeginUpdate();

                _audioCursor.Visible = true;
                _audioCursor.ValueAtXAxis = AudioChart.ViewXY.XAxes[0].DateTimeToAxisValue(dtRounded);

                AudioChart.EndUpdate();
            }
        }

        /// <summary>
        /// Resets the cursor completely. It clears the position, marks the cursor as outside, nulls
        /// every mid's CursorValue and parks the series markers at 0,0. It then undoes any
        /// point-label highlight and hides the chart cursor visuals. Resolution is still synced to
        /// the selected resolution.
        /// </summary>
        private void HideCursor(MainViewDataContext data)
        {
            data.Cursor.InsideCharts = false;
            data.Cursor.Position = null;
            data.Cursor.Resolution = data.SelectedResolution;

            foreach (var mid in data.MidsList.All)
            {
                mid.CursorValue = null;
            }

            if (MainChart.ViewXY != null)
            {
                foreach (var series in _chartSeriesList)
                {
                    series.SeriesEventMarkers[0].XValue = 0;
                    series.SeriesEventMarkers[0].YValue = 0;
                }
            }

            // _popPointLabel's Tag holds the highlighted MidRow. The label and the sample series
            // named after the mid's MaxDataColumnName go back to a width of 1.5, and the field is
            // nulled so this reset runs only once.
            if (_popPointLabel != null)
            {
                _popPointLabel.LineStyle.Width = 1.5;

                var mid = (MidRow)_popPointLabel.Tag;
                mid.IsHighlighted = false;

                var sampleSeries = MainChart.ViewXY.SampleDataSeries.FirstOrDefault(_ => _.Name == mid.MaxDataColumnName);
                sampleSeries.LineStyle.Width = 1.5;
                _popPointLabel = null;
            }

            HideChartCursors();
            UpdateHorizCursorAxisValue(data);
        }

        /// <summary>
        /// Hides only the cursor visuals and the Shift popup, leaving data.Cursor untouched. The
        /// horizontal line is touched only when the spectrogram view exists.
        /// </summary>
        private void HideChartCursors()
        {
            _vertCursor.Visible = false;
            _spectrogramCursor.Visible = false;

            if (SpectrogramChart.ViewXY != null)
            {
                _horizCursor.Visible = false;
            }

            _audioCursor.Visible = false;

            _popCursor.IsOpen = false;
        }

        /// <summary>
        /// Shows the audit-interval submenu for the interval under the click. AuditInterval is
        /// taken as ticks, and zero hides the submenu. The start is the clicked time rounded up to
        /// the interval, minus one interval. Example: with 15 min and a click at 10:07, the ceiling
        /// is 10:15 and the start is 10:00. The lock item's Tag receives the matching row for
        /// OnLockAuditInterval.
        /// </summary>
        private void UpdateAuditIntervalMenuItems(MainViewDataContext data, Point pointClicked)
        {
            if ((long)data.AuditInterval == 0)
            {
                _mnuAuditInterval.Visibility = Visibility.Collapsed;
                return;
            }

            double xAxisValue;
            MainChart.ViewXY.XAxes[0].CoordToValue((int)pointClicked.X, out xAxisValue, false, true);
            var dt = MainChart.ViewXY.XAxes[0].AxisValueToDateTime(xAxisValue);
            var auditTimeSpan = new TimeSpan((long)data.AuditInterval);
            var auditStartDate = TimeHelper.Ceiling(dt, auditTimeSpan) - auditTimeSpan;
            if (data.AuditIntervals.ContainsKey(auditStartDate) == true)
            {
                _mnuAuditInterval.Visibility = Visibility.Visible;
                _mnuItemLockAuditInterval.Tag = data.AuditIntervals[auditStartDate];
                _mnuItemLockAuditInterval.IsChecked = IsSelectedAuditInterval(data, data.AuditIntervals[auditStartDate]);
            }
            else
            {
                _mnuAuditInterval.Visibility = Visibility.Collapsed;
            }

            // The export items always get the clicked date, even when no interval matched and the
            // submenu is collapsed.
            _mnuItemAuditInterval_ExportAsNewProject.Tag = dt;
            _mnuItemAuditInterval_ExportLogToCsv.Tag = dt;
        }

        /// <summary>
        /// Toggles the lock onto the audit interval stored by UpdateAuditIntervalMenuItems. Any
        /// marker being edited is saved first, and marker mode is switched off. Selecting an
        /// interval that is already locked unlocks both flags and clears the selections.
        /// </summary>
        private void OnLockAuditInterval(object sender, RoutedEventArgs e)
        {
            var data = DataContext as MainViewDataContext;
            if (data == null) return;

            var menuItem = sender as MenuItem;
            if (menuItem == null) return;

            SaveEditingMarker();

            if (_chkMarkers.IsChecked == true)
            {
                _chkMarkers.IsChecked = false;
                this.Cursor = null;
                Markers_OnClick(this, null);
            }

            // The row comes from the lock item's Tag as it was set when the menu opened, not from
            // sender.
            var auditInterval = (MarkerRow)_mnuItemLockAuditInterval.Tag;
            if (IsSelectedAuditInterval(data, auditInterval) == true)
            {
                data.Cursor.Locked = false;
                data.Cursor.MarkerLocked = false;
                ClearAllSelections(data);
            }
            else
            {
                // Locking leaves audio cursor mode and clears every other selection, so only this
                // interval is selected. The cursor is then hidden, because a marker lock replaces
                // the point cursor.
                if (data.Cursor.AudioMode == true)
                {
                    ToggleAudioCursorMode();
                }

                ClearAllSelections(data);
                data.Cursor.Locked = true;
                data.Cursor.MarkerLocked = true;
                data.SelectedAuditInterval = auditInterval;
                HideCursor(data);
            }

            // Both branches end here, resetting the event marker without raising a clear-selection
            // request.
            ResetEventMarker(data, raiseClearSelectionRequested: false);
            UpdateHorizCursorAxisValue(data);

            e.Handled = true;
        }

        /// <summary>
        /// Finds the first file marker whose start and end, both inclusive, contain the clicked
        /// time. With overlapping markers the first one in list order wins. An empty list hides the
        /// submenu early.
        /// </summary>
        private void UpdateFileMarkerMenuItems(MainViewDataContext data, Point pointClicked)
        {
            if (data.FileMarkers.Any() == false)
            {
                _mnuFileMarker.Visibility = Visibility.Collapsed;
                return;
            }

            double xAxisValue;
            MainChart.ViewXY.XAxes[0].CoordToValue((int)pointClicked.X, out xAxisValue, false, true);
            var dt = MainChart.ViewXY.XAxes[0].AxisValueToDateTime(xAxisValue);
            var fileMarker = data.FileMarkers.FirstOrDefault(_ => _.StartDate <= dt && _.EndDate >= dt);

            if (fileMarker != null)
            {
                _mnuFileMarker.Visibility = Visibility.Visible;
                _mnuItemLockFileMarker.Tag = fileMarker;
                _mnuItemLockFileMarker.IsChecked = IsSelectedFileMarker(data, fileMarker);
            }
            else
            {
                _mnuFileMarker.Visibility = Visibility.Collapsed;
            }

            // The export items receive the marker found, which is null when the click falls
            // outside every file marker.
            _mnuItemFileMarker_ExportAsNewProject.Tag = fileMarker;
            _mnuItemFileMarker_ExportLogToCsv.Tag = fileMarker;
        }

        /// <summary>
        /// Mirrors OnLockAuditInterval for file markers. The row comes from
        /// _mnuItemLockFileMarker.Tag, and the selection is compared by StartDate.
        /// </summary>
        private void OnLockFileMarker(object sender, RoutedEventArgs e)
        {
            var data = DataContext as MainViewDataContext;
            if (data == null) return;

            var menuItem = sender as MenuItem;
            if (menuItem == null) return;

            SaveEditingMarker();

            if (_chkMarkers.IsChecked == true)
            {
                _chkMarkers.IsChecked = false;
                this.Cursor = null;
                Markers_OnClick(this, null);
            }

            var fileMarker = (MarkerRow)_mnuItemLockFileMarker.Tag;
            if (IsSelectedFileMarker(data, fileMarker) == true)
            {
                data.Cursor.Locked = false;
                data.Cursor.MarkerLocked = false;
                ClearAllSelections(data);
            }
            else
            {
                if (data.Cursor.AudioMode == true)
                {
                    ToggleAudioCursorMode();
                }

                ClearAllSelections(data);
                data.Cursor.Locked = true;
                data.Cursor.MarkerLocked = true;
                data.SelectedFileMarker = fileMarker;
                HideCursor(data);
            }

            ResetEventMarker(data, raiseClearSelectionRequested: false);
            UpdateHorizCursorAxisValue(data);

            e.Handled = true;
        }

        /// <summary>
        /// Clears all four selection kinds. The lock handlers call it before setting one kind, so
        /// after a lock at most one is set.
        /// </summary>
        private static void ClearAllSelections(MainViewDataContext data)
        {
            data.SelectedMarker = null;
            data.SelectedMarkerType = null;
            data.SelectedAuditInterval = null;
            data.SelectedFileMarker = null;
        }

        /// <summary>
        /// Toggles the cursor lock. On unlock the marker lock and the selections are also cleared.
        /// The event marker is reset only if a marker lock was active, which is why that flag is
        /// read before it is cleared.
        /// </summary>
        private void OnLockCursor(object sender, RoutedEventArgs e)
        {
            var data = DataContext as MainViewDataContext;
            if (data != null)
            {
                data.Cursor.Locked = !data.Cursor.Locked;
                if (data.Cursor.Locked == false)
                {
                    bool markerLocked = data.Cursor.MarkerLocked;
                    data.Cursor.MarkerLocked = false;
                    ClearAllSelections(data);

                    if (markerLocked) ResetEventMarker(data, raiseClearSelectionRequested: false);
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Spectrogram variant of OnLockCursor. On unlock it hides the chart cursors and does not
        /// reset the event marker.
        /// </summary>
        private void OnLockCursorSpectrogram(object sender, RoutedEventArgs e)
        {
            var data = DataContext as MainViewDataContext;
            if (data != null)
            {
                data.Cursor.Locked = !data.Cursor.Locked;
                if (data.Cursor.Locked == false)
                {
                    data.Cursor.MarkerLocked = false;
                    ClearAllSelections(data);
                    HideChartCursors();
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Syncs the main chart menu before it shows. The lock item mirrors Cursor.Locked and is
        /// hidden in audio mode, and the export items follow IsWritable. The submenus are then
        /// filled from the click point relative to the menu's placement target, which also stores
        /// the rows the lock handlers read later.
        /// </summary>
        private void OnMainChartMenuOpening(object sender, RoutedEventArgs e)
        {
            _menuOpenedWithClick = true;

            var data = DataContext as MainViewDataContext;
            if (data != null)
            {
                _mnuItemLock.IsChecked = data.Cursor.Locked;
                _mnuItemLock.Visibility = data.Cursor.AudioMode == false ? Visibility.Visible : Visibility.Collapsed;
                _mnuItemAuditInterval_ExportAsNewProject.IsEnabled = data.IsWritable;
                _mnuItemAuditInterval_ExportLogToCsv.IsEnabled = data.IsWritable;
                _mnuItemFileMarker_ExportAsNewProject.IsEnabled = data.IsWritable;
                _mnuItemFileMarker_ExportLogToCsv.IsEnabled = data.IsWritable;

                _mnuExportAsNewProject.IsEnabled = data.IsWritable;
            }

            // The legend check item mirrors the first legend box's visibility.
            MainChartLegendMenu.IsChecked = MainChart.ViewXY.LegendBoxes[0].Visible;

            var pointClicked = Mouse.GetPosition(MainChartMenu.PlacementTarget);

            UpdateMarkerMenuItems(data, pointClicked);
            UpdateAuditIntervalMenuItems(data, pointClicked);
            UpdateFileMarkerMenuItems(data, pointClicked);
            UpdatePointLabelMenuItems(data, pointClicked);
        }

        /// <summary>
        /// Does the same for the spectrogram menu: it syncs the lock item and the legend check
        /// item, then the point-label items for the click point.
        /// </summary>
        private void OnSpectrogramChartMenuOpening(object sender, RoutedEventArgs e)
        {
            _menuOpenedWithClick = true;

            var data = DataContext as MainViewDataContext;
            if (data != null)
            {
                _mnuItemLockSpectrogram.IsChecked = data.Cursor.Locked;
                _mnuItemLockSpectrogram.Visibility = data.Cursor.AudioMode == false ? Visibility.Visible : Visibility.Collapsed;
            }

            SpectrogramChartLegendMenu.IsChecked = SpectrogramChart.ViewXY.LegendBoxes[0].Visible;

            var pointClicked = Mouse.GetPosition(SpectrogramChartMenu.PlacementTarget);

            UpdatePointLabelMenuItems(data, pointClicked);
        }

        /// <summary>
        /// The audio menu only refreshes its point-label items for the click point.
        /// </summary>
        private void OnAudioChartMenuOpening(object sender, RoutedEventArgs e)
        {
            var data = DataContext as MainViewDataContext;

            _menuOpenedWithClick = true;

            var pointClicked = Mouse.GetPosition(AudioChartMenu.PlacementTarget);

            UpdatePointLabelMenuItems(data, pointClicked);
        }

        /// <summary>
        /// Clears the opened-by-click flag and resumes chart zooming once the main menu closes.
        /// </summary>
        private void OnMainChartMenuClosed(object sender, RoutedEventArgs e)
        {
            _menuOpenedWithClick = false;

            var data = DataContext as MainViewDataContext;
            if (data == null) return;

            ResumeChartZooming(data);
        }

        /// <summary>
        /// Moves the end of the zoom band to the mouse. If the X conversion fails, nothing changes.
        /// The end is rounded to the resolution; if it equals the start, it is pushed one interval
        /// further, so the band is never zero wide. Example: start 10:00, end rounding to 10:00 and
        /// a 1 min interval give 10:01.
        /// </summary>
        private void AcquireEndPositionOfZoomSelection(Point mousePosition, MainViewDataContext data)
        {
            if (MainChart.ViewXY.XAxes[0].CoordToValue((int)mousePosition.X, out _zoomSelectionEndPosition, false, true) == false) return;

            var beginDate = MainChart.ViewXY.XAxes[0].AxisValueToDateTime(_zoomSelectionBeginPosition);
            var endDate = MainChart.ViewXY.XAxes[0].AxisValueToDateTime(_zoomSelectionEndPosition);
            endDate = data.RoundDate(endDate);

            if (beginDate == endDate)
            {
                endDate = endDate.Add(data.SelectedInterval);
            }

            _zoomSelectionEndPosition = MainChart.ViewXY.XAxes[0].DateTimeToAxisValue(endDate);

            MainChart.BeginUpdate();
            _zoomSelection.ValueEnd = _zoomSelectionEndPosition;
            MainChart.EndUpdate();

            // The pending new marker's end follows the snapped band end.
            data.NewMarker.EndDate = endDate;
            data.UpdateNewMarker();
        }

        /// <summary>
        /// Detaches the zoom band from the chart before disposing it, nulls the field, and swaps
        /// the new-marker bar back to the navigation bar. NewMarker is cleared only when a data
        /// context exists.
        /// </summary>
        private void RemoveZoomSelection()
        {
            MainChart.ViewXY.Bands.Remove(_zoomSelection);
            _zoomSelection.Dispose();
            _zoomSelection = null;

            _grdNewMarkerBar.Visibility = Visibility.Collapsed;
            _grdNavigationBar.Visibility = Visibility.Visible;

            var data = DataContext as MainViewDataContext;
            if (data == null) return;

            data.NewMarker = null;
        }

        /// <summary>
        /// While the left button is held on a marker title, that marker is shown as selected. This
        /// does not happen while a marker is being edited or any lock is active. The marker index
        /// is the first int in the Tag list of the band whose Title is the sender.
        /// </summary>
        private void OnMainChartTitleMouseLeftButtonDown(object sender, MouseEventArgs e)
        {
            var data = DataContext as MainViewDataContext;
            if (data == null) return;

            if (data.EditMarker != null || data.Cursor.Locked || data.Cursor.MarkerLocked)
            {
                return;
            }

            var seriesTitle = sender as SeriesTitle;
            int markerIndex = ((List<int>)MainChart.ViewXY.Bands.First(_ => _.Title == seriesTitle).Tag)[0];

            data.SelectedMarker = data.Markers[markerIndex];
            UpdateHorizCursorAxisValue(data);
        }

        /// <summary>
        /// Releasing the button drops the temporary selection, with the same guards as the press.
        /// </summary>
        private void OnMainChartTitleMouseLeftButtonUp(object sender, MouseEventArgs e)
        {
            var data = DataContext as MainViewDataContext;
            if (data == null) return;

            if (data.EditMarker != null || data.Cursor.Locked || data.Cursor.MarkerLocked)
            {
                return;
            }

            data.SelectedMarker = null;
            UpdateHorizCursorAxisValue(data);
        }

        /// <summary>
        /// Each of these checks is true only under a marker lock. Markers and marker types match by
        /// ID, while audit intervals and file markers match by StartDate.
        /// </summary>
        private static bool IsSelectedMarker(MainViewDataContext data, MarkerRow marker)
        {
            if (data.Cursor.MarkerLocked == false) return false;
            if (data.SelectedMarker == null) return false;

            return data.SelectedMarker.ID == marker.ID;
        }

        private static bool IsSelectedMarkerType(MainViewDataContext data, MarkerTypeRow markerType)
        {
            if (data.Cursor.MarkerLocked == false) return false;
            if (data.SelectedMarkerType == null) return false;

            return data.SelectedMarkerType.ID == markerType.ID;
        }

        private static bool IsSelectedAuditInterval(MainViewDataContext data, MarkerRow auditInterval)
        {
            if (data.Cursor.MarkerLocked == false) return false;
            if (data.SelectedAuditInterval == null) return false;

            return data.SelectedAuditInterval.StartDate == auditInterval.StartDate;
        }

        private static bool IsSelectedFileMarker(MainViewDataContext data, MarkerRow fileMarker)
        {
            if (data.Cursor.MarkerLocked == false) return false;
            if (data.SelectedFileMarker == null) return false;

            return data.SelectedFileMarker.StartDate == fileMarker.StartDate;
        }

        /// <summary>
        /// Builds a fresh context menu for the marker title that was right-clicked. The chart's own
        /// menu is detached meanwhile and put back in OnMarkerMenuClosed. Edit, delete and export
        /// are enabled only when IsWritable is true. The lock items stay enabled and show checks
        /// from the IsSelected helpers.
        /// </summary>
        private void OnMainChartTitleMouseRightButtonDown(object sender, MouseEventArgs e)
        {
            var data = DataContext as MainViewDataContext;
            if (data == null) return;

            MainChart.ContextMenu = null;

            var seriesTitle = sender as SeriesTitle;
            int markerIndex = ((List<int>)MainChart.ViewXY.Bands.First(_ => _.Title == seriesTitle).Tag)[0];

            var marker = data.Markers[markerIndex];

            var pointClicked = Mouse.GetPosition(MainChart);

            var menu = new ContextMenu();
            menu.PlacementTarget = MainChart;
            menu.Placement = PlacementMode.Relative;
            menu.HorizontalOffset = pointClicked.X;
            menu.VerticalOffset = pointClicked.Y;

            menu.DataContext = marker;

            var editMarkerMenuItem = new MenuItem();
            editMarkerMenuItem.Header = Properties.Resources.Command_Edit;
            editMarkerMenuItem.DataContext = marker;
            editMarkerMenuItem.Click += menuMarkerEdit_Click;
            // The edit item carries the marker index in its Tag.
            editMarkerMenuItem.Tag = markerIndex;
            editMarkerMenuItem.IsEnabled = data.IsWritable;
            menu.Items.Add(editMarkerMenuItem);

            var removeMarkerMenuItem = new MenuItem();
            removeMarkerMenuItem.Header = Properties.Resources.Command_Delete;
            removeMarkerMenuItem.DataContext = marker;
            removeMarkerMenuItem.Click += menuMarkerDelete_Click;
            removeMarkerMenuItem.IsEnabled = data.IsWritable;
            menu.Items.Add(removeMarkerMenuItem);

            var lockMarkerMenuItem = new MenuItem();
            lockMarkerMenuItem.Header = Properties.Resources.Command_Lock;
            lockMarkerMenuItem.DataContext = marker;
            lockMarkerMenuItem.IsChecked = IsSelectedMarker(data, marker);
            lockMarkerMenuItem.Click += menuMarkerLock_Click;

            menu.Items.Add(lockMarkerMenuItem);
            menu.Items.Add(new Separator());

            var lockMarkerTypeMenuItem = new MenuItem();
            lockMarkerTypeMenuItem.Header = string.Format(Properties.Resources.Command_LockAllOfType, marker.Type.Description);
            lockMarkerTypeMenuItem.DataContext = marker.Type;
            lockMarkerTypeMenuItem.IsChecked = IsSelectedMarkerType(data, marker.Type);
            lockMarkerTypeMenuItem.Click += menuMarkerLockAll_Click;

            menu.Items.Add(lockMarkerTypeMenuItem);
            menu.Items.Add(new Separator());

            // The analysis item appears only when an audio row covers the whole marker. It is
            // disabled when that row used automatic gain control.
            var audioRow = data.Audio.FirstOrDefault(audioRow => audioRow.StartDate <= marker.StartDate && audioRow.EndDate >= marker.EndDate);
            if (audioRow != null)
            {
                var menuItemShowSoundWithFtt = new MenuItem();
                menuItemShowSoundWithFtt.Header = Properties.Resources.Text_FttAndToneAnalysis;
                menuItemShowSoundWithFtt.HeaderStringFormat = "{0}...";
                menuItemShowSoundWithFtt.DataContext = marker;
                menuItemShowSoundWithFtt.Tag = audioRow;
                menuItemShowSoundWithFtt.Click += ShowSoundWithFtt;
                menuItemShowSoundWithFtt.IsEnabled = audioRow.AutomaticGainControl == false;

                menu.Items.Add(menuItemShowSoundWithFtt);
            }


            var menuItemExportAsNewProject = new MenuItem();
            menuItemExportAsNewProject.Header = Properties.Resources.Text_ExportAsNewProject;
            menuItemExportAsNewProject.HeaderStringFormat = "{0}...";
            menuItemExportAsNewProject.DataContext = marker;
            menuItemExportAsNewProject.Click += Marker_ExportAsNewProjectMenuItem_Click;
            menuItemExportAsNewProject.IsEnabled = data.IsWritable;

            menu.Items.Add(menuItemExportAsNewProject);


            var menuItemExportLogToCsv = new MenuItem();
            menuItemExportLogToCsv.Header = Properties.Resources.Text_ExportLogToCsv;
            menuItemExportLogToCsv.HeaderStringFormat = "{0}...";
            menuItemExportLogToCsv.DataContext = marker;
            menuItemExportLogToCsv.Click += MarkerMenuExportCsv_Click;
            menuItemExportLogToCsv.IsEnabled = data.IsWritable;

            menu.Items.Add(menuItemExportLogToCsv);


            // OnMarkerMenuClosed reads the marker from the first item's DataContext, so the edit
            // item must stay first.
            menu.Closed += OnMarkerMenuClosed;

            menu.IsOpen = true;

            // Without any lock, the marker is selected only while its menu is open. The closing
            // handler clears that selection again unless a lock was set in the meantime.
            if (data.Cursor.MarkerLocked == false && data.Cursor.Locked == false)
            {
                data.SelectedMarker = marker;
                UpdateHorizCursorAxisValue(data);
            }
        }

        /// <summary>
        /// Gets the marker back from the first menu item. With no marker lock, it clears the
        /// selection only if it still points to this marker, so a lock chosen from the menu
        /// survives. It then resumes zooming and restores the main chart's context menu.
        /// </summary>
        private void OnMarkerMenuClosed(object sender, RoutedEventArgs e)
        {
            var data = DataContext as MainViewDataContext;
            if (data == null) return;

            var menu = sender as ContextMenu;
            if (menu == null) return;

            var menuItem = menu.Items[0] as MenuItem;
            if (menuItem == null) return;

            var marker = menuItem.DataContext as MarkerRow;
            if (marker == null) return;

            if (data.Cursor.MarkerLocked == false)
            {
                if (data.SelectedMarker != null && data.SelectedMarker.ID == marker.ID)
                {
                    data.SelectedMarker = null;
                    UpdateHorizCursorAxisValue(data);
                }
            }

            ResumeChartZooming(data);

            MainChart.ContextMenu = _mainChartMenu;
        }
        #endregion
    }
}
