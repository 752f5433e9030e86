/*
 * Shows the dialer's reporting accounts in a grid and lets the user add and delete them through
 * two routed commands. ShowAccounts runs on load and whenever the enabled setting changes, so the
 * grid is emptied while the panel has no dialer and filled again when it has one. Each command
 * handler fetches the account data anew from the panel's dialer record.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RallaVel
{
    /// <summary>
    /// The dialer of a Gen2 panel: whether the panel has the record, and its reporting accounts while it does,
    /// added and deleted as FormIPReporting's are.
    /// </summary>
    internal partial class FormDialer : UserControl
    {
        public static RoutedCommand cmdAddAccount = new RoutedCommand();
        public static RoutedCommand cmdDeleteAccount = new RoutedCommand();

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
            // With no PDOPanel as DataContext the grid is left unchanged.
            var panel = DataContext as PDOPanel;
            if (panel == null)
                return;
            // A null source empties the grid; the same -1 argument is passed on every call in this
            // file.
            xamDataGrid1.DataSource = panel.DialerEnabled ? panel.PDOflash_dialer.GetReportingAccountData(-1) : null;
        }

        private void cmdAddAccountExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            DataGridHelpers.AddReportingAccount(((PDOPanel)this.DataContext).PDOflash_dialer.GetReportingAccountData(-1));
        }

        private void cmdDeleteAccountExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            DataGridHelpers.DeleteSelectedReportingAccounts(xamDataGrid1, (DataContext as PDOPanel).PDOflash_dialer.GetReportingAccountData(-1));
        }

        private void cmdDeleteAccountCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Before InitializeComponent has run the grid is null and CanExecute keeps its default
            // of false, so Delete stays disabled.
            if (xamDataGrid1 != null)
                e.CanExecute = xamDataGrid1.SelectedItems.Count() > 0;
        }
    }
}
