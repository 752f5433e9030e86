using System.Windows;
using System.Windows.Controls;

namespace RallaVel
{
    /// <summary>
    /// The dialer of a Gen2 panel: whether the panel has the record, and its reporting accounts while it does.
    /// </summary>
    internal partial class FormDialer : UserControl
    {
        public FormDialer()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ShowAccounts();
        }

        private void Enabled_Changed(object sender, RoutedEventArgs e)
        {
            ShowAccounts();
        }

        private void ShowAccounts()
        {
            var panel = DataContext as PDOPanel;
            if (panel == null)
                return;
            xamDataGrid1.DataSource = panel.DialerEnabled ? panel.PDOflash_dialer.GetReportingAccountData(-1) : null;
        }
    }
}
