using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;
using LightningChartLib.WPF.Charting;
using LightningChartLib.WPF.Charting.SeriesXY;
using DataExplorer.DAL;
using DataExplorer.Markers;

namespace DataExplorer
{
	public partial class MainView : UserControl, IComponentConnector, IStyleConnector, IDisposable
	{
		/// <summary>
		/// Rebuilds the marker context menu for the pixel under the pointer. With one marker under
		/// the pointer its commands go straight into the menu; with several, each marker gets its
		/// own submenu so the commands cannot be confused.
		/// </summary>
		private void FillMarkerContextMenu(MainViewDataContext mainViewDataContext, Point point)
		{
			this._mnuMarkers.Items.Clear();
			double value;
			// The pointer's X pixel is turned into an axis value, rounded to the data grid by
			// RoundDate, and then mapped back to a pixel. That lets a click near a grid point
			// still hit a marker whose edge lies exactly on it.
			this.MainChart.ViewXY.XAxes[0].CoordToValue((int)point.X, out value, false, true);
			DateTime date = mainViewDataContext.RoundDate(this.MainChart.ViewXY.XAxes[0].AxisValueToDateTime(value));
			int num = (int)Math.Round((double)this.MainChart.ViewXY.XAxes[0].ValueToCoord(this.MainChart.ViewXY.XAxes[0].DateTimeToAxisValue(date), true));
			// The snap is used only when the rounded grid point is within 10 pixels of the
			// pointer. With a coarse grid and high zoom the rounded point could be far away, so
			// the raw pointer X is kept instead.
			if (Math.Abs((int)point.X - num) > 10)
			{
				num = (int)point.X;
			}
			// Marker bands are picked out by their "Marker" tag, so other bands on the chart never
			// get menu entries. The hit test is done in pixels and includes both edges, so a
			// zero-width band still matches when the pointer is on it.
			List<int> list = (from x in this.MainChart.ViewXY.Bands.Where(delegate(Band x)
				{
					object tag = x.Tag;
					string text = ((tag != null) ? tag.ToString() : null);
					return "Marker".Equals(text)
						&& this.MainChart.ViewXY.XAxes[0].ValueToCoord(x.ValueBegin, true) <= num
						&& this.MainChart.ViewXY.XAxes[0].ValueToCoord(x.ValueEnd, true) >= num;
				})
				select x.Id).ToList<int>();
			foreach (int id2 in list)
			{
				// Band Id doubles as the key into Markers. A band with no matching marker would
				// throw here.
				MarkerRow mo = mainViewDataContext.Markers[id2];
				MenuItem menuItem = new MenuItem
				{
					Header = Properties.Resources.Command_Edit,
					DataContext = mo
				};
				menuItem.Click += this.Edit_Click;
				// Edit_Click reads this Tag back as the band index. The other commands only need
				// the MarkerRow in DataContext.
				menuItem.Tag = id2;
				menuItem.IsEnabled = mainViewDataContext.IsWritable;
				MenuItem menuItem2 = new MenuItem
				{
					Header = Properties.Resources.Command_Delete,
					DataContext = mo
				};
				menuItem2.Click += this.Delete_Click;
				menuItem2.IsEnabled = mainViewDataContext.IsWritable;
				MenuItem menuItem3 = new MenuItem
				{
					Header = Properties.Resources.Command_Lock,
					DataContext = mo
				};
				// Lock and lock-by-type are shown as check states so that the same item toggles
				// the lock on and off.
				menuItem3.IsChecked = this.IsLocked(mainViewDataContext, mo);
				menuItem3.Click += this.Lock_Click;
				MenuItem menuItem4 = new MenuItem
				{
					Header = string.Format(CultureInfo.CurrentCulture, Properties.Resources.Command_LockAllOfType, new Object[] { mo.Type.Description }),
					DataContext = mo.Type
				};
				menuItem4.IsChecked = this.IsLocked(mainViewDataContext, mo.Type);
				menuItem4.Click += this.LockAllOfType_Click;
				MenuItem menuItem5 = null;
				// Tone analysis is offered only when a single audio recording spans the whole
				// marker. A marker that straddles two recordings gets no entry.
				AudioRow audioRow = mainViewDataContext.Audio.FirstOrDefault((AudioRow a) => a.Begin <= mo.StartDate && a.End >= mo.EndDate);
				if (audioRow != null)
				{
					menuItem5 = new MenuItem
					{
						Header = Properties.Resources.Text_FttAndToneAnalysis,
						HeaderStringFormat = "{0}...",
						DataContext = mo,
						Tag = audioRow
					};
					menuItem5.Click += this.mnuAnalyzeMarker_Click;
					// Recordings made with automatic gain control are listed but disabled, so the
					// user can see why analysis is unavailable.
					menuItem5.IsEnabled = !audioRow.AutomaticGainControl;
				}
				MenuItem menuItem6 = new MenuItem
				{
					Header = Properties.Resources.Text_ExportAsNewProject,
					HeaderStringFormat = "{0}...",
					DataContext = mo
				};
				menuItem6.IsEnabled = mainViewDataContext.IsWritable;
				menuItem6.Click += this.Marker_ExportAsNewProjectMenuItem_Click;
				MenuItem menuItem7 = new MenuItem
				{
					Header = Properties.Resources.Text_ExportLogToCsv,
					HeaderStringFormat = "{0}...",
					DataContext = mo
				};
				menuItem7.IsEnabled = mainViewDataContext.IsWritable;
				menuItem7.Click += this.MarkerMenuExportCsv_Click;
				// A submenu header needs the type and start time to tell overlapping markers
				// apart. The colour swatch matches the band fill.
				if (Enumerable.Count<int>(list) > 1)
				{
					MarkerTypeRow type = mo.Type;
					MenuItem menuItem8 = new MenuItem
					{
						Header = string.Format(null, "{0} - {1:dd MMM HH:mm:ss.F}", new object[] { type.ExtendedDescription, mo.StartDate }),
						DataContext = mo
					};
					Rectangle rectangle = new Rectangle
					{
						Width = 16.0,
						Height = 16.0,
						Fill = MarkerTypeColorConverter.GetSolidColorBrush(type.Color),
						Stroke = Brushes.Black
					};
					menuItem8.Icon = rectangle;
					menuItem8.Items.Add(menuItem);
					menuItem8.Items.Add(menuItem2);
					menuItem8.Items.Add(menuItem3);
					menuItem8.Items.Add(new System.Windows.Controls.Separator());
					menuItem8.Items.Add(menuItem4);
					menuItem8.Items.Add(new System.Windows.Controls.Separator());
					if (audioRow != null)
					{
						menuItem8.Items.Add(menuItem5);
					}
					menuItem8.Items.Add(menuItem6);
					menuItem8.Items.Add(menuItem7);
					this._mnuMarkers.Items.Add(menuItem8);
				}
				else
				{
					this._mnuMarkers.Items.Add(menuItem);
					this._mnuMarkers.Items.Add(menuItem2);
					this._mnuMarkers.Items.Add(menuItem3);
					this._mnuMarkers.Items.Add(new System.Windows.Controls.Separator());
					this._mnuMarkers.Items.Add(menuItem4);
					this._mnuMarkers.Items.Add(new System.Windows.Controls.Separator());
					if (audioRow != null)
					{
						this._mnuMarkers.Items.Add(menuItem5);
					}
					this._mnuMarkers.Items.Add(menuItem6);
					this._mnuMarkers.Items.Add(menuItem7);
				}
			}
			// Count is taken after the loop, so an empty list hides the marker menu. The
			// unmarked-data menu is shown only when no marker is under the pointer.
			this._mnuMarkers.Header = ((Enumerable.Count<int>(list) > 1) ? Properties.Resources.Text_Markers : Properties.Resources.Text_Marker);
			this._mnuMarkers.Visibility = ((Enumerable.Count<int>(list) > 0) ? Visibility.Visible : Visibility.Collapsed);
			this._mnuUnmarked.Visibility = (mainViewDataContext.HasUnmarkedData() && Enumerable.Count<int>(list) == 0) ? Visibility.Visible : Visibility.Collapsed;
			// Type ID 1003 is the one BtnLockUnmarked_Click selects, so this check mirrors that
			// lock state.
			this._mnuItemLockUnmarked.IsChecked = ((mainViewDataContext.SelectedMarkerType != null && mainViewDataContext.SelectedMarkerType.ID == 1003) ? true : false);
		}

