/*
 * A WPF user control that shows one type of a panel's devices in a XamDataGrid and adds, deletes
 * and edits them through routed commands. The first Loaded event sets up the grid once: it shares
 * this control's name scope with the context menu, hooks read-only edit blocking and print-preview
 * bindings, and hides the add/delete buttons when the device type does not permit changes. Add and
 * delete pass the grid and the PDOPanel taken from DataContext to static helpers, which call the
 * panel and then repair the grid selection. The class A command copies its parameter into selected
 * combo cells whose field names are in a fixed set.
 */
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.ExcelExporter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Editors;
using static Infragistics.Windows.Utilities;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RallaVel
{
    /// <summary>
    /// Interaction logic for UserControlNetworkAnnunciator.xaml
    /// </summary>
    internal partial class UserControlNetworkAnnunciator : UserControl
    {
        public static RoutedCommand cmdClassA = new RoutedCommand();
        public static RoutedCommand cmdClassB = new RoutedCommand();

        public static RoutedCommand cmdAddDevice = new RoutedCommand();
        public static RoutedCommand cmdDeleteDevice = new RoutedCommand();
        /// <summary>
        /// Passed to AddDevice and also checked on first load to decide whether the add/delete
        /// buttons show, so it must be set before the control loads.
        /// </summary>
        public pdevice_flash_header.EnumDeviceTypes DeviceType { get; set; } = pdevice_flash_header.EnumDeviceTypes.PLINK_LCD_ANNUNCIATOR_2X16_DEV_TYPE;
        /// <summary>
        /// Loaded can fire again when the control re-enters the visual tree, and without this flag
        /// EditModeStarting would be subscribed once more each time.
        /// </summary>
        private bool _isloaded = false;
        /// <summary>
        /// Only fields named here accept the class A command's value; selected combo cells in any
        /// other field are left unchanged.
        /// </summary>
        private static HashSet<string> _classAFields = new HashSet<string>()
                {"FlagsClassABit",
                 "SLC_CLASS_A","PLINK_CLASS_A",
                 "PSN_1000_NAC_1_2_CLASS_A_ENABLED_FLAG",
                  "PSN_1000_NAC_3_4_CLASS_A_ENABLED_FLAG",
                  "PSN_1000_NAC_5_6_CLASS_A_ENABLED_FLAG",
                  "IDC_6_CONV_INP_1_2_CLASS_A_ENABLED_FLAG",
                  "IDC_6_CONV_INP_3_4_CLASS_A_ENABLED_FLAG",
                  "IDC_6_CONV_INP_5_6_CLASS_A_ENABLED_FLAG" };
        public UserControlNetworkAnnunciator()
        {
            InitializeComponent();
        }
        /// <summary>
        /// A non-empty message from AddDevice means failure, which is shown and leaves the grid as
        /// it was; on success the new device is taken to be the last record and becomes the only
        /// active and selected record.
        /// </summary>
        private static void CommoncmdAddDeviceExecuted(XamDataGrid xamDataGrid1, PDOPanel panel, pdevice_flash_header.EnumDeviceTypes deviceType)
        {
            string message = panel.AddDevice(deviceType, 0);
            if (message.Length > 0)
            {
                MessageBox.Show(message);
                return;
            }
            xamDataGrid1.SelectedItems.Records.Clear();
            xamDataGrid1.ActiveRecord = xamDataGrid1.Records.Last();
            xamDataGrid1.SelectedItems.Records.Add(xamDataGrid1.ActiveRecord);
        }
        /// <summary>
        /// Selected cells win over selected records; cells are deduplicated because several cells
        /// in one row map to the same device, so three cells in one row plus one in another give
        /// two devices.
        /// </summary>
        private static void CommoncmdDeleteDeviceExecuted(XamDataGrid xamDataGrid1, PDOPanel panel, bool allowDeleteOfInternalDevice = false)
        {
            bool recordsHasSomethingSelected = false;
            IEnumerable<IPDODevice> devicesCollection = null;
            if (xamDataGrid1.SelectedItems.Cells.Count > 0)
            {
                devicesCollection = xamDataGrid1.SelectedItems.Cells.Cast<Cell>()
                           .Select(n => n.Record.DataItem as IPDODevice).Distinct().ToList();
            }
            else
            if (xamDataGrid1.SelectedItems.Records.Count > 0)
            {
                devicesCollection = xamDataGrid1.SelectedItems.Records.Cast<DataRecord>()
                              .Select(n => n.DataItem as IPDODevice).ToList();
                recordsHasSomethingSelected = true;
            }
            string fPrev = String.Empty;
            // The active field name is recorded before deleting so FixupSelectionAfterDelete can
            // return the cursor to the same column.
            if (xamDataGrid1.ActiveCell != null)
            {
                fPrev = xamDataGrid1.ActiveCell.Field.Name;
            }
            if (devicesCollection != null)
            {
                foreach (IPDODevice iDevice in devicesCollection)
                {
                    if (iDevice != null)
                    {
                        // The panel calls back with a prompt; the Yes/No dialog defaults to No,
                        // and only Yes returns true.
                        string message = panel.DeleteDevice(iDevice, (string msg)
                            => { return (MessageBox.Show(App.Current.MainWindow, msg, "Confirm Delete Device", MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No) == MessageBoxResult.Yes); }, allowDeleteOfInternalDevice);
                        if (message.Length > 0)
                        {
                            MessageBox.Show(message);
                        }
                    }
                }
            }
            // Runs even when nothing was deleted, so the selection is always rebuilt after the
            // command.
            DataGridHelpers.FixupSelectionAfterDelete(xamDataGrid1, recordsHasSomethingSelected, fPrev);
        }
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (_isloaded) return;
            _isloaded = true;
            // A ContextMenu lives outside the control's visual tree and does not inherit its name
            // scope; sharing it lets names used in the menu resolve here.
            NameScope.SetNameScope(this.xamDataGrid1.ContextMenu, NameScope.GetNameScope(this));
            xamDataGrid1.EditModeStarting += xamDataGrid1_EditModeStarting;
            PRISAVEXXamDataGrid.AddPrintPreviewCommandBindings(xamDataGrid1);
            PDOPanel panel = (PDOPanel)this.DataContext;
            bool enabledJunction = false;
            // Engineering mode always allows add/delete; otherwise only the listed types do, and
            // an SLC loop only when the panel has at least one SLC, so an SLC loop with MaxSLCs 0
            // hides the buttons.
            if (App.Current.IsEngMode)
            {
                enabledJunction = true;
            }
            else if (this.DeviceType == pdevice_flash_header.EnumDeviceTypes.PLINK_CLASS_A_CARD_DEV_TYPE
                  || this.DeviceType == pdevice_flash_header.EnumDeviceTypes.PLINK_CA_6500_CLASS_A_CARD_DEV_TYPE
                  || this.DeviceType == pdevice_flash_header.EnumDeviceTypes.PLINK_LCD_ANNUNCIATOR_2X16_DEV_TYPE
                  || this.DeviceType == pdevice_flash_header.EnumDeviceTypes.PLINK_DRV_50_DEV_TYPE
                  || this.DeviceType == pdevice_flash_header.EnumDeviceTypes.PLINK_LED_16_DEV_TYPE
                  || this.DeviceType == pdevice_flash_header.EnumDeviceTypes.PLINK_RLY_5_DEV_TYPE
                  || this.DeviceType == pdevice_flash_header.EnumDeviceTypes.PLINK_PSN_1000_POWER_SUPPLY_DEV_TYPE
                  || this.DeviceType == pdevice_flash_header.EnumDeviceTypes.PLINK_CONV_IDC_6_DEV_TYPE
                  )
            {
                enabledJunction = true;
            }
            else if (DeviceType == pdevice_flash_header.EnumDeviceTypes.PLINK_SLC_LOOP_DEV_TYPE)
            {
                if (panel.MaxSLCs > 0) enabledJunction = true;
            }
            if (!enabledJunction)
            {
                // The stack panel collapses and frees its space, while the two buttons are hidden
                // but keep their layout space.
                stackPanelAddButtons.Visibility = Visibility.Collapsed;
                buttonAddDevice.Visibility = Visibility.Hidden;
                buttonDeleteDevice.Visibility = Visibility.Hidden;
            }
        }
        private void xamDataGrid1_EditModeStarting(object sender, EditModeStartingEventArgs e)
        {
            // Cancelling here stops a read-only editor from entering edit mode at all.
            if (e.Editor.IsReadOnly)
            {
                e.Cancel = true;
            }
        }
        private void cmdClassAExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Each cell is tried on its own: an exception from one cell's setter is shown, using
            // the inner message when there is one, and the loop goes on to the rest.
            foreach (Cell xcell in xamDataGrid1.SelectedItems.Cells)
            {
                if (xcell.Field.Settings.EditorType == typeof(XamComboEditor))
                {
                    try
                    {
                        // A cell already holding the parameter is skipped, so it is not written or
                        // marked changed again.
                        if (!Object.Equals(xcell.Value, e.Parameter))
                        {
                            ValueEditor ve = CellValuePresenter.FromCell(xcell).Editor;
                            if (!ve.IsReadOnly && ve.IsEnabled)
                            {
                                if (_classAFields.Contains(xcell.Field.Name))
                                {
                                    if ((xcell.Record.DataItem != null) && (xcell.Record.DataItem is IPDODevice))
                                    {
                                        xcell.Value = e.Parameter;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show((ex.InnerException ?? ex).Message);
                    }
                }
            }
        }
        private void cmdClassBExecuted(object sender, ExecutedRoutedEventArgs e)
        {
        }
        private void cmdClassACanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
        }
        private void xamDataGrid1_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {

            // Right-clicking a cell outside the current selection makes it the only selected and
            // active cell so context menu commands act on it; right-clicking inside the selection
            // keeps the selection as it is.
            CellValuePresenter cvp = Utilities.GetAncestorFromType(e.OriginalSource as DependencyObject, typeof(CellValuePresenter), false) as CellValuePresenter;
            if (null != cvp)
            {
                if (!cvp.IsSelected)
                {
                    this.xamDataGrid1.ExecuteCommand(DataPresenterCommands.ClearAllSelected);
                    this.xamDataGrid1.ActiveRecord = null;
                    cvp.IsSelected = true;
                    cvp.IsActive = true;
                }
            }
        }
        private void cmdAddDeviceExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            PDOPanel panel = (PDOPanel)this.DataContext;
            CommoncmdAddDeviceExecuted(xamDataGrid1, panel, DeviceType);
        }

        private void cmdDeleteDeviceExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            PDOPanel panel = (PDOPanel)this.DataContext;
            CommoncmdDeleteDeviceExecuted(xamDataGrid1, panel, false);
        }
        private void cmdDeleteDeviceCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (xamDataGrid1 != null)
            {
                // Deletion is allowed once any cell or record is selected; with no grid yet,
                // CanExecute stays at its default.
                e.CanExecute = (xamDataGrid1.SelectedItems.Count() > 0);
            }
        }

        private void xamDataGrid1_RecordUpdated(object sender, RecordUpdatedEventArgs e)
        {

        }

        private void xamDataGrid1_RecordUpdating(object sender, RecordUpdatingEventArgs e)
        {

        }

        private void xamDataGrid1_EditModeEnding(object sender, EditModeEndingEventArgs e)
        {

        }

        private void comboValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var editor = e.OriginalSource as XamComboEditor;
            // Ending edit mode with acceptance pushes the picked combo value to the data item at
            // once, and restarting edit mode keeps the user in the cell.
            if (editor.IsInEditMode)
            {
                editor.EndEditMode(true, true);
                editor.StartEditMode();
            }
        }

        private void nameKeyDown(object sender, KeyEventArgs e)
        {
            // Key handling for the name editor is shared with the other device grids through
            // PRISAVEXXamDataGrid.
            PRISAVEXXamDataGrid.NameKeyDown(sender, e);
        }

        private void xamDataGrid1_KeyDown(object sender, KeyEventArgs e)
        {
            PRISAVEXXamDataGrid.SharedKeyDown(sender, e);
        }
    }
}
