/*
 * Sets up the shared device grid for the fire communication boards once, on the first Loaded
 * event: it hides the Class A column, binds the panel's filtered device view, sets which device
 * type the grid holds and fills in the button tooltips.
 */
using System.Windows;
using System.Windows.Controls;

namespace RallaVel
{
    /// <summary>
    /// The panel's FCB-1000 fire communication board boards in the shared device grid.
    /// </summary>
    internal partial class FormFCB : UserControl
    {
        /// <summary>
        /// Loaded can fire again each time the control re-enters the visual tree; this flag limits
        /// the setup to the first time.
        /// </summary>
        bool _isloaded;

        public FormFCB()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (_isloaded)
                return;
            _isloaded = true;
            var panel = (PDOPanel)DataContext;

            gridDevices.xamDataGrid1.FieldLayouts[0].Fields["FlagsClassABit"].Visibility = Visibility.Collapsed;
            gridDevices.xamDataGrid1.DataSource = panel.CollectionViewSourceDeviceFCB1000.View;
            gridDevices.DeviceType = pdevice_flash_header.EnumDeviceTypes.PLINK_FCB_1000_DEV_TYPE;

            gridDevices.buttonAddDevice.ToolTip = "Click button to add the FCB-1000 fire communication board.";
            gridDevices.buttonDeleteDevice.ToolTip = "Click button to delete the FCB-1000 fire communication board.";
        }
    }
}
