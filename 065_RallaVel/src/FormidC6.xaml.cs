/*
 * Options form that shows the panel's IDC6 devices in a XamDataGrid. On the first Loaded event it
 * binds the grid to the PDOPanel's CollectionViewSourceDeviceIDC6 view and sets the device type.
 * It then hides the FlagsClassABit column and adds three combo-edited columns for the circuit
 * pairs 1/2, 3/4 and 5/6. CallBeforeDeselecting is the IOptionsForm hook, and it passes the grid
 * to PRISAVEXXamDataGrid.KickActiveCellOutOfEditMode.
 */
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Editors;
using RallaVel.Gui;

using static RallaVel.PDOmicrolynx_idnet_panel;
using static RallaVel.PDOPanel;

namespace RallaVel
{
    /// <summary>
    /// Interaction logic for FormIDC6.xaml
    /// </summary>
    internal partial class FormIDC6 : UserControl, IOptionsForm
    {
        bool _isloaded = false;

        public FormIDC6()
        {
            InitializeComponent();
        }


        public void CallBeforeDeselecting()
        {
            PRISAVEXXamDataGrid.KickActiveCellOutOfEditMode(this.gridDevices.xamDataGrid1);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again when the control re-enters the visual tree; without this guard
            // the three columns would be added a second time.
            if (_isloaded == true) return;
            _isloaded = true;
            // This is a hard cast, so a DataContext that isn't a PDOPanel throws here.
            PDOPanel panel = (PDOPanel)this.DataContext;

            gridDevices.xamDataGrid1.DataSource = panel.CollectionViewSourceDeviceIDC6.View;

            gridDevices.xamDataGrid1.FieldLayouts[0].Fields["FlagsClassABit"].Label = "PLink\nClass";
            gridDevices.DeviceType = pdevice_flash_header.EnumDeviceTypes.PLINK_CONV_IDC_6_DEV_TYPE;
            // false.CompareTo(true) is -1, so each test is just DeviceType ==
            // PLINK_CONV_IDC_6_DEV_TYPE; since the line above sets that type, both blocks always
            // run.
            if (0 != false.CompareTo(gridDevices.DeviceType == pdevice_flash_header.EnumDeviceTypes.PLINK_CONV_IDC_6_DEV_TYPE))
                gridDevices.xamDataGrid1.FieldLayouts[0].Fields["FlagsClassABit"].Visibility = Visibility.Collapsed;

            if (0 != false.CompareTo(gridDevices.DeviceType == pdevice_flash_header.EnumDeviceTypes.PLINK_CONV_IDC_6_DEV_TYPE))
            {
                // TryFindResource returns null when the key is missing, which leaves the combo
                // editors with their default style.
                Style editorCircuits = gridDevices.TryFindResource("editorCircuits_IDC6_Style") as Style;

                var circuits12ClassAField = new Field() { Name = "IDC_6_CONV_INP_1_2_CLASS_A_ENABLED_FLAG", Label = "Circuit\r\n1/2\r\nClass" };

                circuits12ClassAField.Settings.EditorType = typeof(XamComboEditor);
                circuits12ClassAField.Settings.EditorStyle = editorCircuits;
                // Borrows the hidden column's cell presenter style so the new columns look like
                // it.
                circuits12ClassAField.Settings.CellValuePresenterStyle = gridDevices.xamDataGrid1.FieldLayouts[0].Fields["FlagsClassABit"].Settings.CellValuePresenterStyle;
                gridDevices.xamDataGrid1.FieldLayouts[0].Fields.Add(circuits12ClassAField);

                var circuits34ClassAField = new Field() { Name = "IDC_6_CONV_INP_3_4_CLASS_A_ENABLED_FLAG", Label = "Circuit\r\n3/4\r\nClass" };
                circuits34ClassAField.Settings.EditorType = typeof(XamComboEditor);
                circuits34ClassAField.Settings.EditorStyle = editorCircuits;
                circuits34ClassAField.Settings.CellValuePresenterStyle = gridDevices.xamDataGrid1.FieldLayouts[0].Fields["FlagsClassABit"].Settings.CellValuePresenterStyle;
                gridDevices.xamDataGrid1.FieldLayouts[0].Fields.Add(circuits34ClassAField);

                var circuits56ClassAField = new Field() { Name = "IDC_6_CONV_INP_5_6_CLASS_A_ENABLED_FLAG", Label = "Circuit\r\n5/6\r\nClass" };
                circuits56ClassAField.Settings.EditorType = typeof(XamComboEditor);
                circuits56ClassAField.Settings.EditorStyle = editorCircuits;
                circuits56ClassAField.Settings.CellValuePresenterStyle = gridDevices.xamDataGrid1.FieldLayouts[0].Fields["FlagsClassABit"].Settings.CellValuePresenterStyle;
                gridDevices.xamDataGrid1.FieldLayouts[0].Fields.Add(circuits56ClassAField);
            }
        }
    }
}
