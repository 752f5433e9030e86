/*
 * Sets up a shared device grid, on first load, to list the panel's Class A cards. It binds the
 * grid to the panel's Class A device view and sets the device type that adding a row will create.
 * It hides the Name, Address and FlagsClassABit columns. It then adds combo-box columns for SLC
 * wiring (only when Is4064 is false) and PLink wiring, and these borrow the hidden FlagsClassABit
 * column's editor and cell styles. CallBeforeDeselecting ends any cell edit still in progress
 * before the form is left.
 */
using System.Windows;
using System.Windows.Controls;
using PDO = RallaVel;

namespace RallaVel
{
    /// <summary>
    /// Interaction logic for FormClassACard.xaml
    /// </summary>
    internal partial class FormClassACard : UserControl, IOptionsForm
    {
        #region View
        public FormClassACard()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Called through IOptionsForm before this form is deselected, so a cell still being edited
        /// is taken out of edit mode first.
        /// </summary>
        public void CallBeforeDeselecting()
        {
            PRISAVEXXamDataGrid.KickActiveCellOutOfEditMode(this.gridDevices.xamDataGrid1);
        }

        /// <summary>
        /// Guards the one-time setup: WPF raises Loaded again each time the control re-enters the
        /// visual tree, and running the body twice would add the SLC and PLink fields a second
        /// time.
        /// </summary>
        bool _isloaded;
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (_isloaded)
            {
                return;
            }

            _isloaded = true;

            // DataContext must be a PDOPanel, or this cast throws.
            var panel = (PDO.PDOPanel)this.DataContext;


            gridDevices.xamDataGrid1.DataSource = panel.CollectionViewSourceDeviceClassA.View;
            gridDevices.DeviceType = panel.AddOnClassACardDeviceType;

            // FlagsClassABit is hidden but kept in the layout, because the new columns below copy
            // its editor and presenter styles.
            gridDevices.xamDataGrid1.FieldLayouts[0].Fields["Name"].Visibility = Visibility.Collapsed;
            gridDevices.xamDataGrid1.FieldLayouts[0].Fields["Address"].Visibility = Visibility.Collapsed;
            gridDevices.xamDataGrid1.FieldLayouts[0].Fields["FlagsClassABit"].Visibility = Visibility.Collapsed;

            // The SLC wiring column is only offered when Is4064 is false; the PLink column is
            // added in every case.
            if (!panel.Is4064)
            {
                Infragistics.Windows.DataPresenter.Field f = new Infragistics.Windows.DataPresenter.Field()
                {
                    Name = "SLC_CLASS_A",
                    Label = "SLC\rClass"
                };
                f.Settings.EditorType = typeof(Infragistics.Windows.Editors.XamComboEditor);
                // Reusing the hidden column's styles makes the new combo column look and behave
                // like FlagsClassABit.
                f.Settings.EditorStyle = gridDevices.xamDataGrid1.FieldLayouts[0].Fields["FlagsClassABit"].Settings.EditorStyle;
                f.Settings.CellValuePresenterStyle = gridDevices.xamDataGrid1.FieldLayouts[0].Fields["FlagsClassABit"].Settings.CellValuePresenterStyle;
                gridDevices.xamDataGrid1.FieldLayouts[0].Fields.Add(f);
            }

            Infragistics.Windows.DataPresenter.Field f2 = new Infragistics.Windows.DataPresenter.Field()
            {
                Name = "PLINK_CLASS_A",
                Label = "PLink\rClass"
            };
            f2.Settings.EditorType = typeof(Infragistics.Windows.Editors.XamComboEditor);
            f2.Settings.CellValuePresenterStyle = gridDevices.xamDataGrid1.FieldLayouts[0].Fields["FlagsClassABit"].Settings.CellValuePresenterStyle;
            f2.Settings.EditorStyle = gridDevices.xamDataGrid1.FieldLayouts[0].Fields["FlagsClassABit"].Settings.EditorStyle;
            gridDevices.xamDataGrid1.FieldLayouts[0].Fields.Add(f2);

            gridDevices.buttonAddDevice.ToolTip = "Click button to add Class A card.";
            gridDevices.buttonDeleteDevice.ToolTip = "Click button to delete Class A card.";

            // Tested again because the SLC_CLASS_A field exists only when it was added in the
            // matching block above.
            if (!panel.Is4064)
            {
                System.Windows.Controls.ToolTipService.SetToolTip(gridDevices.xamDataGrid1.FieldLayouts[0].Fields["SLC_CLASS_A"], "Click on drop down to select the style of wiring for the SLC on the FACP.");
            }
            System.Windows.Controls.ToolTipService.SetToolTip(gridDevices.xamDataGrid1.FieldLayouts[0].Fields["PLINK_CLASS_A"], "Click the drop down to select the style of wiring for the PLink circuit(s) on the FACP.");
        }

        #endregion
    }
}
