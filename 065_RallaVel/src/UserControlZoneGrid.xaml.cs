/*
 * Zone grid view: on first load it binds the panel's zone list to the grid and collapses columns
 * that do not apply to the panel type. It supplies zone-style combo choices picked by panel type.
 * It keeps cell selection in step with each zone's IsZoneSelected flag and opens a smoke control
 * dialog through a routed command. On AFC panels, choosing a releasing style zeroes both
 * predischarge timers.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Editors;
using System.Windows.Input;

namespace RallaVel
{
	/// <summary>
	/// Interaction logic for UserControlZoneGrid.xaml
	/// </summary>
	partial class UserControlZoneGrid : UserControl
	{
		/// <summary>
		/// The Executed and CanExecute handlers below expect a ZoneWrapper as the command
		/// parameter.
		/// </summary>
		public static RoutedCommand cmdEditSmokeControl = new RoutedCommand();

		public UserControlZoneGrid()
		{
			this.InitializeComponent();
		}

		private void cmdEditSmokeControlExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			// Any parameter that is not a ZoneWrapper is ignored.
			ZoneWrapper item = e.Parameter as ZoneWrapper;
			if (item != null)
			{
				DialogSmokeControl dlg = new DialogSmokeControl(item.SmokeControlOptionsWrapper);
				// Setting the main window as owner keeps the dialog on top of it, and ShowDialog
				// blocks until the dialog closes.
				dlg.Owner = App.Current.MainWindow;
				dlg.ShowDialog();
			}
		}

		private void cmdEditSmokeControlCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// CanExecute stays false unless the parameter is a smoke control zone, so the command
			// is disabled for every other row.
			if (e.Parameter is ZoneWrapper && ((e.Parameter as ZoneWrapper).style == zone.EnumStyle.ZTYPE_SMK_CTRL_ZONE))
			{
				e.CanExecute = true;
			}
		}

		/// <summary>
		/// Loaded can fire more than once for the same control, so this flag makes the data binding
		/// and column hiding run only once.
		/// </summary>
		private bool _isloaded = false;
		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			if (_isloaded == false)
			{
				_isloaded = true;


				// DataContext must already be a PDOPanel here, or the cast throws.
				PDOPanel panel = (PDOPanel)this.DataContext;

				// Set the data to display in the grid.
				this.xamDataGrid1.DataSource = panel.ZoneData;

				// The hiding blocks below add up rather than exclude each other. Example: a Gen1
				// panel without releasing loses six release columns here and four Gen2 columns in
				// the next-but-one block.
				if (!panel.IsReleasingEnabled)
				{
					// hide the release related columns
					// This would actually be done in Styles with IsReadOnly=true, but
					// an odd bug acts up that prevents the combo box from showing the editor,
					// and then eventually causes freezes.
					this.xamDataGrid1.FieldLayouts[0].Fields["abort_switch_style"].Visibility = Visibility.Collapsed;
					this.xamDataGrid1.FieldLayouts[0].Fields["predischarge_sec_timer"].Visibility = Visibility.Collapsed;
					this.xamDataGrid1.FieldLayouts[0].Fields["predischarge_output_pattern"].Visibility = Visibility.Collapsed;
					this.xamDataGrid1.FieldLayouts[0].Fields["man_rel_predischarge_sec_timer"].Visibility = Visibility.Collapsed;
					this.xamDataGrid1.FieldLayouts[0].Fields["ZFLAG_MAN_REL_ABORT_ALLOWED"].Visibility = Visibility.Collapsed;
					this.xamDataGrid1.FieldLayouts[0].Fields["soak_time_as_decimal"].Visibility = Visibility.Collapsed;
				}
				// This only adds abort_switch_style to what the first block may already have
				// hidden.
				if (panel.IsGen2Panel && panel.IsGen2LimitedReleasing)
				{
					// Some Gen2 panels have limited releasing and there is no abort_switch_style
					this.xamDataGrid1.FieldLayouts[0].Fields["abort_switch_style"].Visibility = Visibility.Collapsed;
				}
				// These Gen2-only columns are hidden for every non-Gen2 panel.
				if (!panel.IsGen2Panel)
				{
					// hide the gen2 description columns - they are meaningless to a gen1 panel
					this.xamDataGrid1.FieldLayouts[0].Fields["low_temp_heat_sensitivity"].Visibility = Visibility.Collapsed;
					this.xamDataGrid1.FieldLayouts[0].Fields["activation_delay_sec_timer"].Visibility = Visibility.Collapsed;
					this.xamDataGrid1.FieldLayouts[0].Fields["ZFLAG_HEATS_ARE_ROR"].Visibility = Visibility.Collapsed;
					this.xamDataGrid1.FieldLayouts[0].Fields["ZFLAG_ALERTS_ARE_SILENT"].Visibility = Visibility.Collapsed;
				}
				// The EditSmokeControl column holds the button that runs cmdEditSmokeControl.
				if (!panel.IsIPA)
				{
					// hide smokecontrol button - only IPAs have them
					this.xamDataGrid1.FieldLayouts[0].Fields["EditSmokeControl"].Visibility = Visibility.Collapsed;
				}

				// Newish products that weren't originally designed to remove day and night sensitivity (67xx based)
				if (panel.Is4064)
				{
					// Several of these columns may already be collapsed by earlier blocks, and
					// collapsing them again changes nothing.
					this.xamDataGrid1.FieldLayouts[0].Fields["day_sensitivity"].Visibility = Visibility.Collapsed;
					this.xamDataGrid1.FieldLayouts[0].Fields["night_sensitivity"].Visibility = Visibility.Collapsed;
					this.xamDataGrid1.FieldLayouts[0].Fields["heat_sensitivity"].Visibility = Visibility.Collapsed;
					this.xamDataGrid1.FieldLayouts[0].Fields["low_temp_heat_sensitivity"].Visibility = Visibility.Collapsed;
					this.xamDataGrid1.FieldLayouts[0].Fields["ZFLAG_HEATS_ARE_ROR"].Visibility = Visibility.Collapsed;
					this.xamDataGrid1.FieldLayouts[0].Fields["abort_switch_style"].Visibility = Visibility.Collapsed;
					this.xamDataGrid1.FieldLayouts[0].Fields["predischarge_sec_timer"].Visibility = Visibility.Collapsed;
					this.xamDataGrid1.FieldLayouts[0].Fields["predischarge_output_pattern"].Visibility = Visibility.Collapsed;
					this.xamDataGrid1.FieldLayouts[0].Fields["man_rel_predischarge_sec_timer"].Visibility = Visibility.Collapsed;
					this.xamDataGrid1.FieldLayouts[0].Fields["ZFLAG_MAN_REL_ABORT_ALLOWED"].Visibility = Visibility.Collapsed;
					this.xamDataGrid1.FieldLayouts[0].Fields["soak_time_as_decimal"].Visibility = Visibility.Collapsed;
					this.xamDataGrid1.FieldLayouts[0].Fields["combo_heat_sensitivity"].Visibility = Visibility.Collapsed;
					this.xamDataGrid1.FieldLayouts[0].Fields["ZFLAG_ALERTS_ARE_SILENT"].Visibility = Visibility.Collapsed;
				}
				
			}
		}

		private void xamDataGrid1_Loaded(object sender, RoutedEventArgs e)
		{

		}

		private void FieldSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
		}

		/// <summary>
		/// After scrolling, cell selection and the active record are brought back in line with the
		/// zones' own IsZoneSelected flags.
		/// </summary>
		private void xamDataGrid1_RecordsInViewChanged(object sender, Infragistics.Windows.DataPresenter.Events.RecordsInViewChangedEventArgs e)
		{
			SelectedCellCollection key = this.xamDataGrid1.SelectedItems.Cells;
			if (key.Count > 0)
			{
				foreach (Cell item in key)
				{
					// Each selected cell is assumed to belong to a ZoneWrapper row.
					ZoneWrapper wrapper = (item.Record.DataItem as ZoneWrapper);
					if (wrapper.IsZoneSelected == false)
						item.IsSelected = false;
				}
			}
			// An active record whose zone is not selected is cleared, so no unselected zone stays
			// active.
			DataRecord record = this.xamDataGrid1.ActiveRecord as DataRecord;
			if (record != null)
			{
				ZoneWrapper wrapper = (record.DataItem as ZoneWrapper);
				if (wrapper.IsZoneSelected == false)
					this.xamDataGrid1.ActiveRecord = null;
			}
		}

		/// <summary>
		/// Name cell key handling is delegated to the shared grid handler.
		/// </summary>
		private void nameKeyDown(object sender, KeyEventArgs e)
		{
			PRISAVEXXamDataGrid.NameKeyDown(sender, e);
		}

		private void xamDataGrid1_FieldLayoutInitializing(object sender, Infragistics.Windows.DataPresenter.Events.FieldLayoutInitializingEventArgs e)
		{
			// The DataContext must already be a PDOPanel when the field layout is initialized.
			PDOPanel panel = (PDOPanel)this.DataContext;
			// On 6006 panels the alarm count and all sensitivity columns are collapsed.
			if (panel.Is6006)
			{
				this.xamDataGrid1.FieldLayouts[0].Fields["alarm_count"].Visibility = Visibility.Collapsed;
				this.xamDataGrid1.FieldLayouts[0].Fields["day_sensitivity"].Visibility = Visibility.Collapsed;
				this.xamDataGrid1.FieldLayouts[0].Fields["night_sensitivity"].Visibility = Visibility.Collapsed;
				this.xamDataGrid1.FieldLayouts[0].Fields["heat_sensitivity"].Visibility = Visibility.Collapsed;
				this.xamDataGrid1.FieldLayouts[0].Fields["combo_heat_sensitivity"].Visibility = Visibility.Collapsed;
			}
		}

		private void comboZoneStyleValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			if (sender is XamComboEditor)
			{
				CellValuePresenter presenter = (sender as XamComboEditor).Host as CellValuePresenter;
				if (presenter != null)
				{
					// Writing to the presenter pushes the chosen style into the cell as soon as
					// the combo changes.
					presenter.Value = e.NewValue;
					// The timers are reset only when the new value is the releasing style.
					if ((e.NewValue is zone.EnumStyle) && ((zone.EnumStyle)e.NewValue == zone.EnumStyle.ZTYPE_RELEASING))
					{
						PDOPanel panel = (PDOPanel)this.DataContext;
						if ((panel != null) && (panel.IsAFC) &&
							(presenter.DataContext is DataRecord))
						{
							DataRecord rec = presenter.DataContext as DataRecord;
							if ((rec.DataItem != null) && (rec.DataItem is ZoneWrapper))
							{
								ZoneWrapper zone = rec.DataItem as ZoneWrapper;
								// On AFC panels a zone switched to releasing starts with both
								// predischarge timers at zero.
								zone.man_rel_predischarge_sec_timer = 0;
								zone.predischarge_sec_timer = 0;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Cached after the first successful lookup. A null result is not cached, so a read made
		/// before DataContext is set, or with a missing resource, tries again later.
		/// </summary>
		ComboBoxItemsProvider _ZoneStyleComboItemsProvider;
		public ComboBoxItemsProvider ZoneStyleComboItemsProvider
		{
			get
			{
				if (_ZoneStyleComboItemsProvider == null)
				{
					if (this.DataContext != null)
					{
						PDOPanel panelData = (this.DataContext as PDOPanel);
						if (panelData != null)
						{
							// Checks run in order and the first match wins. Example: an AFC panel
							// that is also Gen2 gets the AFC list, because AFC is tested before
							// Gen2.
							if (panelData.Is6006)
							{
								_ZoneStyleComboItemsProvider = this.TryFindResource("comboItemsZoneStyleNoReleasing6006") as ComboBoxItemsProvider;
							}
							else if (panelData.Is4064)
							{
								_ZoneStyleComboItemsProvider = this.TryFindResource("comboItemsZoneStyleNoReleasing4064") as ComboBoxItemsProvider;
							}
							else if (panelData.IsAFC)
							{
								_ZoneStyleComboItemsProvider = this.TryFindResource("comboItemsZoneStyleAFCPanels") as ComboBoxItemsProvider;
							}
							else if (panelData.IsGen2Panel)
							{
								// Among Gen2 panels, IPA takes precedence over releasing.
								if (panelData.IsIPA)
									_ZoneStyleComboItemsProvider = this.TryFindResource("comboItemsZoneStyleIPA") as ComboBoxItemsProvider;
								else if (panelData.IsReleasingEnabled)
									_ZoneStyleComboItemsProvider = this.TryFindResource("comboItemsZoneStyleReleasing") as ComboBoxItemsProvider;
								else
									_ZoneStyleComboItemsProvider = this.TryFindResource("comboItemsZoneStyleNoReleasing") as ComboBoxItemsProvider;
							}
							else if (panelData.IsGen2Panel == false)
							{
								// Gen1 panels choose between releasing and non-releasing lists
								// only.
								if (panelData.IsReleasingEnabled)
									_ZoneStyleComboItemsProvider = this.TryFindResource("comboItemsZoneStyleReleasingGen1") as ComboBoxItemsProvider;
								else
									_ZoneStyleComboItemsProvider = this.TryFindResource("comboItemsZoneStyleNoReleasingGen1") as ComboBoxItemsProvider;
							}
						}
					}
				}
				return _ZoneStyleComboItemsProvider;
			}
		}
	}
}
