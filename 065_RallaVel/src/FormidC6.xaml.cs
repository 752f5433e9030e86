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


        /// <summary>
        /// Ends any cell edit so a pending value is committed before the form is left.
        /// </summary>
        public void CallBeforeDeselecting()
        {
            PRISAVEXXamDataGrid.KickActiveCellOutOfEditMode(this.gridDevices.xamDataGrid1);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again when the control is re-shown; without this guard the three
            // circuit fields would be added a second time.
            if (_isloaded == true) return;
            _isloaded = true;
            // Throws if the DataContext is not a PDOPanel.
            PDOPanel panel = (PDOPanel)this.DataContext;

            gridDevices.xamDataGrid1.DataSource = panel.CollectionViewSourceDeviceIDC6.View;

            // The "\n" splits the header over two lines.
            gridDevices.xamDataGrid1.FieldLayouts[0].Fields["FlagsClassABit"].Label = "PLink\nClass";
            gridDevices.DeviceType = pdevice_flash_header.EnumDeviceTypes.PLINK_CONV_IDC_6_DEV_TYPE;
            // True here since DeviceType was just set, so the single class column is always hidden
            // for this form.
            if (0 != false.CompareTo(gridDevices.DeviceType == pdevice_flash_header.EnumDeviceTypes.PLINK_CONV_IDC_6_DEV_TYPE))
                gridDevices.xamDataGrid1.FieldLayouts[0].Fields["FlagsClassABit"].Visibility = Visibility.Collapsed;

            if (0 != false.CompareTo(gridDevices.DeviceType == pdevice_flash_header.EnumDeviceTypes.PLINK_CONV_IDC_6_DEV_TYPE))
            {
                // Null if the style is not found; the new fields then use the default editor
                // style.
                Style editorCircuits = gridDevices.TryFindResource("editorCircuits_IDC6_Style") as Style;

                var temp1 = new Field() { Name = "IDC_6_CONV_INP_1_2_CLASS_A_ENABLED_FLAG", Label = "Circuit\r\n1/2\r\nClass" };

                temp1.Settings.EditorType = typeof(XamComboEditor);
                temp1.Settings.EditorStyle = editorCircuits;
                // Reuses the hidden column's cell style so the new per-pair columns look the same.
                temp1.Settings.CellValuePresenterStyle = gridDevices.xamDataGrid1.FieldLayouts[0].Fields["FlagsClassABit"].Settings.CellValuePresenterStyle;
                gridDevices.xamDataGrid1.FieldLayouts[0].Fields.Add(temp1);

                var temp2 = new Field() { Name = "IDC_6_CONV_INP_3_4_CLASS_A_ENABLED_FLAG", Label = "Circuit\r\n3/4\r\nClass" };
                temp2.Settings.EditorType = typeof(XamComboEditor);
                temp2.Settings.EditorStyle = editorCircuits;
                temp2.Settings.CellValuePresenterStyle = gridDevices.xamDataGrid1.FieldLayouts[0].Fields["FlagsClassABit"].Settings.CellValuePresenterStyle;
                gridDevices.xamDataGrid1.FieldLayouts[0].Fields.Add(temp2);

                var temp3 = new Field() { Name = "IDC_6_CONV_INP_5_6_CLASS_A_ENABLED_FLAG", Label = "Circuit\r\n5/6\r\nClass" };
                temp3.Settings.EditorType = typeof(XamComboEditor);
                temp3.Settings.EditorStyle = editorCircuits;
                temp3.Settings.CellValuePresenterStyle = gridDevices.xamDataGrid1.FieldLayouts[0].Fields["FlagsClassABit"].Settings.CellValuePresenterStyle;
                gridDevices.xamDataGrid1.FieldLayouts[0].Fields.Add(temp3);
            }
        }
    }
}
