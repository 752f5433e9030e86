/*
 * Sets up the shared device grid for add-on power supplies the first time it loads. It binds the
 * grid to the panel's power-supply view and uses the panel's add-on type as the device type. For
 * the PSN-1000 type it adds three more combo columns for NAC pair wiring, copying the editor and
 * cell styles from the FlagsClassABit column so they look and edit the same way, and it sets
 * PSN-1000 tooltips. CallBeforeDeselecting takes the active cell out of edit mode before the form
 * is left.
 */
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Editors;

namespace RallaVel
{
	/// <summary>
	/// Interaction logic for FormPowerSupply.xaml
	/// </summary>
	
	partial class FormPowerSupply : UserControl, IOptionsForm
	{
		/// <summary>
		/// Keeps the field additions from running twice; a second pass would add duplicate columns.
		/// </summary>
		private bool _isloaded = false;

		public FormPowerSupply()
		{
			InitializeComponent();
		}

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

			var p = (PDOPanel)this.DataContext;

			gridDevices.xamDataGrid1.DataSource = p.CollectionViewSourceDevicePowerSupply.View;
			// The newline splits the column header over two lines.
			gridDevices.xamDataGrid1.FieldLayouts[0].Fields["FlagsClassABit"].Label = "PLink\nClass";

			gridDevices.DeviceType = p.AddOnPowerSupplyDeviceType;
			// Only the PSN-1000 gets the extra columns and tooltips; every other type keeps the
			// default layout.
			if(gridDevices.DeviceType == pdevice_flash_header.EnumDeviceTypes.PLINK_PSN_1000_POWER_SUPPLY_DEV_TYPE)
			{
				// The field Name selects the row property the column binds to, so each row object
				// needs a property with this name.
				var f = new Field
					{
						Name = "PSN_1000_NAC_1_2_CLASS_A_ENABLED_FLAG",
						Label = "NAC\r1/2\rClass"
					};
				f.Settings.EditorType = typeof(XamComboEditor);
				f.Settings.EditorStyle = gridDevices.xamDataGrid1.FieldLayouts[0].Fields["FlagsClassABit"].Settings.EditorStyle;
				f.Settings.CellValuePresenterStyle = gridDevices.xamDataGrid1.FieldLayouts[0].Fields["FlagsClassABit"].Settings.CellValuePresenterStyle;
				gridDevices.xamDataGrid1.FieldLayouts[0].Fields.Add(f);
				ToolTipService.SetToolTip(f, "Click the drop down to select the style of wiring for NAC 1 and NAC 2.");

				f = new Field
					{
						Name = "PSN_1000_NAC_3_4_CLASS_A_ENABLED_FLAG",
						Label = "NAC\r3/4\rClass"
					};
				f.Settings.EditorType = typeof(XamComboEditor);
				f.Settings.EditorStyle = gridDevices.xamDataGrid1.FieldLayouts[0].Fields["FlagsClassABit"].Settings.EditorStyle;
				f.Settings.CellValuePresenterStyle = gridDevices.xamDataGrid1.FieldLayouts[0].Fields["FlagsClassABit"].Settings.CellValuePresenterStyle;
				gridDevices.xamDataGrid1.FieldLayouts[0].Fields.Add(f);
				ToolTipService.SetToolTip(f, "Click the drop down to select the style of wiring for NAC 3 and NAC 4.");

				f = new Field
					{
						Name = "PSN_1000_NAC_5_6_CLASS_A_ENABLED_FLAG",
						Label = "NAC\r5/6\rClass"
					};
				f.Settings.EditorType = typeof(XamComboEditor);
				f.Settings.EditorStyle = gridDevices.xamDataGrid1.FieldLayouts[0].Fields["FlagsClassABit"].Settings.EditorStyle;
				f.Settings.CellValuePresenterStyle = gridDevices.xamDataGrid1.FieldLayouts[0].Fields["FlagsClassABit"].Settings.CellValuePresenterStyle;
				gridDevices.xamDataGrid1.FieldLayouts[0].Fields.Add(f);
				ToolTipService.SetToolTip(f, "Click the drop down to select the style of wiring for NAC 5 and NAC 6.");

				gridDevices.buttonAddDevice.ToolTip = "Click button to add PSN-1000 expansion panel.";
				gridDevices.buttonDeleteDevice.ToolTip = "Click button to delete PSN-1000 expansion panel.";

				// For this type, the Class A column describes the wiring of the isolated PLink
				// repeater.
				ToolTipService.SetToolTip(gridDevices.xamDataGrid1.FieldLayouts[0].Fields["FlagsClassABit"], "Click the drop down to select the style of wiring for the isolated PLink repeater.");
				ToolTipService.SetToolTip(gridDevices.xamDataGrid1.FieldLayouts[0].Fields["Name"], "Click in the cell to edit the name of the PSN-1000 expansion panel.");
				ToolTipService.SetToolTip(gridDevices.xamDataGrid1.FieldLayouts[0].Fields["Address"], "Click in the cell to edit the PLink address of the PSN-1000 expansion panel.");
			}
		}
	}
}