		/// <summary>
		/// Toggles the cursor lock onto unmarked data, which is marker type 1003. The order of
		/// steps matches LockAllOfType_Click.
		/// </summary>
		private void BtnLockUnmarked_Click(object sender, RoutedEventArgs e)
		{
			MainViewDataContext mainViewDataContext = base.DataContext as MainViewDataContext;
			if (mainViewDataContext == null)
			{
				return;
			}
			System.Windows.Controls.MenuItem menuItem = sender as System.Windows.Controls.MenuItem;
			if (menuItem == null)
			{
				return;
			}
			// Any pending edit is saved and new-marker mode is turned off before the lock changes,
			// so a half-drawn or half-edited band is never left behind while the cursor mode
			// switches.
			this.SaveEditingMarker();
			bool? isChecked = this._chkMarkers.IsChecked;
			bool flag = true;
			if ((isChecked.GetValueOrDefault() == flag) & isChecked.HasValue)
			{
				this._chkMarkers.IsChecked = new bool?(false);
				base.Cursor = null;
				this.Markers_OnClick(this, null);
			}
			if (mainViewDataContext.SelectedMarkerType != null && mainViewDataContext.SelectedMarkerType.ID == 1003)
			{
				mainViewDataContext.Cursor.Locked = false;
				mainViewDataContext.Cursor.MarkerLocked = false;
				this.SynchronizeCursorWithSpectrumOrSpectrogram(mainViewDataContext);
			}
			else
			{
				// Tone detection is closed before locking because a locked cursor and audio mode
				// are not combined here.
				if (mainViewDataContext.Cursor.AudioMode)
				{
					this.CloseToneDetection();
				}
				// Cursors are synchronised before setting Locked. The unlock branch does it after
				// clearing the flags, so in both cases the sync runs in the unlocked state.
				this.SynchronizeCursorWithSpectrumOrSpectrogram(mainViewDataContext);
				mainViewDataContext.Cursor.Locked = true;
				mainViewDataContext.Cursor.MarkerLocked = true;
				// GetMarkerTypes is indexed by ID. If type 1003 is missing, this throws.
				mainViewDataContext.SelectedMarkerType = mainViewDataContext.MarkerTypesById[1003];
				this.SelectCursorToMarkerType(mainViewDataContext);
			}
			this.SetButtonBarStates(mainViewDataContext, false);
			this.ResynchronizeTrackEditors(mainViewDataContext);
			e.Handled = true;
		}

