using System.Windows;
using System.Windows.Controls;

namespace RallaVel
{
    /// <summary>
    /// IP reporting of a Gen1 panel: whether the panel has the record, and its reporting accounts while it does.
    /// </summary>
    internal partial class FormIPReportingGen1 : UserControl
    {
        public FormIPReportingGen1()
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
            xamDataGrid1.DataSource = panel.IPReportingEnabled ? panel.PDOflash_ip_dialer.GetReportingAccountData(-1) : null;
        }
    }
}
