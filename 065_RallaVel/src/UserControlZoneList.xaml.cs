/*
 * A WPF control that shows a panel's zones in an Infragistics data grid and handles the commands
 * that delete zones, remove points or network zones from a zone, and add several zones at once.
 * The panel comes from DataContext, and the handlers read its networking setting and model number.
 * A right-click selects the clicked cell so the commands act on it. Field layouts are chosen per
 * record as the grid builds rows. The grid's own record deletion is cancelled, so removal happens
 * only through the command handlers.
 */
using DacrReportTool;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RallaVel
{
    /// <summary>
    /// Interaction logic for UserControlZoneList.xaml
    /// </summary>
    internal partial class UserControlZoneList : UserControl
    {
        #region Commands
        #region Delete Zones
        /// <summary>
        /// Attached property that copies an InputBindingCollection into the target element's own
        /// InputBindings when the value changes; targets that are not UIElements are ignored.
        /// </summary>
        public static readonly DependencyProperty InputBindingsProperty =
            DependencyProperty.RegisterAttached("InputBindings", typeof(InputBindingCollection),
                typeof(UserControlZoneList), new FrameworkPropertyMetadata(new InputBindingCollection(),
                                                                           (sender, e) =>
                                                                           {
                                                                               UIElement element = sender as UIElement;
                                                                               if (element == null)
                                                                                   return;
                                                                               // Clearing first makes a new value replace the
                                                                               // earlier bindings instead of adding to them.
                                                                               element.InputBindings.Clear();
                                                                               element.InputBindings.AddRange((InputBindingCollection)e.NewValue);
                                                                           }));

        public static InputBindingCollection GetInputBindings(UIElement element)
        {
            return (InputBindingCollection)element.GetValue(InputBindingsProperty);
        }

        public static void SetInputBindings(UIElement element, InputBindingCollection inputBindings)
        {
            element.SetValue(InputBindingsProperty, inputBindings);
        }



        /// <summary>
        /// Hooks the right-click and layout-assignment events once, at construction, before any
        /// records are shown.
        /// </summary>
        public UserControlZoneList()
        {
            InitializeComponent();


            this.XamDataGrid1.PreviewMouseRightButtonDown += XamDataGrid1_PreviewMouseRightButtonDown;
            XamDataGrid1.AssigningFieldLayoutToItem += XamDataGrid1_AssigningFieldLayoutToItem;
        }

        /// <summary>
        /// Returns null when DataContext is not a PDOPanel.
        /// </summary>
        private PDOPanel Panel => DataContext as PDOPanel;

        public bool Is6006 => Panel.Is6006;

        /// <summary>
        /// Loaded can fire more than once, for example when the control is re-added to the visual
        /// tree, so this flag keeps the RecordsDeleting handler from being attached twice.
        /// </summary>
        bool _isloaded;

        public static RoutedCommand cmdDeletePoint = new RoutedCommand();
        public static RoutedCommand cmdDeleteZone = new RoutedCommand();
        public static RoutedCommand cmdAddMultipleZones = new RoutedCommand();

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (_isloaded)
                return;
            _isloaded = true;

            // Cancels every deletion the grid starts itself, such as from the Delete key.
            this.XamDataGrid1.RecordsDeleting += (deletingSender, deletingArgs) =>
                                                 {
                                                     deletingArgs.Cancel = true;
                                                 };
        }

        void XamDataGrid1_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            var clickedOn = Infragistics.Windows.Utilities.GetAncestorFromType(e.OriginalSource as DependencyObject,
                typeof(Infragistics.Windows.DataPresenter.CellValuePresenter), false) as Infragistics.Windows.DataPresenter.CellValuePresenter;
            if (clickedOn == null)
                return;

            // When the clicked cell is outside the current selection, it becomes the only selected
            // and active cell; when it is already selected, a multi-cell selection is kept so a
            // command can act on all of it.
            if (!clickedOn.IsSelected)
            {
                XamDataGrid1.ExecuteCommand(Infragistics.Windows.DataPresenter.DataPresenterCommands.ClearAllSelected);
                XamDataGrid1.ActiveRecord = null;
                clickedOn.IsSelected = true;
                clickedOn.IsActive = true;
            }
        }

        void XamDataGrid1_AssigningFieldLayoutToItem(object sender, Infragistics.Windows.DataPresenter.Events.AssigningFieldLayoutToItemEventArgs e)
        {
            
            // Child records that are ZoneWrapper items get the network or single zone layout,
            // depending on whether networking is enabled on the panel.
            if (e.ParentExpandableFieldRecord != null)
            {
                if (e.Item is ZoneWrapper)
                    e.FieldLayout =
                        XamDataGrid1.FieldLayouts.Where(fl => ((string)fl.Key) == (Panel.IsNetworkingEnabled ? "NetworkZoneLayout" : "SingleZoneLayout")).FirstOrDefault() ??
                        e.FieldLayout;
            }
            else
            {
                // Top-level rows use the network layout only for models in the allowed networkable
                // list; if no layout has the key, the grid's own choice is kept.
                if (NetworkSetupViewModel.AllowedNetworkableModels.Contains(Panel.ModelNumber))
                {
                    e.FieldLayout = XamDataGrid1.FieldLayouts.Where(fl => ((string)fl.Key) == "NetworkZoneData").FirstOrDefault() ??
                                    e.FieldLayout;
                }
                else
                {
                    e.FieldLayout =
                        XamDataGrid1.FieldLayouts.Where(fl => ((string)fl.Key) == "ZoneData").FirstOrDefault() ?? e.FieldLayout;
                }
            }
        }

        /// <summary>
        /// Collects the distinct zones behind the selected cells. For example, two cells in zone
        /// A's row and one in zone B's row give [A, B]. It may ask for confirmation, then deletes
        /// each zone and reports any errors.
        /// </summary>
        private void cmdDeleteZoneExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            string strError = string.Empty;

            // Distinct zones of the current selection, materialised once since the list is enumerated
            // several times and deleting can change the selection.
            var zones = XamDataGrid1.SelectedItems.Cells.Cast<Infragistics.Windows.DataPresenter.Cell>().Select(z => z.Record.DataItem as ZoneWrapper).Distinct().ToList();

            if (zones.Any())
            {
                var z = zones.First();
                if (z._panel.IsNetworkingEnabled)
                {
                    // Only the first zone's panel is checked for networking, and that panel looks
                    // up which panels reference any of the selected zones.
                    var panelsReferncingTheZones = z._panel.GetZonesReferencingZones(zones);
                    if (panelsReferncingTheZones.Any())
                    {
                        // Lists each referencing panel name once; any answer other than Yes
                        // cancels the whole delete.
                        if (MessageBox.Show($"The Zone(s) you are about to delete are referenced by the following Panels: {string.Join(", ", panelsReferncingTheZones.Select(n => n.PanelName).Distinct())}{Environment.NewLine}Continue?", "Confirm Delete Zones",
                         MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                            return;
                    }
                }
            }

            zones.ToList().ForEach(
                z =>
                {
                    // Error texts are joined with no separator, and a zone that returns an empty
                    // string adds nothing.
                    strError += z.DeleteZone(Panel.PDOflash_cross_zone);
                });

            if (!string.IsNullOrEmpty(strError))
                MessageBox.Show(strError);

            // Clears the active record and selection so no row from the deleted zones stays
            // selected.
            XamDataGrid1.ActiveRecord = null;
            XamDataGrid1.ExecuteCommand(Infragistics.Windows.DataPresenter.DataPresenterCommands.ClearAllSelected);
            XamDataGrid1.ActiveRecord = null;
        }

        private void cmdAddMultipleZonesExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Opens a modal dialog owned by the main window, placed at the mouse's screen position
            // and given this control's panel.
            var addMulti = new DialogAddMultipleZones()
                           {
                               Owner = Application.Current.MainWindow,
                               panel = Panel,
                               WindowStartupLocation = WindowStartupLocation.Manual,
                               Top = this.PointToScreen(Mouse.GetPosition(this)).Y,
                               Left = this.PointToScreen(Mouse.GetPosition(this)).X
                           };

            addMulti.ShowDialog();
        }

        /// <summary>
        /// Runs once for each cell counted at the start and reads the first selected cell on every
        /// pass, so each pass relies on the previous removal changing the selection.
        /// </summary>
        private void cmdDeletePointExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var numSelected = XamDataGrid1.SelectedItems.Cells.Count;

            for (var i = 0; i < numSelected; i++)
            {
                var cellSelected = XamDataGrid1.SelectedItems.Cells[0];
                // The parent record is the zone that owns the selected point or network-zone row.
                var ZoneSelected = (cellSelected.Record.ParentDataRecord.DataItem as ZoneWrapper);
                var clickedPOint = (cellSelected.Record.DataItem as PointWrapper);

                if (clickedPOint != null)
                {
                    // The point's flag is cleared before it is unassigned from the zone.
                    clickedPOint.IsUsedBySelectedZone = false;
                    ZonePointAssignmentHelper.RemovePointFromZone(ZoneSelected, clickedPOint);
                }
                else
                {
                    var clickedZone = (cellSelected.Record.DataItem as ZoneWrapper);
                    if (clickedZone != null)
                    {
                        // A network zone row is removed from its parent zone's NetworkZones, and
                        // the view is refreshed to show the change.
                        ZoneSelected.NetworkZones.Remove(clickedZone);
                        Panel.NetworkZonesView.RefreshView();
                    }
                }
            }
            XamDataGrid1.ActiveRecord = null;
        }

        private void cmdDeletePointCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The delete command is enabled whenever at least one cell is selected.
            e.CanExecute = XamDataGrid1.SelectedItems.Cells.Count > 0;
        }
        #endregion

        #endregion

        /// <summary>
        /// Key handling for name cells goes to a shared helper, so this grid behaves like the
        /// others that use it.
        /// </summary>
        private void nameKeyDown(object sender, KeyEventArgs e)
        {
            PRISAVEXXamDataGrid.NameKeyDown(sender, e);
        }

        /// <summary>
        /// Grid-wide key presses are passed to the same shared helper used by the other grids.
        /// </summary>
        private void xamDataGrid1_KeyDown(object sender, KeyEventArgs e)
        {
            PRISAVEXXamDataGrid.SharedKeyDown(sender, e);
        }
    }
}