		/// <summary>
		/// Opens the edit bar for one marker. An existing marker lock is released first so that the
		/// cursor is free while editing.
		/// </summary>
		private void Edit_Click(object sender, RoutedEventArgs e)
		{
			MainViewDataContext mainViewDataContext = base.DataContext as MainViewDataContext;
			if (mainViewDataContext == null)
			{
				return;
			}
			System.Windows.Controls.MenuItem menuItem = sender as System.Windows.Controls.MenuItem;
			if (menuItem == null)
			{
				return;
			}
			// Only the Edit menu item carries this int Tag. Hooking this handler to another item
			// would throw on the cast.
			int id = (int)menuItem.Tag;
			MarkerRow markerRow = menuItem.DataContext as MarkerRow;
			if (markerRow == null)
			{
				return;
			}
			if (mainViewDataContext.Cursor.MarkerLocked)
			{
				mainViewDataContext.Cursor.Locked = false;
				mainViewDataContext.Cursor.MarkerLocked = false;
				this.SynchronizeCursorWithSpectrumOrSpectrogram(mainViewDataContext);
				this.SetButtonBarStates(mainViewDataContext, false);
			}
			// The previous edit is saved before a new EditMarker replaces it, otherwise its
			// changes would be lost.
			this.SaveEditingMarker();
			bool? isChecked = this._chkMarkers.IsChecked;
			bool flag = true;
			if ((isChecked.GetValueOrDefault() == flag) & isChecked.HasValue)
			{
				this._chkMarkers.IsChecked = new bool?(false);
				base.Cursor = null;
				this.Markers_OnClick(this, null);
			}
			mainViewDataContext.EditMarker = new MarkerRowDataContext(markerRow.ID, markerRow.StartDate, markerRow.EndDate, markerRow.Type.ID, markerRow.Notes, id, mainViewDataContext.FromRange, mainViewDataContext.ToRange, mainViewDataContext.Interval);
			// Committing after EditMarker is set lets the active-marker view reflect the marker
			// under edit.
			mainViewDataContext.CommitActiveMarkers();
			this.EditMarkerList_Fill(mainViewDataContext);
			this.StartMarkerEdit(mainViewDataContext.EditMarker);
			this._grdMarkerBar.Visibility = Visibility.Visible;
			// The caret is moved to the end of each field so that typing extends the value rather
			// than prepending to it.
			this._txtEditMarkerStart.CaretIndex = this._txtEditMarkerStart.Text.Length;
			this._txtEditMarkerEnd.CaretIndex = this._txtEditMarkerEnd.Text.Length;
			this._txtEditMarkerDuration.CaretIndex = this._txtEditMarkerDuration.Text.Length;
			this._grdNavigationBar.Visibility = Visibility.Collapsed;
		}

