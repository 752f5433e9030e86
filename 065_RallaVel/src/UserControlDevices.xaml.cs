/*
 * Provides the reusable device grid: a XamDataGrid with add and delete buttons and routed
 * commands, listing a panel's devices of one DeviceType. On first load it shares its name scope
 * with the grid's context menu, hooks edit-mode checks and print-preview bindings, and hides the
 * add and delete controls unless engineering mode or the device type allows editing. The static
 * Commoncmd helpers take the grid and PDOPanel as arguments, and the instance command handlers
 * call them with this control's grid and DataContext. The Class A command writes one chosen value
 * into each selected, editable combo cell whose field is in the Class A set. The remaining
 * handlers keep right-click selection, combo commits and key handling consistent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Editors;
using Infragistics.Windows.Selection;
using Fenrevel.DacrReportTool.WPF;
using pdevice_flash_header = RallaVel.pdevice_flash_header;
using PDO = RallaVel;

namespace RallaVel
{
    /// <summary>
    /// Interaction logic for UserControlDevices.xaml
    /// </summary>
    internal partial class UserControlDevices : UserControl
    {
        bool _isloaded;

        public UserControlDevices()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Decides which device kind cmdAddDevice creates and, in UserControl_Loaded, whether add
        /// and delete stay visible.
        /// </summary>
        public pdevice_flash_header.EnumDeviceTypes DeviceType
        { get; set; }

        /// <summary>
        /// cmdClassAExecuted changes only the fields listed here; other combo columns in a
        /// selection are left as they are.
        /// </summary>
        static HashSet<string> _classAFields = new HashSet<string>() { "FlagsClassABit", "SLC_CLASS_A", "PLINK_CLASS_A",
            "PSN_1000_NAC_1_2_CLASS_A_ENABLED_FLAG",
            "PSN_1000_NAC_3_4_CLASS_A_ENABLED_FLAG",
            "PSN_1000_NAC_5_6_CLASS_A_ENABLED_FLAG",
            "IDC_6_CONV_INP_1_2_CLASS_A_ENABLED_FLAG",
            "IDC_6_CONV_INP_3_4_CLASS_A_ENABLED_FLAG",
            "IDC_6_CONV_INP_5_6_CLASS_A_ENABLED_FLAG" };

        public static System.Windows.Input.RoutedCommand cmdClassA = new System.Windows.Input.RoutedCommand();
        public static System.Windows.Input.RoutedCommand cmdClassB = new System.Windows.Input.RoutedCommand();
        public static System.Windows.Input.RoutedCommand cmdAddDevice = new System.Windows.Input.RoutedCommand();
        public static System.Windows.Input.RoutedCommand cmdDeleteDevice = new System.Windows.Input.RoutedCommand();

        /// <summary>
        /// PDOPanel.AddDevice returns an empty string on success, or a message that is shown while
        /// the selection is left alone. On success, the selection is cleared and the grid's last
        /// record becomes both active and selected.
        /// </summary>
        public static void CommoncmdAddDeviceExecuted(Infragistics.Windows.DataPresenter.XamDataGrid xamDataGrid1, PDO.PDOPanel panel, pdevice_flash_header.EnumDeviceTypes deviceType)
        {
            string msg;
            msg = panel.AddDevice(deviceType, 0);
            if(msg.Length > 0)
            {
                System.Windows.MessageBox.Show(msg);
            }
            else
            {
                xamDataGrid1.SelectedItems.Records.Clear();
                xamDataGrid1.ActiveRecord = xamDataGrid1.Records.Last();
                xamDataGrid1.SelectedItems.Records.Add(xamDataGrid1.ActiveRecord);

            }

        }

        /// <summary>
        /// Cell selection takes priority over record selection. Distinct folds several cells from
        /// one row into one device; for example, three cells across two rows give two devices.
        /// RowsSelected is true only for record selection, and that flag plus the active field name
        /// tell FixupSelectionAfterDelete how to restore the selection.
        /// </summary>
        public static void CommoncmdDeleteDeviceExecuted(Infragistics.Windows.DataPresenter.XamDataGrid xamDataGrid1, PDO.PDOPanel panel, bool allowDeleteOfInternalDevice = false)
        {
            bool RowsSelected = false;
            IEnumerable<IPDODevice> SelectedDevices = null;

            if (xamDataGrid1.SelectedItems.Cells.Count > 0)
            {
                SelectedDevices = (
                        from n in xamDataGrid1.SelectedItems.Cells.Cast<Infragistics.Windows.DataPresenter.Cell>()
                        select n.Record.DataItem as IPDODevice
                    ).Distinct().ToList();
            }
            else if (xamDataGrid1.SelectedItems.Records.Count > 0)
            {
                // Any record whose DataItem is not an IPDODevice becomes null here and is skipped
                // in the loop below.
                SelectedDevices = (
                        from n in xamDataGrid1.SelectedItems.Records.Cast<Infragistics.Windows.DataPresenter.DataRecord>()
                        select n.DataItem as IPDODevice
                    ).ToList();
                RowsSelected = true;
            }

            string fieldName = string.Empty;
            if (xamDataGrid1.ActiveCell != null)
            {
                fieldName = xamDataGrid1.ActiveCell.Field.Name;
            }

            if (SelectedDevices != null)
            {
                foreach (var device in SelectedDevices)
                {
                    if (device != null)
                    {
                        // DeleteDevice receives a confirmation callback: a Yes/No box, owned by
                        // the main window and defaulting to No, that returns true only when Yes is
                        // chosen. A non-empty result string is shown to the user.
                        var result = panel.DeleteDevice(device, msg => MessageBox.Show(Application.Current.MainWindow, msg, "Confirm Delete Device", MessageBoxButton.YesNo, MessageBoxImage.Exclamation, MessageBoxResult.No) == MessageBoxResult.Yes, allowDeleteOfInternalDevice);
                        if (result.Length > 0)
                        {
                            MessageBox.Show(result);
                        }
                    }
                }
            }

            // Runs even when nothing was selected or deleted.
            DataGridHelpers.FixupSelectionAfterDelete(xamDataGrid1, RowsSelected, fieldName);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (_isloaded)
            {
                return;
            }

            _isloaded = true;

            // A ContextMenu is not part of the control's visual tree, so it gets this control's
            // name scope explicitly; otherwise element names could not be resolved from inside the
            // menu.
            System.Windows.NameScope.SetNameScope(
                            this.xamDataGrid1.ContextMenu,
                            System.Windows.NameScope.GetNameScope(this));

            xamDataGrid1.EditModeStarting += xamDataGrid1_EditModeStarting;


            PRISAVEXXamDataGrid.AddPrintPreviewCommandBindings(xamDataGrid1);

            var panel = (PDO.PDOPanel)this.DataContext;
            var editingAllowed = false;
            // Editing is allowed, in order of precedence: in engineering mode, for the listed
            // PLink device types, or for SLC loops only when the panel has MaxSLCs above zero.
            if (App.Current.IsEngMode)
            {
                editingAllowed = true;
            }
            else if (this.DeviceType == pdevice_flash_header.EnumDeviceTypes.PLINK_CLASS_A_CARD_DEV_TYPE ||
                   this.DeviceType == pdevice_flash_header.EnumDeviceTypes.PLINK_CA_6500_CLASS_A_CARD_DEV_TYPE ||
                   this.DeviceType == pdevice_flash_header.EnumDeviceTypes.PLINK_LCD_ANNUNCIATOR_2X16_DEV_TYPE ||
                   this.DeviceType == pdevice_flash_header.EnumDeviceTypes.PLINK_DRV_50_DEV_TYPE ||
                   this.DeviceType == pdevice_flash_header.EnumDeviceTypes.PLINK_LED_16_DEV_TYPE ||
                   this.DeviceType == pdevice_flash_header.EnumDeviceTypes.PLINK_RLY_5_DEV_TYPE ||
                   this.DeviceType == pdevice_flash_header.EnumDeviceTypes.PLINK_PSN_1000_POWER_SUPPLY_DEV_TYPE ||
                   this.DeviceType == pdevice_flash_header.EnumDeviceTypes.PLINK_CONV_IDC_6_DEV_TYPE)
            {
                editingAllowed = true;
            }
            else if (this.DeviceType == pdevice_flash_header.EnumDeviceTypes.PLINK_SLC_LOOP_DEV_TYPE && panel.MaxSLCs > 0)
            {
                editingAllowed = true;
            }

            if (!editingAllowed)
            {
                // The add panel is collapsed, but the buttons are only Hidden, so they still keep
                // their layout space.
                stackPanelAddButtons.Visibility = System.Windows.Visibility.Collapsed;
                buttonAddDevice.Visibility = System.Windows.Visibility.Hidden;
                buttonDeleteDevice.Visibility = System.Windows.Visibility.Hidden;
            }

        }

        void xamDataGrid1_EditModeStarting(object sender, EditModeStartingEventArgs e)
        {
            // Stops edit mode from starting on a read-only editor, so read-only cells cannot be
            // typed into.
            if (e.Editor.IsReadOnly)
            {
                e.Cancel = true;
            }
        }


        private void cmdClassAExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            foreach (var cell in xamDataGrid1.SelectedItems.Cells)
            {
                // Only combo-editor cells are considered. Cells already holding the parameter
                // value are skipped, and the value is written only when the live editor is
                // writable and enabled, the field is a Class A field and the row holds an
                // IPDODevice.
                if (cell.Field.Settings.EditorType == typeof(Infragistics.Windows.Editors.XamComboEditor))
                {
                    try
                    {

                        if (!Equals(cell.Value, e.Parameter))
                        {
                            var ed = Infragistics.Windows.DataPresenter.CellValuePresenter.FromCell(cell).Editor;

                            if (!ed.IsReadOnly && ed.IsEnabled &&
                                _classAFields.Contains(cell.Field.Name) &&
                                cell.Record.DataItem != null &&
                                cell.Record.DataItem is IPDODevice
                                )
                            {
                                cell.Value = e.Parameter;
                            }
                        }
                    }
                    catch (Exception ex)    // Swallow error rather than throw internal Infragistics data error. 
                    {
                        // Shows the inner exception's message when there is one, since the outer
                        // exception often only wraps the real data error.
                        System.Windows.MessageBox.Show((ex.InnerException != null ? ex.InnerException : ex).Message);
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

        /// <summary>
        /// Right-clicking a cell that is not selected clears every selection and the active record,
        /// then selects and activates that cell, so the context menu acts on it. Right-clicking
        /// inside an existing selection keeps the whole multi-selection.
        /// </summary>
        private void xamDataGrid1_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            var cvp = Infragistics.Windows.Utilities.GetAncestorFromType(e.OriginalSource as DependencyObject, typeof(CellValuePresenter), false) as CellValuePresenter;

            if (cvp != null)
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
            var panel = (PDO.PDOPanel)this.DataContext;
            CommoncmdAddDeviceExecuted(xamDataGrid1, panel, this.DeviceType);
        }

        private void cmdDeleteDeviceExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var panel = (PDO.PDOPanel)this.DataContext;
            CommoncmdDeleteDeviceExecuted(xamDataGrid1, panel);
        }

        /// <summary>
        /// CanExecute stays at its default of false while the grid is null; otherwise it is true
        /// whenever anything is selected.
        /// </summary>
        private void cmdDeleteDeviceCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (xamDataGrid1 != null)
            {
                e.CanExecute = xamDataGrid1.SelectedItems.Count<ISelectableItem>() > 0;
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

        /// <summary>
        /// Commits the chosen combo value at once and then re-enters edit mode, so the selection
        /// reaches the bound item without the user leaving the cell.
        /// </summary>
        private void comboValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var editor = e.OriginalSource as Infragistics.Windows.Editors.XamComboEditor;

            if (editor.IsInEditMode)
            {
                editor.EndEditMode(true, true); // commit the value
                editor.StartEditMode(); // re-enter edit mode
            }
        }

        private void nameKeyDown(object sender, KeyEventArgs e)
        {
            // Key handling for the name editor is delegated to the shared PRISAVEXXamDataGrid
            // helper, so all grids behave the same way.
            PRISAVEXXamDataGrid.NameKeyDown(sender, e);
        }

        private void xamDataGrid1_KeyDown(object sender, KeyEventArgs e)
        {
            PRISAVEXXamDataGrid.SharedKeyDown(sender, e);
        }
    }
}
