/*
 * Sets up the shared device grid for LCD annunciators once, on first load. It binds the grid to
 * the keypad device view of the PDOPanel in DataContext, hides the Class A column, sets the device
 * type used for new rows and adds tooltips to the buttons and to the Name and Address columns.
 */
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter;


namespace RallaVel
{
	/// <summary>
	/// Interaction logic for FormAnnunciators.xaml
	/// </summary>
	
	partial class FormAnnunciators : UserControl
	{
		/// <summary>
		/// Keeps the grid setup from running twice if Loaded is raised again.
		/// </summary>
		private bool _isloaded = false;

		public FormAnnunciators()
		{
			InitializeComponent();
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			if (_isloaded)
			{
				return;
			}
			_isloaded = true;

			var p = (PDOPanel)this.DataContext;
			var f = this.gridDevices.xamDataGrid1.FieldLayouts[0];
			f.Fields["FlagsClassABit"].Visibility =
				System.Windows.Visibility.Collapsed;

			gridDevices.xamDataGrid1.DataSource = p.CollectionViewSourceDeviceKeypad.View;

			gridDevices.DeviceType = pdevice_flash_header.EnumDeviceTypes.PLINK_LCD_ANNUNCIATOR_2X16_DEV_TYPE;
			gridDevices.buttonAddDevice.ToolTip = "Click button to add remote LCD annunciator.";
			gridDevices.buttonDeleteDevice.ToolTip = "Click button to delete remote LCD annunciator.";
			ToolTipService.SetToolTip(f.Fields["Name"], "Click in the cell to edit the name of the LCD annunciator.");
			ToolTipService.SetToolTip(f.Fields["Address"], "Click in the cell to edit the PLink address of the LCD Annunciator.");

		}
	}
}