		/// <summary>
		/// Deletes through the data context and then closes any open edit. The wait cursor is
		/// cleared in finally even if the delete throws.
		/// </summary>
		private void Delete_Click(object sender, RoutedEventArgs e)
		{
			MainViewDataContext mainViewDataContext = base.DataContext as MainViewDataContext;
			if (mainViewDataContext == null)
			{
				return;
			}
			System.Windows.Controls.MenuItem menuItem = sender as System.Windows.Controls.MenuItem;
			if (menuItem == null)
			{
				return;
			}
			MarkerRow markerRow = menuItem.DataContext as MarkerRow;
			if (markerRow == null)
			{
				return;
			}
			if (mainViewDataContext.Cursor.MarkerLocked)
			{
				mainViewDataContext.Cursor.Locked = false;
				mainViewDataContext.Cursor.MarkerLocked = false;
				this.SynchronizeCursorWithSpectrumOrSpectrogram(mainViewDataContext);
			}
			try
			{
				System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
				mainViewDataContext.DeleteMarker(markerRow);
				this.FillMarkerList(mainViewDataContext, mainViewDataContext.MidsList);
				this.FinishMarkerEdit(mainViewDataContext);
			}
			finally
			{
				System.Windows.Input.Mouse.OverrideCursor = null;
			}
		}

		/// <summary>
		/// Toggles a lock on every marker of one type. It is the same flow as
		/// BtnLockUnmarked_Click, but with the clicked type.
		/// </summary>
		private void LockAllOfType_Click(object sender, RoutedEventArgs e)
		{
			MainViewDataContext mainViewDataContext = base.DataContext as MainViewDataContext;
			if (mainViewDataContext == null)
			{
				return;
			}
			System.Windows.Controls.MenuItem menuItem = sender as System.Windows.Controls.MenuItem;
			if (menuItem == null)
			{
				return;
			}
			MarkerTypeRow markerTypeRow = menuItem.DataContext as MarkerTypeRow;
			if (markerTypeRow == null)
			{
				return;
			}
			this.SaveEditingMarker();
			bool? isChecked = this._chkMarkers.IsChecked;
			bool flag = true;
			if ((isChecked.GetValueOrDefault() == flag) & isChecked.HasValue)
			{
				this._chkMarkers.IsChecked = new bool?(false);
				base.Cursor = null;
				this.Markers_OnClick(this, null);
			}
			if (this.IsLocked(mainViewDataContext, markerTypeRow))
			{
				mainViewDataContext.Cursor.Locked = false;
				mainViewDataContext.Cursor.MarkerLocked = false;
				this.SynchronizeCursorWithSpectrumOrSpectrogram(mainViewDataContext);
			}
			else
			{
				if (mainViewDataContext.Cursor.AudioMode)
				{
					this.CloseToneDetection();
				}
				this.SynchronizeCursorWithSpectrumOrSpectrogram(mainViewDataContext);
				mainViewDataContext.Cursor.Locked = true;
				mainViewDataContext.Cursor.MarkerLocked = true;
				mainViewDataContext.SelectedMarkerType = markerTypeRow;
				this.SelectCursorToMarkerType(mainViewDataContext);
			}
			this.SetButtonBarStates(mainViewDataContext, false);
			this.ResynchronizeTrackEditors(mainViewDataContext);
			e.Handled = true;
		}

