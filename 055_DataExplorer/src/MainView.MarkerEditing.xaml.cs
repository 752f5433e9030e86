/*
 * Builds and handles the marker context menu on the main chart, and runs the editing of a single
 * marker. BuildMarkersMenu reads the integer key lists stored in the Tag of each visible chart
 * band and creates Edit, Delete, Lock, Lock-all, analysis and export items for each key. The lock
 * handlers switch the cursor lock onto one marker, onto every marker of a type, or onto marker
 * type 1003. Editing goes through dc.EditMarker: CreateMarkerBand hooks band_ValuesChanged and
 * OnMarker_PropertyChanged so that dragging the band and editing the dates copy values into each
 * other, and each side unhooks the other while it writes. SaveEditingMarker saves through
 * MenuItem_Click, and ClearMarkerEditor with CancelMarkerBand removes the hooks and shows the
 * navigation bar again. ClickNewMarkerHandler starts a new band that is one interval wide and ends
 * at the clicked, rounded date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;
using DataExplorer.Markers;
using Infragistics.Windows.DataPresenter;
using LightningChartLib.WPF.Charting.Axes;
using LightningChartLib.WPF.Charting.SeriesXY;
using DataExplorer.DAL;
using LightningChartLib.WPF.Charting.Interactivity;
using MessageBox=System.Windows.MessageBox;
using Panel=System.Windows.Controls.Panel;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Markup;
using LightningChartLib.WPF.Charting;
using ToolTip = System.Windows.Controls.ToolTip;
using MenuItem = System.Windows.Controls.MenuItem; // net48: WinForms still has a MenuItem
using Cursor = System.Windows.Input.Cursor;
using Cursors = System.Windows.Input.Cursors;
using Microsoft.WindowsAPICodePack.Dialogs;
using System.Windows.Shapes;
using DataExplorer.Wpf.ColorPicker;
using System.Xaml;
using WinForms = System.Windows.Forms;

namespace DataExplorer
{
    /// <summary>
    /// Interaction logic for MainView.xaml
    /// </summary>
    public partial class MainView : System.Windows.Controls.UserControl, IDisposable
    {
        /// <summary>
        /// Right-click menu for markers.
        /// </summary>
        private void BuildMarkersMenu(MainViewDataContext dc, Point mousePosition)
        {
            // The menu is rebuilt on every right-click, so it is cleared first to stop items from
            // earlier clicks from piling up.
            _mnuMarkers.Items.Clear();

            double clickValueX;
            MainChart.ViewXY.XAxes[0].CoordToValue((int)mousePosition.X, out clickValueX);

            var clickPositionDate = dc.RoundDate(MainChart.ViewXY.XAxes[0].AxisValueToDateTime(clickValueX));
            var originalClickPositionX = (int) Math.Round(MainChart.ViewXY.XAxes[0].ValueToCoord(MainChart.ViewXY.XAxes[0].DateTimeToAxisValue(clickPositionDate)));
            if (Math.Abs((int)mousePosition.X - originalClickPositionX) > 10)
            {
                // we clicked at an unmarked point on the x-axis. for whatever reaseon
                // LC "refuses" to return the correct coordinates that were clicked.
                // therefore we agree that a mouse-delta of 10px is allowable/realistic.

                originalClickPositionX = (int)mousePosition.X;
            }

            // Each visible band's Tag holds a List<int> of keys that index dc.Markers. Flattening
            // these lists gives one entry for every marker on any visible band, not just the band
            // under the mouse.
            var activeBands = MainChart.ViewXY.Bands.Where(band => band.Visible).SelectMany(band => band.Tag as List<int>).ToList();

            foreach (var markerId in activeBands)
            {
                // The same key also goes into the Edit item's Tag, and menuMarkerEdit_Click passes
                // it on as the edit context's Index so the band can be found again.
                var marker = dc.Markers[markerId];

                // Edit, Delete and the export items are disabled when the data is not writable.
                // The lock items are never disabled, because they only change the cursor state.
                var menuItemEdit = new MenuItem { Header = Properties.Resources.Command_Edit, DataContext = marker, IsEnabled = dc.IsWritable };
                menuItemEdit.Click += this.menuMarkerEdit_Click;
                menuItemEdit.Tag = markerId;

                var menuItemDelete = new MenuItem { Header = Properties.Resources.Command_Delete, DataContext = marker, IsEnabled = dc.IsWritable };
                menuItemDelete.Click += this.menuMarkerDelete_Click;

                // IsChecked shows the current lock state, so the same item acts as a toggle in
                // menuMarkerLock_Click.
                var menuItemLock = new MenuItem { Header = Properties.Resources.Command_Lock, DataContext = marker, IsChecked = IsMarkerLocked(dc, marker) };
                menuItemLock.Click += this.menuMarkerLock_Click;

                // The DataContext here is the marker's type, not the marker itself.
                // menuMarkerLockAll_Click casts it to MarkerTypeRow.
                var menuItemLockAll = new MenuItem { Header = string.Format(Properties.Resources.Command_LockAllOfType, marker.Type.Description), DataContext = marker.Type, IsChecked = IsTypeLocked(dc, marker.Type) };
                menuItemLockAll.Click += this.menuMarkerLockAll_Click;

                MenuItem menuItemPerformPerformTftAnalysis = null;
                // Takes the first audio entry whose range contains the marker's start. If there is
                // none, the analysis item is left out of the menu rather than shown disabled.
                var audio = (from t in dc.Audio where t.Range.Contains(marker.StartDate) select t).FirstOrDefault();
                if (audio != null)
                {
                    // The matching audio object travels in Tag. The item is disabled while that
                    // audio has automatic gain control switched on.
                    menuItemPerformPerformTftAnalysis = new MenuItem
                    {
                        Header = Properties.Resources.Text_FttAndToneAnalysis,
                        HeaderStringFormat = "{0}...",
                        DataContext = marker,
                        Tag = audio,
                        IsEnabled = !audio.AutomaticGainControl
                    };
                    menuItemPerformPerformTftAnalysis.Click += this.mnuAnalyzeMarker_Click;
                }

                MenuItem menuItemExportAsNewProject = new MenuItem { Header = Properties.Resources.Text_ExportAsNewProject, HeaderStringFormat = "{0}...", DataContext = marker, IsEnabled = dc.IsWritable };
                menuItemExportAsNewProject.Click += this.Marker_ExportAsNewProjectMenuItem_Click;

                MenuItem menuItemExportLogAsCsv = new MenuItem { Header = Properties.Resources.Text_ExportLogToCsv, HeaderStringFormat = "{0}...", DataContext = marker, IsEnabled = dc.IsWritable };
                menuItemExportLogAsCsv.Click += this.MarkerMenuExportCsv_Click;

                // With more than one key, each marker gets its own submenu, titled with its type,
                // start time and a colour swatch. With a single key, the items go straight into
                // _mnuMarkers.
                if (activeBands.Count() > 1)
                {
                    var root = new MenuItem
                    {
                        Header = $"{marker.Type.ExtendedDescription} - {marker.StartDate:dd MMM HH:mm:ss.F}",
                        DataContext = marker,
                        Icon = new Rectangle { Width = 16, Height = 16, Fill = MarkerTypeColorConverter.GetSolidColorBrush(marker.Type.Color), Stroke = System.Windows.Media.Brushes.Black }
                    };

                    root.Items.Add(menuItemEdit);
                    root.Items.Add(menuItemDelete);
                    root.Items.Add(menuItemLock);
                    root.Items.Add(new Separator());
                    root.Items.Add(menuItemLockAll);
                    root.Items.Add(new Separator());
                    if (audio != null)
                        root.Items.Add(menuItemPerformPerformTftAnalysis);
                    root.Items.Add(menuItemExportAsNewProject);
                    root.Items.Add(menuItemExportLogAsCsv);

                    _mnuMarkers.Items.Add(root);
                }
                else
                {
                    _mnuMarkers.Items.Add(menuItemEdit);
                    _mnuMarkers.Items.Add(menuItemDelete);
                    _mnuMarkers.Items.Add(menuItemLock);
                    _mnuMarkers.Items.Add(new Separator());
                    _mnuMarkers.Items.Add(menuItemLockAll);
                    _mnuMarkers.Items.Add(new Separator());
                    if (audio != null)
                        _mnuMarkers.Items.Add(menuItemPerformPerformTftAnalysis);
                    _mnuMarkers.Items.Add(menuItemExportAsNewProject);
                    _mnuMarkers.Items.Add(menuItemExportLogAsCsv);
                }
            }

            // The marker menu is shown only when at least one key was found. The unmarked menu is
            // shown only when marker mode is on and no key was found.
            _mnuMarkers.Header = activeBands.Count() > 1 ? Properties.Resources.Text_Markers : Properties.Resources.Text_Marker;
            _mnuMarkers.Visibility = (activeBands.Count() > 0) ? Visibility.Visible : Visibility.Collapsed;
            _mnuUnmarked.Visibility = (dc.IsMarkerModeEnabled() && activeBands.Count() == 0) ? Visibility.Visible : Visibility.Collapsed;

            // update lock unmarked checkbox

            _mnuItemLockUnmarked.IsChecked = dc.SelectedMarkerType?.ID == 1003;
        }

        /// <summary>
        /// Right-click menu -> lock unmarked.
        /// </summary>
        private void menuItemLockUnmarked_Click(object sender, RoutedEventArgs e)
        {
            // get data context

            if (DataContext is not MainViewDataContext dc)
                return;

            // get menu item

            if (sender is not MenuItem mnuItem)
                return;

            // toggle lock/unlock unmarked

            this.SaveEditingMarker();

            // Marker-creation mode is switched off first: the check box is cleared, the default
            // cursor is restored and Markers_OnClick runs so that mode's own switching-off logic
            // is applied.
            if (this._chkMarkers.IsChecked == true)
            {
                this._chkMarkers.IsChecked = false;
                Cursor = null;
                this.Markers_OnClick(this, null);
            }

            // Works as a toggle: if type 1003 is already selected, both locks are released;
            // otherwise audio mode is left, the state is reset, both locks are set and type 1003
            // is selected.
            if (dc.SelectedMarkerType?.ID == 1003)
            {
                // unlock unmarked
                dc.Cursor.Locked = false;
                dc.Cursor.MarkerLocked = false;

                this.Cursor_StateReset(dc);
            }
            else
            {
                if (dc.Cursor.AudioMode)
                    this.ToggleAudioMode_Click();

                this.Cursor_StateReset(dc);
                // The lock flags and the selected type are set after Cursor_StateReset has run,
                // and UpdateHorizontalBorderPositions is called only after that.
                dc.Cursor.Locked = true;
                dc.Cursor.MarkerLocked = true;
                dc.SelectedMarkerType = dc.MarkerTypesById[1003];

                // move cursor

                this.UpdateHorizontalBorderPositions(dc);
            }

            // update UI components

            this.Cursor_StateSet(dc, false);
            // Both branches end here, so the cursor UI and the range selectors always show the new
            // lock state.
            this.UpdateRangeSelectors(dc);

            // we have handled the event

            e.Handled = true;
        }

        /// <summary>
        /// Right-click menu -> marker -> edit marker.
        /// </summary>
        private void menuMarkerEdit_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext is not MainViewDataContext dc)
                return;

            if (sender is not MenuItem mnuItem)
                return;

            // store marker id

            int markerId = (int)mnuItem.Tag;

            if (mnuItem.DataContext is not DataExplorer.DAL.MarkerRow marker)
                return;

            // handle locked cursor

            if (dc.Cursor.MarkerLocked)
            {
                // Editing and a marker lock do not run together: the lock is released and the
                // cursor UI refreshed before editing starts.
                dc.Cursor.Locked = false;
                dc.Cursor.MarkerLocked = false;

                Cursor_StateReset(dc);
                Cursor_StateSet(dc, false);
            }

            // close any existing sessions

            SaveEditingMarker();

            // Same switching-off of marker-creation mode as in the other handlers, done after any
            // earlier edit has been saved.
            if (this._chkMarkers.IsChecked == true)
            {
                this._chkMarkers.IsChecked = false;
                Cursor = null;
                this.Markers_OnClick(this, null);
            }

            // initialize marker to edit

            dc.EditMarker = new MarkerRowDataContext(marker.ID, marker.StartDate, marker.EndDate, marker.Type.ID, marker.Notes, markerId, dc.FromRange, dc.ToRange, dc.Interval);
            // SelectRange runs after dc.EditMarker is assigned, so it sees the new edit context,
            // which was built with the band key as its Index.
            dc.SelectRange();

            this.ResetMarkerToolTipProperties(dc);
            // From this point until ClearMarkerEditor, dragging the band and editing the text
            // boxes update each other through the two handlers hooked here.
            this.CreateMarkerBand(dc.EditMarker);
            this._grdMarkerBar.Visibility = Visibility.Visible;

            // patch up text boxes

            this._txtEditMarkerStart.CaretIndex = this._txtEditMarkerStart.Text.Length;
            // Puts each caret at the end of the date text, so typing continues after the current
            // value.
            this._txtEditMarkerEnd.CaretIndex = this._txtEditMarkerEnd.Text.Length;
            this._txtEditMarkerDuration.CaretIndex = this._txtEditMarkerDuration.Text.Length;

            // hide navigation bar

            this._grdNavigationBar.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Right-click menu -> marker -> delete marker.
        /// </summary>
        private void menuMarkerDelete_Click(object sender, RoutedEventArgs e)
        {
            MainViewDataContext db = DataContext as MainViewDataContext;
            if (db == null)
                return;

            MenuItem mnuItem = sender as MenuItem;
            if (mnuItem == null)
                return;

            DataExplorer.DAL.MarkerRow m = mnuItem.DataContext as DataExplorer.DAL.MarkerRow;
            if (m == null)
                return;

            // handle locked cursor

            if (db.Cursor.MarkerLocked)
            {
                // Releases any marker lock before deleting, since the locked marker may be the one
                // being removed.
                db.Cursor.Locked = false;
                db.Cursor.MarkerLocked = false;

                Cursor_StateReset(db);
            }

            // delete marker

            try
            {
                // The wait cursor covers the delete and the redraw, and the finally block restores
                // the normal cursor even if one of these throws.
                Mouse.OverrideCursor = Cursors.Wait;

                // delete right away
                db.DeleteMarker(m);

                // The marker display is rebuilt from dc.MidsList after the delete.
                // ClearMarkerEditor then ends any open edit without calling UpdateMarker on it.
                var mids = db.MidsList;

                PopulateMarkersDisplay(db, mids);
                ClearMarkerEditor(db);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Right-click menu -> marker -> lock in present state.
        /// </summary>
        private void menuMarkerLock_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext is not MainViewDataContext dc)
                return;

            if (sender is not MenuItem mnuItem)
                return;

            var marker = mnuItem.DataContext as MarkerRow;

            if (marker == null)
                return;

            // close any existing sessions

            SaveEditingMarker();

            if (this._chkMarkers.IsChecked == true)
            {
                this._chkMarkers.IsChecked = false;
                Cursor = null;
                this.Markers_OnClick(this, null);
            }

            // toggle lock

            if (IsMarkerLocked(dc, marker))
            {
                // marker is already locked down, so release it

                dc.Cursor.Locked = false;
                // Unlocking clears both flags and resets the cursor state, but leaves
                // SelectedMarker as it was.
                dc.Cursor.MarkerLocked = false;

                this.Cursor_StateReset(dc);
            }
            else
            {
                // marker is not locked down, so lock it

                if (dc.Cursor.AudioMode)
                    this.ToggleAudioMode_Click();

                // toggle edit states

                this.Cursor_StateReset(dc);
                // The flags are set after Cursor_StateReset, in the same order as the other lock
                // handlers.
                dc.Cursor.Locked = true;
                dc.Cursor.MarkerLocked = true;

                // find bottom-most marker

                var m = dc.Markers.FirstOrDefault(m => m.StartDate >= marker.StartDate);

                // The search uses >=, so the clicked marker itself matches, and the first match in
                // dc.Markers order wins. If nothing matches, the locks stay set but the selection
                // and cursor position do not change.
                if (m != null)
                {
                    // The selected marker is what UpdateHorizontalBorderPositions is given to move
                    // the cursor to.
                    dc.SelectedMarker = m;

                    // move cursor

                    UpdateHorizontalBorderPositions(dc);
                }
            }

            // update UI components

            this.Cursor_StateSet(dc, false);
            // Refreshes the cursor UI and range selectors in both branches of the toggle.
            this.UpdateRangeSelectors(dc);

            // we have handled the event

            e.Handled = true;
        }

        /// <summary>
        /// Right-click menu -> marker -> lock all markers of this type in present state.
        /// </summary>
        private void menuMarkerLockAll_Click(object sender, RoutedEventArgs e)
        {
            // get data context

            if (DataContext is not MainViewDataContext dc)
                return;

            // get marker type

            if (sender is not MenuItem mnuItem)
                return;

            // This is the MarkerTypeRow that BuildMarkersMenu stored in the Lock-all item's
            // DataContext.
            var type = mnuItem.DataContext as MarkerTypeRow;

            if (type == null)
                return;

            // close any existing sessions

            this.SaveEditingMarker();

            if (this._chkMarkers.IsChecked == true)
            {
                this._chkMarkers.IsChecked = false;
                Cursor = null;
                Markers_OnClick(this, null);
            }

            // toggle lock

            if (IsTypeLocked(dc, type))
            {
                // Unlocking a type works like unlocking a single marker: both flags are cleared
                // and the cursor state is reset.
                dc.Cursor.Locked = false;
                dc.Cursor.MarkerLocked = false;

                Cursor_StateReset(dc);
            }
            else
            {
                if (dc.Cursor.AudioMode)
                    this.ToggleAudioMode_Click();

                // toggle edit states

                this.Cursor_StateReset(dc);
                // The lock follows dc.SelectedMarkerType, which is assigned after the flags are
                // set and before the cursor is moved.
                dc.Cursor.Locked = true;
                dc.Cursor.MarkerLocked = true;
                dc.SelectedMarkerType = type;

                // move cursor

                this.UpdateHorizontalBorderPositions(dc);
            }

            // update UI components

            this.Cursor_StateSet(dc, false);
            this.UpdateRangeSelectors(dc);

            // we have handled the event

            e.Handled = true;
        }

        #region Marker editing
        /// <summary>
        /// Turns an existing marker band into the band being edited: enables move, resize and
        /// interaction, colours the title red and hooks both sync handlers. CancelMarkerBand
        /// reverses each of these steps.
        /// </summary>
        private void CreateMarkerBand(MarkerRowDataContext marker)
        {
            // The band is found by a key-list Tag containing marker.Index. First throws if no band matches.
            var band = MainChart.ViewXY.Bands.First(o => o.Tag is List<int> ids && ids.Contains(marker.Index));

            // allow editing
            band.AllowResizeByUser = true;
            // These three flags are what let band_ValuesChanged be raised by dragging;
            // CancelMarkerBand sets all three back to false.
            band.AllowMoveByUser = true;
            band.AllowUserInteraction = true;

            band.Title.Color = Colors.Red;

            // register event handlers
            band.ValuesChanged -= band_ValuesChanged;
            // Removing the handler before adding it keeps exactly one subscription, even if the
            // same band is opened for editing again.
            band.ValuesChanged += band_ValuesChanged;

            // register data context
            marker.PropertyChanged -= OnMarker_PropertyChanged;
            // The same remove-then-add pattern keeps a single PropertyChanged subscription on the
            // edit context.
            marker.PropertyChanged += OnMarker_PropertyChanged;
        }

        /// <summary>
        /// Copies changes made to the edit context, such as typed dates or a new type, onto the
        /// band being edited.
        /// </summary>
        private void OnMarker_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (DataContext is not MainViewDataContext dc)
                return;

            string prop = e.PropertyName;
            // Only changes to the dates or the type affect the band; changes to any other property
            // are ignored.
            if (prop == "StartDate" || prop == "EndDate" || prop == "Type")
            {
                // The band is found through dc.EditMarker.Index rather than through sender, using
                // the same key-list lookup as the other methods.
                var band = MainChart.ViewXY.Bands.First(o => o.Tag is List<int> ids && ids.Contains(dc.EditMarker.Index));

                // avoid firing the event while updating
                band.ValuesChanged -= band_ValuesChanged;

                // update brush

                var newType = dc.MarkerTypesById[dc.EditMarker.Type];

                // update band

                MarkerColorType color = MarkerColorsSelector.GetItem(newType.Color);
                // The fill uses the type colour with its own alpha, and the border uses half that
                // alpha; for example, an alpha of 200 gives a border alpha of 100.
                Color c = color.Color;
                band.Fill.Color = Color.FromArgb(color.Alpha, c.R, c.G, c.B);
                band.BorderColor = Color.FromArgb((byte)(color.Alpha / 2), c.R, c.G, c.B);

                // The title is drawn turned 90 degrees, right-aligned and offset by 5 along Y, and
                // shows the type's extended description.
                band.Fill.GradientFill = GradientFill.Solid;
                band.Title.Text = newType.ExtendedDescription;
                band.Title.Angle = 90;
                band.Title.HorizontalAlign = AlignmentHorizontal.Right;
                band.Title.Visible = true;
                band.Title.Offset = new PointIntXY(0, 5);

                // Both dates go through dc.MapDate before they are turned into axis values.
                double valueBegin = MainChart.ViewXY.XAxes[0].DateTimeToAxisValue(dc.MapDate(dc.EditMarker.StartDate));
                band.ValueBegin = valueBegin;

                double valueEnd = MainChart.ViewXY.XAxes[0].DateTimeToAxisValue(dc.MapDate(dc.EditMarker.EndDate));
                band.ValueEnd = valueEnd;

                // restore event handler
                band.ValuesChanged += band_ValuesChanged;

                // Selects the range again and refreshes the selectors so they match the new band
                // extent.
                dc.SelectRange();

                this.UpdateRangeSelectors(dc);
            }
        }

        /// <summary>
        /// Used when cancelling editing a marker.
        /// </summary>
        private void CancelMarkerBand(MarkerRowDataContext marker)
        {
            // Ends editing for a band without saving: removes user interaction and both hooks, and
            // swaps the marker bar for the navigation bar.
            if (DataContext is not MainViewDataContext dc)
                return;

            var band = MainChart.ViewXY.Bands.First(o => o.Tag is List<int> ids && ids.Contains(marker.Index));

            // Turns off move, resize and interaction so the band can no longer be dragged.
            band.AllowResizeByUser = false;
            band.AllowMoveByUser = false;
            band.AllowUserInteraction = false;

            // get marker type

            MarkerTypeRow type = dc.MarkerTypesById[dc.EditMarker.Type];

            // The type is read from dc.EditMarker, not from the parameter, and its text colour
            // replaces the red title set by CreateMarkerBand. ClearMarkerEditor therefore calls
            // this method before it sets EditMarker to null.
            band.Title.Color = MarkerColorsSelector.GetItem(type.Color).ColorText;

            // restore event handler

            band.ValuesChanged -= band_ValuesChanged;

            // unregister data context
            marker.PropertyChanged -= OnMarker_PropertyChanged;

            // Hides the marker editing bar and shows the navigation bar again, reversing
            // menuMarkerEdit_Click.
            this._grdMarkerBar.Visibility = Visibility.Hidden;
            _grdNavigationBar.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Event handler for EditMarker moving/resizing.
        /// </summary>
        private void band_ValuesChanged(object sender, ValuesChangedEventArgs e)
        {
            // movingEditMarkerBand is set before the band values are rewritten, so the ValuesChanged raised by
            // setting ValueBegin/ValueEnd below returns here at once instead of recursing.
            if (movingEditMarkerBand)
                return;

            // Prevents the band writes further down from running this handler again while it is
            // still working.
            movingEditMarkerBand = true;

            if (DataContext is not MainViewDataContext dc)
                return;

            // Cancels the chart redraw for this change while the handler rewrites the band values
            // itself.
            e.CancelRendering = true;

            Band band = MainChart.ViewXY.Bands.First(o => o.Tag is List<int> ids && ids.Contains(dc.EditMarker.Index));

            // The dragged band edges are turned into dates and snapped with dc.RoundDate, so the
            // band jumps to rounded positions.
            DateTime start = MainChart.ViewXY.XAxes[0].AxisValueToDateTime(e.NewBeginValue);
            DateTime end = MainChart.ViewXY.XAxes[0].AxisValueToDateTime(e.NewEndValue);

            start = dc.RoundDate(start);
            end = dc.RoundDate(end);

            // avoiding zero duration

            if (start == end)
            {
                // Avoids a band of zero length. If the start did not move, the end is pushed one
                // interval later; otherwise the start is pulled one interval earlier. Example:
                // start 10:00, interval 1 min, both edges round to 10:00 with the start unchanged,
                // so the end becomes 10:01.
                if (start == dc.EditMarker.StartDate)
                {
                    end = start.Add(dc.SelectedInterval);
                }
                else
                {
                    start = end.Add(-dc.SelectedInterval);
                }

            }

            // The band is set to the rounded dates, so it snaps instead of staying where the mouse
            // left it.
            band.ValueBegin = MainChart.ViewXY.XAxes[0].DateTimeToAxisValue(start);
            band.ValueEnd = MainChart.ViewXY.XAxes[0].DateTimeToAxisValue(end);

            // avoid feedback
            dc.EditMarker.PropertyChanged -= OnMarker_PropertyChanged;
            // The dates are written while OnMarker_PropertyChanged is unhooked, which stops it
            // from rewriting the band a second time.
            dc.EditMarker.StartDate = start;
            dc.EditMarker.EndDate = end;
            dc.EditMarker.PropertyChanged += OnMarker_PropertyChanged;

            // Updates the selected range and the selectors to match the dragged band.
            dc.SelectRange();

            UpdateRangeSelectors(dc);

            // Clears the guard only after every write is done, so later drags are handled again.
            movingEditMarkerBand = false;
        }

        #endregion

        #region Drag mouse events

        /// <summary>
        /// CanExecute for the save command: the command is enabled only when the sender and all of
        /// its logical children have no validation errors.
        /// </summary>
        private void ValidateEditMarker(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsValid(sender as DependencyObject);
        }

        /// <summary>
        /// Walks the logical tree depth-first; All stops at the first child that has an error.
        /// </summary>
        private bool IsValid(DependencyObject obj)
        {
            // The dependency object is valid if it has no errors and all
            // of its children (that are dependency objects) are error-free.
            return !Validation.GetHasError(obj) &&
            LogicalTreeHelper.GetChildren(obj).OfType<DependencyObject>().All(IsValid);
        }

        /// <summary>
        /// Stops editing/creating a marker.
        /// The event handlers must save!
        /// </summary>
        public void SaveEditingMarker()
        {
            // Does nothing unless an edit is open, so the handlers that call this first have no
            // effect when nothing is being edited.
            MainViewDataContext db = DataContext as MainViewDataContext;
            if (db != null && db.EditMarker != null)
            {
                // MenuItem_Click uses neither sender nor e, so calling it with nulls runs the same
                // save as the command does.
                MenuItem_Click(null, null);
            }
        }

        /// <summary>
        /// Saves dc.EditMarker by its ID with UpdateMarker, rebuilds the marker display from
        /// dc.MidsList, then ends the edit.
        /// </summary>
        void MenuItem_Click(object sender, ExecutedRoutedEventArgs e)
        {
            if (DataContext is not MainViewDataContext dc)
                return;

            try
            {
                // The wait cursor is set for the save and the redraw, and the finally block
                // restores the normal cursor even on failure.
                Mouse.OverrideCursor = Cursors.Wait;

                // save marker

                var save = dc.EditMarker;
                dc.UpdateMarker(save.ID, save.StartDate, save.EndDate, save.Type, save.Notes);

                var mids = dc.MidsList;

                // The display is rebuilt before ClearMarkerEditor runs, so CancelMarkerBand acts
                // on the rebuilt bands.
                PopulateMarkersDisplay(dc, mids);
                ClearMarkerEditor(dc);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Stops editing/creating a marker.
        /// May be called before the event-handler for the marker has been defined.
        /// </summary>
        private void ClearMarkerEditor(MainViewDataContext dc)
        {
            // CancelMarkerBand must run while dc.EditMarker is still set, because it reads the
            // type from it.
            if (dc.EditMarker != null)
                CancelMarkerBand(dc.EditMarker);

            // Setting EditMarker to null is what marks the end of the edit for SaveEditingMarker
            // and ClickNewMarkerHandler.
            dc.EditMarker = null;

            // Resets the cursor state, hides the new-marker UI, then refreshes the cursor UI and
            // range selectors.
            Cursor_StateReset(dc);
            HideNewMarkerUI();
            this.Cursor_StateSet(dc, false);
            this.UpdateRangeSelectors(dc);
        }

        /// <summary>
        /// Discards the edit: UpdateMarker is never called, so any changed dates or type are not
        /// saved.
        /// </summary>
        private void CancelEdit_Click(object sender, RoutedEventArgs e)
        {
            // get data context

            if (DataContext is not MainViewDataContext dc)
                return;

            // clear editor

            ClearMarkerEditor(dc);
        }

        /// <summary>
        /// Handles the user clicking on the main chart to start a new marker.
        /// </summary>
        private void ClickNewMarkerHandler(object sender, MouseButtonEventArgs e)
        {
            // Starts a new marker at the clicked date when marker mode is on and no edit or new
            // band is pending.
            if (DataContext is not MainViewDataContext dc)
                return;

            // Leaves audio mode before any of the checks below, so it is left even when the click
            // is then ignored.
            if (dc.Cursor.AudioMode)
                this.ToggleAudioMode_Click();

            // get clicked point

            newMarkerClickPoint = e.GetPosition(MainChart);

            // The click is ignored on the overview chart, when marker mode is off, while a new
            // band is pending, or while an edit is open.
            if (OverViewChart.Equals(sender) || this._chkMarkers.IsChecked != true || _newMarkerBand != null || dc.EditMarker != null)
                return;

            // Stops when the X pixel cannot be turned into an axis value.
            if (!MainChart.ViewXY.XAxes[0].CoordToValue((int)newMarkerClickPoint.X, out newMarkerClickValue, false))
                return;

            // check if point lies within (or on a border of) an existing band
            if (MainChart.ViewXY.Bands.Any(band => band.ValueBegin <= newMarkerClickValue && newMarkerClickValue <= band.ValueEnd))
                return;

            // Releases any marker lock, as menuMarkerEdit_Click does, before the new band is
            // created.
            if (dc.Cursor.MarkerLocked)
            {
                dc.Cursor.Locked = false;
                dc.Cursor.MarkerLocked = false;

                Cursor_StateReset(dc);
                Cursor_StateSet(dc, false);
            }

            // clamp, restrict, round clicked date to valid date

            DateTime clickPositionDate = dc.RoundDate(MainChart.ViewXY.XAxes[0].AxisValueToDateTime(newMarkerClickValue));

            // check if date lies outside allowed day range

            if (clickPositionDate < dc.MinDateSelectedTable)
                clickPositionDate = dc.MinDateSelectedTable.Add(dc.SelectedInterval);

            // Clamps the end date. Before the minimum, it moves to one interval after the minimum
            // so the band starts exactly at the minimum; after the maximum, it becomes the
            // maximum. Example: minimum 08:00, interval 1 min, a click rounded to 07:58 gives a
            // band from 08:00 to 08:01.
            if (clickPositionDate > dc.MaxDateSelectedTable)
                clickPositionDate = dc.MaxDateSelectedTable;

            // The band runs from one interval before the clamped date to the clamped date itself.
            newMarkerClickValue = MainChart.ViewXY.XAxes[0].DateTimeToAxisValue(clickPositionDate);
            newMarkerIntervalStart = MainChart.ViewXY.XAxes[0].DateTimeToAxisValue(clickPositionDate.Add(-dc.SelectedInterval));

            var type = dc.MarkerTypesById[dc.NewMarkerType];

            // The new band uses the marker type currently chosen for new markers.
            _newMarkerBand = Rendering.CreateMarkerBand(MainChart, type, false, newMarkerClickValue, newMarkerIntervalStart);
            // While _newMarkerBand is not null, the check above blocks any further new-marker
            // clicks.
            MainChart.ViewXY.Bands.Add(_newMarkerBand);

            // Both the ID and the Index are -1, and the limits are the selected table's date range
            // rather than the view range used when editing.
            dc.NewMarker = new MarkerRowDataContext(-1, clickPositionDate.Add(-dc.SelectedInterval), clickPositionDate, type.ID, null, -1, dc.MinDateSelectedTable, dc.MaxDateSelectedTable, dc.SelectedInterval);

            // Shows the new-marker bar in place of the navigation bar.
            _grdNewMarkerBar.Visibility = Visibility.Visible;
            _grdNavigationBar.Visibility = Visibility.Hidden;
        }
        #endregion
    }
}
