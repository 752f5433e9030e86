/*
 * Sets up the shared device grid for SLC loop expansion cards. On first load it binds the grid to
 * the panel's SLC loop view, tags the device type and adds tool tips. Through IOptionsForm it can
 * force the active cell out of edit mode.
 */
using System.Windows;
using System.Windows.Controls;

namespace RallaVel
{
    /// <summary>
    /// Interaction logic for FormSLCLoopGen1.xaml
    /// </summary>
    partial class FormSLCLoopGen1 : UserControl, IOptionsForm
    {
        public FormSLCLoopGen1()
        {
            InitializeComponent();
        }
        bool _isloaded = false;
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (_isloaded) return;
            _isloaded = true;

            PDOPanel panel1 = (PDOPanel)this.DataContext;
            // The grid shows the CollectionViewSource's view, not the raw collection.
            gridDevices.xamDataGrid1.DataSource = panel1.CollectionViewSourceDeviceSLCLoop.View;
            gridDevices.DeviceType = pdevice_flash_header.EnumDeviceTypes.PLINK_SLC_LOOP_DEV_TYPE;

            // tool tips
            gridDevices.buttonAddDevice.ToolTip = "Click button to add SLC expansion card.";
            gridDevices.buttonDeleteDevice.ToolTip = "Click button to delete SLC expansion card.";
            // Tool tips are attached to the named fields of the first field layout, so each one
            // covers that whole column.
            ToolTipService.SetToolTip(gridDevices.xamDataGrid1.FieldLayouts[0].Fields["Name"], "Click in the cell to edit the name of the SLC expansion card.");
            ToolTipService.SetToolTip(gridDevices.xamDataGrid1.FieldLayouts[0].Fields["Address"], "Click in the cell to edit the PLink address of the SLC expansion card.");
            ToolTipService.SetToolTip(gridDevices.xamDataGrid1.FieldLayouts[0].Fields["FlagsClassABit"], "Click the drop down to select the style of wiring for the SLC expansion card's SLC circuit.");
        }
        /// <summary>
        /// Ends any edit in the active cell before this form is deselected.
        /// </summary>
        public void CallBeforeDeselecting()
        {
            PRISAVEXXamDataGrid.KickActiveCellOutOfEditMode(gridDevices.xamDataGrid1);
        }
    }
}