		/// <summary>
		/// Toggles a lock on one marker. The row is looked up again by ID because the menu's row
		/// may not be the instance held in Markers. If it is gone, the cursor stays locked with no
		/// marker selected.
		/// </summary>
		private void Lock_Click(object sender, RoutedEventArgs e)
		{
			MarkerRow markerRow = null;
			MainViewDataContext mainViewDataContext = base.DataContext as MainViewDataContext;
			if (mainViewDataContext == null)
			{
				return;
			}
			System.Windows.Controls.MenuItem menuItem = sender as System.Windows.Controls.MenuItem;
			if (menuItem == null)
			{
				return;
			}
			markerRow = (menuItem.DataContext as MarkerRow);
			if (markerRow == null)
			{
				return;
			}
			this.SaveEditingMarker();
			bool? isChecked = this._chkMarkers.IsChecked;
			bool flag = true;
			if ((isChecked.GetValueOrDefault() == flag) & isChecked.HasValue)
			{
				this._chkMarkers.IsChecked = new bool?(false);
				base.Cursor = null;
				this.Markers_OnClick(this, null);
			}
			if (this.IsLocked(mainViewDataContext, markerRow))
			{
				mainViewDataContext.Cursor.Locked = false;
				mainViewDataContext.Cursor.MarkerLocked = false;
				this.SynchronizeCursorWithSpectrumOrSpectrogram(mainViewDataContext);
			}
			else
			{
				if (mainViewDataContext.Cursor.AudioMode)
				{
					this.CloseToneDetection();
				}
				this.SynchronizeCursorWithSpectrumOrSpectrogram(mainViewDataContext);
				mainViewDataContext.Cursor.Locked = true;
				mainViewDataContext.Cursor.MarkerLocked = true;
				MarkerRow markerRow2 = mainViewDataContext.Markers.FirstOrDefault((MarkerRow mr) => mr.ID == markerRow.ID);
				if (markerRow2 != null)
				{
					mainViewDataContext.SelectedMarker = markerRow2;
					this.SelectCursorToMarkerType(mainViewDataContext);
				}
			}
			this.SetButtonBarStates(mainViewDataContext, false);
			this.ResynchronizeTrackEditors(mainViewDataContext);
			e.Handled = true;
		}

		/// <summary>
		/// Makes the band draggable and resizable and marks it red while editing. Each handler is
		/// removed before it is added, so repeated starts never attach it twice.
		/// </summary>
		private void StartMarkerEdit(MarkerRowDataContext item)
		{
			Band band = this.MainChart.ViewXY.Bands.First((Band b) => b.Id == item.Index);
			band.AllowResizeByUser = true;
			band.AllowMoveByUser = true;
			band.AllowUserInteraction = true;
			band.Title.Color = Colors.Red;
			band.ValuesChanged -= this.StartEndDate_OnDateChanged;
			band.ValuesChanged += this.StartEndDate_OnDateChanged;
			item.PropertyChanged -= this.StartEndItem_PropertyChanged;
			item.PropertyChanged += this.StartEndItem_PropertyChanged;
		}

