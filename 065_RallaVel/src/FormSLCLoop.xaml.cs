using System.Windows;
using System.Windows.Controls;

namespace RallaVel
{
	/// <summary>
	/// Interaction logic for FormSLCLoop.xaml
	/// </summary>
	
	partial class FormSLCLoop : UserControl, IOptionsForm
	{
		private bool _isloaded = false;

		public FormSLCLoop()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Ends any cell edit so the typed value is committed before the form is left.
		/// </summary>
		public void CallBeforeDeselecting()
		{
			PRISAVEXXamDataGrid.KickActiveCellOutOfEditMode(gridDevices.xamDataGrid1);
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			if (_isloaded)
			{
				return;
			}
			_isloaded = true;

			// Runs once; the grid source and device type are set from the panel in the
			// DataContext.
			var p = (PDOPanel)this.DataContext;

			gridDevices.xamDataGrid1.DataSource = p.CollectionViewSourceDeviceSLCLoop.View;

			//This dependency function depends on the IsGen2 flag in PDOPanel which gets updates everytime the panel is read. Since 
			//this panel element is not attached to the control until PChecked, the dependant function does not get reloaded each 
			//time a panel is read.
			if (p.IsGen2Panel)
			{
				gridDevices.DeviceType = pdevice_flash_header.EnumDeviceTypes.PLINK_GEN2_SLC_LOOP_DEV_TYPE;
			}
			else
			{
				gridDevices.DeviceType = pdevice_flash_header.EnumDeviceTypes.PLINK_SLC_LOOP_DEV_TYPE;
			}
		}
	}
}
