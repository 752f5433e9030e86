/*
 * Shows a panel's LED-16 annunciators in the shared device grid. On its first load it hides the
 * Class A flag column, binds the grid to the panel's LED-16 view, sets the grid's device type and
 * sets the add and delete tooltips.
 */
using System.Windows;
using System.Windows.Controls;

namespace RallaVel
{
    /// <summary>
    /// The panel's LED-16 annunciator boards in the shared device grid.
    /// </summary>
    internal partial class FormLED16 : UserControl
    {
        bool _isloaded;

        public FormLED16()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again when the control re-enters the visual tree, so the flag keeps
            // this setup to one run.
            if (_isloaded)
                return;
            _isloaded = true;
            var panel = (PDOPanel)DataContext;

            gridDevices.xamDataGrid1.FieldLayouts[0].Fields["FlagsClassABit"].Visibility = Visibility.Collapsed;
            gridDevices.xamDataGrid1.DataSource = panel.CollectionViewSourceDeviceLED16.View;
            gridDevices.DeviceType = pdevice_flash_header.EnumDeviceTypes.PLINK_LED_16_DEV_TYPE;

            gridDevices.buttonAddDevice.ToolTip = "Click button to add the LED-16 annunciator.";
            gridDevices.buttonDeleteDevice.ToolTip = "Click button to delete the LED-16 annunciator.";
        }
    }
}