		/// <summary>
		/// Pushes changes typed into the edit bar back onto the band. ValuesChanged is detached
		/// while the band is moved so the band-to-model handler does not echo the change back.
		/// </summary>
		private void StartEndItem_PropertyChanged(Object sender, PropertyChangedEventArgs e)
		{
			MainViewDataContext tdc = base.DataContext as MainViewDataContext;
			if (tdc == null)
			{
				return;
			}
			if (e.PropertyName == "StartDate" || e.PropertyName == "EndDate" || e.PropertyName == "Type")
			{
				Band band = this.MainChart.ViewXY.Bands.First((Band b) => b.Id == tdc.EditMarker.Index);
				band.ValuesChanged -= this.StartEndDate_OnDateChanged;
				MarkerTypeRow markerTypeRow = tdc.MarkerTypesById[tdc.EditMarker.Type];
				MarkerColorType item = MarkerColorsSelector.GetItem(markerTypeRow.Color);
				Color color = item.Color;
				band.Fill.Color = Color.FromArgb(item.Alpha, color.R, color.G, color.B);
				// The border uses half the fill alpha, e.g. fill alpha 128 gives a border alpha of
				// 64.
				band.BorderColor = Color.FromArgb((byte)(item.Alpha / 2), color.R, color.G, color.B);
				band.Fill.GradientFill = GradientFill.Solid;
				band.Title.Text = markerTypeRow.ExtendedDescription;
				band.Title.Angle = 90.0;
				band.Title.HorizontalAlign = (AlignmentHorizontal)3;
				band.Title.Visible = true;
				band.Title.Offset = new PointIntXY(0, 5);
				band.ValueBegin = this.MainChart.ViewXY.XAxes[0].DateTimeToAxisValue(tdc.MapDate(tdc.EditMarker.StartDate));
				band.ValueEnd = this.MainChart.ViewXY.XAxes[0].DateTimeToAxisValue(tdc.MapDate(tdc.EditMarker.EndDate));
				band.ValuesChanged += this.StartEndDate_OnDateChanged;
				tdc.CommitActiveMarkers();
				this.ResynchronizeTrackEditors(tdc);
			}
		}

		/// <summary>
		/// Reverses StartMarkerEdit and restores the type's text colour. It is called before
		/// EditMarker is cleared because it reads the type from it.
		/// </summary>
		private void StopMarkerEdit(MarkerRowDataContext item)
		{
			MainViewDataContext tdc = base.DataContext as MainViewDataContext;
			if (tdc == null)
			{
				return;
			}
			Band band = this.MainChart.ViewXY.Bands.First((Band b) => b.Id == item.Index);
			band.AllowResizeByUser = false;
			band.AllowMoveByUser = false;
			band.AllowUserInteraction = false;
			MarkerTypeRow item2 = tdc.MarkerTypesById[tdc.EditMarker.Type];
			band.Title.Color = MarkerColorsSelector.GetItem(item2.Color).ColorText;
			band.ValuesChanged -= this.StartEndDate_OnDateChanged;
			item.PropertyChanged -= this.StartEndItem_PropertyChanged;
			this._grdMarkerBar.Visibility = Visibility.Collapsed;
			this._grdNavigationBar.Visibility = Visibility.Visible;
		}

