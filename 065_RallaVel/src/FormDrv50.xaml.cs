/*
 * Sets up the shared device grid for DRV-50 LED drivers the first time the control loads. It hides
 * the FlagsClassABit column, binds the grid to the DRV-50 view of the PDOPanel given as
 * DataContext, and tags the grid with the DRV-50 device type. It also sets tooltips on the add and
 * delete buttons and on the Name and Address columns.
 */
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Editors;
using System.Windows.Markup;
using System.CodeDom.Compiler;

namespace RallaVel
{
    /// <summary>
    /// Interaction logic for FormDrv50.xaml
    /// </summary>


    internal partial class FormDrv50 : UserControl
    {
		/// <summary>
		/// WPF can raise Loaded again each time the control re-enters the visual tree, so this flag
		/// keeps the setup to the first time.
		/// </summary>
		private bool _isloaded = false;

		// Initializes a new instance of the FormDrv50 class.
		public FormDrv50()
        {
            this.InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
			if (_isloaded)
				return;
			_isloaded = true;
			// The DataContext must already be a PDOPanel when Loaded fires, or this cast throws.
			var _panel = (PDOPanel)this.DataContext;

			this.gridDevices.xamDataGrid1.FieldLayouts[0].Fields["FlagsClassABit"].Visibility = Visibility.Collapsed;
			this.gridDevices.xamDataGrid1.DataSource = _panel.CollectionViewSourceDeviceDrv50.View;
            this.gridDevices.DeviceType = pdevice_flash_header.EnumDeviceTypes.PLINK_DRV_50_DEV_TYPE;

            this.gridDevices.buttonAddDevice.ToolTip = "Click button to add the DRV-50 LED driver.";
            this.gridDevices.buttonDeleteDevice.ToolTip = "Click button to delete the DRV-50 LED driver.";
            ToolTipService.SetToolTip(this.gridDevices.xamDataGrid1.FieldLayouts[0].Fields["Name"], "Click in the cell to edit the name of the DRV-50 LED driver.");
            ToolTipService.SetToolTip(this.gridDevices.xamDataGrid1.FieldLayouts[0].Fields["Address"], "Click in the cell to edit the PLink address of the DRV-50 LED driver.");
        }
    }
}
