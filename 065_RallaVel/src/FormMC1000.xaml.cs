/*
 * Shows an MC1000 panel's hosts and clients in two data grids, bound once from the PDOPanel
 * DataContext on first load. The add, delete and can-delete commands each read the wrapper's
 * HostOrClient mode and act on the matching list. Hosts go to xamDataGrid1 and clients to
 * xamDataGrid2. A right-click selects the cell under the pointer before context menus are built,
 * and each grid falls back to its own default menu. The constructor gives the two
 * reporting-technology radio buttons one group name, made unique for each instance.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

using Infragistics.Windows;
using Infragistics.Windows.DataPresenter;

namespace RallaVel
{
    partial class FormMC1000 : UserControl
    {
        public FormMC1000()
        {
            InitializeComponent();
            // A counter-based suffix keeps this instance's radio group separate from other
            // instances of the form, so checking a button here never unchecks one elsewhere.
            radioButtonPRIMARY_REPORTING_TECHNOLOGY_FLAG.GroupName = "GroupREPORTINGIP" + UniqueNumber.getNextNumber().ToString();
            // The secondary button shares the primary's group, so the two are mutually exclusive.
            radioButtonSECONDARY_REPORTING_TECHNOLOGY_FLAG.GroupName = radioButtonPRIMARY_REPORTING_TECHNOLOGY_FLAG.GroupName;
        }

        bool _isloaded = false;
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again when the control re-enters the visual tree; the flag keeps the
            // grids from being rebound.
            if (_isloaded) return;
            _isloaded = true;
            // Requires the DataContext to already be a PDOPanel when Loaded fires.
            PDOPanel panel = DataContext as PDOPanel;

            xamDataGrid1.DataSource = panel.MC1000Wrapper.Hosts;
            xamDataGrid2.DataSource = panel.MC1000Wrapper.Clients;
        }

        // common code for all Forms involving PDOChildDevices
        // look in UserControlDevices
        public static RoutedCommand cmdAddDevice = new RoutedCommand();
        public static RoutedCommand cmdDeleteDevice = new RoutedCommand();

        void cmdAddDeviceExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                PDOPanel panel = DataContext as PDOPanel;
                // The wrapper's current mode decides whether the new entry is a host or a client.
                if (panel.MC1000Wrapper.HostOrClient == MC1000Wrapper.Enum_HostOrClient.Host)
                {
                    panel.MC1000Wrapper.AddHost();
                }
                else
                {
                    panel.MC1000Wrapper.AddClient();
                }
            }
            catch (Exception ex)
            {
                // Any failure from AddHost or AddClient is reported to the user instead of
                // propagating out of the command.
                MessageBox.Show(ex.Message);
            }
        }
        void cmdDeleteDeviceExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            PDOPanel panel = (PDOPanel)this.DataContext;
            if (panel.MC1000Wrapper.HostOrClient == MC1000Wrapper.Enum_HostOrClient.Host)
            {
                UserControlDevices.CommoncmdDeleteDeviceExecuted(xamDataGrid1, panel, false);
            }
            else
            {
                UserControlDevices.CommoncmdDeleteDeviceExecuted(xamDataGrid2, panel, false);
            }
        }
        void cmdDeleteDeviceCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            PDOPanel panel1 = this.DataContext as PDOPanel;
            if (panel1 == null)
            {
                e.CanExecute = false;
            }
            else
            {
                if (panel1.MC1000Wrapper.HostOrClient == MC1000Wrapper.Enum_HostOrClient.Host)
                {
                    // Delete is enabled only when the grid for the current mode has at least one
                    // selected record; with no PDOPanel context it stays disabled.
                    e.CanExecute = (xamDataGrid1.SelectedItems.Count() > 0);
                }
                else
                {
                    e.CanExecute = (xamDataGrid2.SelectedItems.Count() > 0);
                }
            }
        }
        #region mouse right click for checkboxes and combo
        private void xamDataGrid1_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            XamDataGrid b = sender as XamDataGrid;
            var cell = Utilities.GetAncestorFromType(e.OriginalSource as DependencyObject, typeof(CellValuePresenter), false) as CellValuePresenter;
            // Right-clicking an unselected cell first clears the selection and active record, then
            // selects and activates that cell, so the menu acts on it. Right-clicking a cell that
            // is already selected keeps any multi-selection.
            if (cell != null && cell.IsSelected == false)
            {
                b.ExecuteCommand(DataPresenterCommands.ClearAllSelected);
                b.ActiveRecord = null;
                cell.IsSelected = true;
                cell.IsActive = true;
            }
            PRISAVEXXamDataGrid.CreateCheckboxAndComboContextMenus(b, e);
            // This handler serves both grids, so the default menu is chosen by grid name when the
            // shared helper leaves none.
            if (b.ContextMenu == null)
            {
                if (b.Name == "xamDataGrid2")
                {
                    b.ContextMenu = defaultContextMenu2;
                }
                else
                {
                    b.ContextMenu = defaultContextMenu;
                }
            }
        }
        #endregion // mouse right click for checkboxes and combo

        private void xamDataGrid1_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            PRISAVEXXamDataGrid.PRISAVEXXamDataGridPreviewMouseLeftButtonDown(sender, e);
        }

        // common code for all UserControl with Name edit field both code behind
        private void nameKeyDown(object sender, KeyEventArgs e)
        { PRISAVEXXamDataGrid.NameKeyDown(sender, e); }

        private void xamDataGrid1_KeyDown(object sender, KeyEventArgs e)
        {
            PRISAVEXXamDataGrid.SharedKeyDown(sender, e);
        }

    }
}
