/*
 * Shows the PDOPanel data context's CollectionViewSourceDeviceNCE1000 view in the embedded device
 * grid. The grid's data source is assigned once, when the control finishes loading.
 */
namespace RallaVel
{
    internal partial class FormNCE : System.Windows.Controls.UserControl
    {
        public FormNCE()
        {
            InitializeComponent();
            this.DataContextChanged += new System.Windows.DependencyPropertyChangedEventHandler(FormNCE_DataContextChanged);
        }

        private void FormNCE_DataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            _ = this.DataContext as PDOPanel;
        }

        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Loaded requires DataContext to be a PDOPanel. The direct cast throws for any other
            // type, and a null DataContext fails on the next line.
            var panel = (PDOPanel)this.DataContext;
            gridDevices.xamDataGrid1.DataSource = panel.CollectionViewSourceDeviceNCE1000.View;
        }
    }
}