		/// <summary>
		/// Band drag handler that snaps both ends to the grid. The snappingBandDates flag stops the re-entry
		/// caused by setting ValueBegin and ValueEnd below. It is not reset on the early return
		/// when DataContext is missing.
		/// </summary>
		private void StartEndDate_OnDateChanged(Object sender, ValuesChangedEventArgs e)
		{
			if (this.snappingBandDates)
			{
				return;
			}
			this.snappingBandDates = true;
			MainViewDataContext tdc = base.DataContext as MainViewDataContext;
			if (tdc == null)
			{
				return;
			}
			e.CancelRendering = true;
			Band band = this.MainChart.ViewXY.Bands.First((Band b) => b.Id == tdc.EditMarker.Index);
			DateTime dateTime = this.MainChart.ViewXY.XAxes[0].AxisValueToDateTime(e.NewBeginValue);
			DateTime dateTime2 = this.MainChart.ViewXY.XAxes[0].AxisValueToDateTime(e.NewEndValue);
			dateTime = tdc.RoundDate(dateTime);
			dateTime2 = tdc.RoundDate(dateTime2);
			// If both ends round to the same instant, the band is widened by one interval away
			// from whichever end stayed put. For example, start 10:00 with the end dragged onto it
			// gives an end of 10:00 plus the interval.
			if (dateTime == dateTime2)
			{
				if (dateTime == tdc.EditMarker.StartDate)
				{
					dateTime2 = dateTime.Add(tdc.SelectedInterval);
				}
				else
				{
					dateTime = dateTime2.Add(-tdc.SelectedInterval);
				}
			}
			band.ValueBegin = this.MainChart.ViewXY.XAxes[0].DateTimeToAxisValue(dateTime);
			band.ValueEnd = this.MainChart.ViewXY.XAxes[0].DateTimeToAxisValue(dateTime2);
			// The property-changed handler is detached so that writing the dates does not run the
			// model-to-band path again.
			tdc.EditMarker.PropertyChanged -= this.StartEndItem_PropertyChanged;
			tdc.EditMarker.StartDate = dateTime;
			tdc.EditMarker.EndDate = dateTime2;
			tdc.EditMarker.PropertyChanged += this.StartEndItem_PropertyChanged;
			tdc.CommitActiveMarkers();
			this.ResynchronizeTrackEditors(tdc);
			this.snappingBandDates = false;
		}

		private void EditCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = this.ValidateObjectTreeValidationStatus(sender as DependencyObject);
		}

		/// <summary>
		/// Recurses the logical tree and is true only if no element has a validation error. A
		/// single invalid child disables the command.
		/// </summary>
		private bool ValidateObjectTreeValidationStatus(DependencyObject obj)
		{
			return !Validation.GetHasError(obj) && System.Linq.Enumerable.All<DependencyObject>(System.Linq.Enumerable.OfType<DependencyObject>(LogicalTreeHelper.GetChildren(obj)), new System.Func<DependencyObject, bool>(this.ValidateObjectTreeValidationStatus));
		}

#if DUPLICATE_MEMBER // a repeat: the fuller copy of SaveEditingMarker is in MainView.MarkerEditing.xaml.cs
		/// <summary>
		/// Saves only when an edit is open, because EditMarkerSave_Click dereferences EditMarker.
		/// </summary>
		public void SaveEditingMarker()
		{
			MainViewDataContext mainViewDataContext = base.DataContext as MainViewDataContext;
			if (mainViewDataContext != null && mainViewDataContext.EditMarker != null)
			{
				this.EditMarkerSave_Click(null, null);
			}
		}
#endif

		private void EditMarkerSave_Click(object sender, ExecutedRoutedEventArgs e)
		{
			MainViewDataContext mainViewDataContext = base.DataContext as MainViewDataContext;
			if (mainViewDataContext == null)
			{
				return;
			}
			try
			{
				System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
				MarkerRowDataContext editMarker = mainViewDataContext.EditMarker;
				mainViewDataContext.UpdateMarker(editMarker.ID, editMarker.StartDate, editMarker.EndDate, editMarker.Type, editMarker.Notes);
				this.FillMarkerList(mainViewDataContext, mainViewDataContext.MidsList);
				this.FinishMarkerEdit(mainViewDataContext);
			}
			finally
			{
				System.Windows.Input.Mouse.OverrideCursor = null;
			}
		}

		/// <summary>
		/// Safe to call with no edit open. Only the band reset is skipped in that case.
		/// </summary>
		private void FinishMarkerEdit(MainViewDataContext tdc)
		{
			if (tdc.EditMarker != null)
			{
				this.StopMarkerEdit(tdc.EditMarker);
			}
			tdc.EditMarker = null;
			this.SynchronizeCursorWithSpectrumOrSpectrogram(tdc);
			this.OverViewClear();
			this.SetButtonBarStates(tdc, false);
			this.ResynchronizeTrackEditors(tdc);
		}

		private void MarkEditCancel_Click(object sender, RoutedEventArgs e)
		{
			MainViewDataContext mainViewDataContext = base.DataContext as MainViewDataContext;
			if (mainViewDataContext == null)
			{
				return;
			}
			this.FinishMarkerEdit(mainViewDataContext);
		}

