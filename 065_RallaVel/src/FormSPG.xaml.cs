/*
 * Shows a panel's SPG-1000 printer gateways in the shared device grid, setting the grid up once,
 * on its first load, from the PDOPanel in the DataContext.
 */
using System.Windows;
using System.Windows.Controls;

namespace RallaVel
{
    /// <summary>
    /// The panel's SPG-1000 printer gateway boards in the shared device grid.
    /// </summary>
    internal partial class FormSPG : UserControl
    {
        bool _isloaded;

        public FormSPG()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (_isloaded)
                return;
            _isloaded = true;
            // The DataContext must already be a PDOPanel here; any other value makes the cast
            // throw.
            var panel = (PDOPanel)DataContext;

            // Only the first field layout's Class A flag column is hidden.
            gridDevices.xamDataGrid1.FieldLayouts[0].Fields["FlagsClassABit"].Visibility = Visibility.Collapsed;
            gridDevices.xamDataGrid1.DataSource = panel.CollectionViewSourceDeviceSPG1000.View;
            gridDevices.DeviceType = pdevice_flash_header.EnumDeviceTypes.PLINK_SPG_1000_DEV_TYPE;

            gridDevices.buttonAddDevice.ToolTip = "Click button to add the SPG-1000 printer gateway.";
            gridDevices.buttonDeleteDevice.ToolTip = "Click button to delete the SPG-1000 printer gateway.";
        }
    }
}
