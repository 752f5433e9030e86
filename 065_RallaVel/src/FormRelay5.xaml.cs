/*
 * Sets up the shared device grid for RLY-5 relay boards the first time the control loads. It hides
 * the FlagsClassABit column, binds the grid to the RLY-5 view of the PDOPanel given as
 * DataContext, and tags the grid with the RLY-5 device type. It also sets tooltips on the add and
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
    /// Interaction logic for FormRelay5.xaml
    /// </summary>


    internal partial class FormRelay5 : UserControl
    {
		/// <summary>
		/// WPF can raise Loaded again each time the control re-enters the visual tree, so this flag
		/// keeps the setup to the first time.
		/// </summary>
		bool _isloaded = false;

         // Initializes a new instance of the FormRelay5 class.
        public FormRelay5()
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
			this.gridDevices.xamDataGrid1.DataSource = _panel.CollectionViewSourceDeviceRelay5.View;
            this.gridDevices.DeviceType = pdevice_flash_header.EnumDeviceTypes.PLINK_RLY_5_DEV_TYPE;

            this.gridDevices.buttonAddDevice.ToolTip = "Click button to add the RLY-5 relay board.";
            this.gridDevices.buttonDeleteDevice.ToolTip = "Click button to delete the RLY-5 relay board.";
            ToolTipService.SetToolTip(this.gridDevices.xamDataGrid1.FieldLayouts[0].Fields["Name"], "Click in the cell to edit the name of the RLY-5 relay board.");
            ToolTipService.SetToolTip(this.gridDevices.xamDataGrid1.FieldLayouts[0].Fields["Address"], "Click in the cell to edit the PLink address of the RLY-5 relay board.");
        }
    }
}