		/// <summary>
		/// Starts a new marker on a click in empty chart space. The click position is recorded even
		/// when the sender is the overview, for later drag handling.
		/// </summary>
		private void MainChart_MouseDown(object sender, MouseButtonEventArgs e)
		{
			MainViewDataContext mainViewDataContext = base.DataContext as MainViewDataContext;
			if (mainViewDataContext == null)
			{
				return;
			}
			if (mainViewDataContext.Cursor.AudioMode)
			{
				this.CloseToneDetection();
			}
			this.newMarkerClickPoint = e.GetPosition(this.MainChart);
			if (this.OverViewChart.Equals(sender))
			{
				return;
			}
			bool? isChecked = this._chkMarkers.IsChecked;
			bool flag = true;
			// Nothing is created unless marker mode is checked, no new band is already in progress
			// (_newMarkerBand) and no edit is open.
			if ((!(isChecked.GetValueOrDefault() == flag) || !isChecked.HasValue) || this._newMarkerBand != null || mainViewDataContext.EditMarker != null)
			{
				return;
			}
			if (!this.MainChart.ViewXY.XAxes[0].CoordToValue((int)this.newMarkerClickPoint.X, out this.newMarkerClickValue, false, true))
			{
				return;
			}
			// Clicks inside an existing marker band are ignored so that markers do not overlap at
			// creation. This check uses axis values rather than pixels.
			if (this.MainChart.ViewXY.Bands.Any((Band b) => b.Tag != null && b.Tag.ToString().Equals("Marker") && b.ValueBegin <= this.newMarkerClickValue && b.ValueEnd >= this.newMarkerClickValue))
			{
				return;
			}
			if (mainViewDataContext.Cursor.MarkerLocked)
			{
				mainViewDataContext.Cursor.Locked = false;
				mainViewDataContext.Cursor.MarkerLocked = false;
				this.SynchronizeCursorWithSpectrumOrSpectrogram(mainViewDataContext);
				this.SetButtonBarStates(mainViewDataContext, false);
			}
			DateTime dateTime = mainViewDataContext.RoundDate(this.MainChart.ViewXY.XAxes[0].AxisValueToDateTime(this.newMarkerClickValue));
			// The start is clamped into the table's range. Below the minimum it becomes minimum
			// plus one interval, because the band is drawn from one interval before the start.
			if (dateTime < mainViewDataContext.MinDateSelectedTable)
			{
				dateTime = mainViewDataContext.MinDateSelectedTable.Add(mainViewDataContext.SelectedInterval);
			}
			if (dateTime > mainViewDataContext.MaxDateSelectedTable)
			{
				dateTime = mainViewDataContext.MaxDateSelectedTable;
			}
			this.newMarkerClickValue = this.MainChart.ViewXY.XAxes[0].DateTimeToAxisValue(dateTime);
			// The band spans from one interval before the clicked time up to it. The NewMarker
			// below instead runs from the clicked time to one interval after it.
			this.newMarkerIntervalStart = this.MainChart.ViewXY.XAxes[0].DateTimeToAxisValue(dateTime.Add(-mainViewDataContext.SelectedInterval));
			MarkerTypeRow markerTypeRow = mainViewDataContext.MarkerTypesById[mainViewDataContext.NewMarkerType];
			this._newMarkerBand = StartEndDateTimePair.AddBand(this.MainChart, markerTypeRow, false, this.newMarkerClickValue, this.newMarkerIntervalStart);
			this.MainChart.ViewXY.Bands.Add(this._newMarkerBand);
			mainViewDataContext.NewMarker = new MarkerRowDataContext(-1, dateTime, dateTime.Add(mainViewDataContext.SelectedInterval), markerTypeRow.ID, null, -1, mainViewDataContext.MinDateSelectedTable, mainViewDataContext.MaxDateSelectedTable, mainViewDataContext.SelectedInterval);
			this._grdNewMarkerBar.Visibility = Visibility.Visible;
			this._grdNavigationBar.Visibility = Visibility.Collapsed;
		}
	}
}
