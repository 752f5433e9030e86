/*
 * Configures a shared device grid as an editor for remote LCD annunciators. On first load it binds
 * the grid to the keypad device view of the PDOPanel data context, hides one column, and sets
 * tooltips on the add and delete buttons and on the Name and Address fields.
 */
using System.Windows;
using System.Windows.Controls;


namespace RallaVel
{

    /// <summary>
    /// Interaction logic for FormNetworkAnnunciators.xaml
    /// </summary>
    internal partial class FormNetworkAnnunciators : UserControl
    {
        /// <summary>
        /// Set on the first Loaded event and never cleared, so the setup runs once.
        /// </summary>
        private bool _isloaded = false;

        public FormNetworkAnnunciators()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // WPF UserControl raises Loaded event each time when the control appears at the screen
            if (_isloaded)
                return;

            _isloaded = true;

            // Requires a PDOPanel DataContext; another type throws InvalidCastException.
            PDOPanel panel = (PDOPanel)DataContext;
            
            // Fields are looked up by key in the first field layout, so these strings must match
            // the grid's field names.
            this.gridDevices.xamDataGrid1.FieldLayouts[0].Fields["FlagsClassABit"].Visibility = Visibility.Collapsed;
            this.gridDevices.xamDataGrid1.DataSource = panel.CollectionViewSourceDeviceKeypad.View;
            
            this.gridDevices.buttonAddDevice.ToolTip = "Click button to add remote LCD annunciator.";
            this.gridDevices.buttonDeleteDevice.ToolTip = "Click button to delete remote LCD annunciator.";

            ToolTipService.SetToolTip(this.gridDevices.xamDataGrid1.FieldLayouts[0].Fields["Name"], "Click in the cell to edit the name of the LCD annunciator.");
            ToolTipService.SetToolTip(this.gridDevices.xamDataGrid1.FieldLayouts[0].Fields["Address"], "Click in the cell to edit the PLink address of the LCD Annunciator.");
        }
    }
}
