using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Infragistics.Windows.DataPresenter;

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
            var panel = DataContext as PDOPanel;
            if (panel == null)
                return;
            xamDataGrid1.DataSource = panel.DialerEnabled ? panel.PDOflash_dialer.GetReportingAccountData(-1) : null;
        }

        private void cmdAddAccountExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var pdoPanel = (PDOPanel)this.DataContext;
            // The first unused account of the fixed table is put in use; Refresh shows it.
            var item = pdoPanel.PDOflash_dialer.GetReportingAccountData(-1).SourceCollection.OfType<ReportingAccountWrapper>().FirstOrDefault(n => !n.IsAccountInUse);
            if (item != null)
            {
                item.IsAccountInUse = true;
                pdoPanel.PDOflash_dialer.GetReportingAccountData(-1).Refresh();
            }
            else
            {
                MessageBox.Show("Unable to add an additional Reporting Account. All accounts are in use.");
            }
        }

        private void cmdDeleteAccountExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var pdoPanel = DataContext as PDOPanel;
            var bResetSelectionToRow = false;
            IEnumerable<ReportingAccountWrapper> items = null;

            if (xamDataGrid1.SelectedItems.Cells.Count > 0)
            {
                items = xamDataGrid1.SelectedItems.Cells.Cast<Cell>().Select(n => n.Record.DataItem as ReportingAccountWrapper).ToList();
            }
            else if (xamDataGrid1.SelectedItems.Records.Count > 0)
            {
                items = xamDataGrid1.SelectedItems.Records.Cast<DataRecord>().Select(n => n.DataItem as ReportingAccountWrapper).ToList();
                bResetSelectionToRow = true;
            }

            string selectedField = string.Empty;
            if (xamDataGrid1.ActiveCell != null)
            {
                selectedField = xamDataGrid1.ActiveCell.Field.Name;
            }

            if (items != null)
            {
                foreach (var item in items)
                {
                    // Deleting only puts the account out of use; its values stay.
                    item.IsAccountInUse = false;
                }
            }

            pdoPanel.PDOflash_dialer.GetReportingAccountData(-1).Refresh();

            DataGridHelpers.FixupSelectionAfterDelete(xamDataGrid1, bResetSelectionToRow, selectedField);
        }

        private void cmdDeleteAccountCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (xamDataGrid1 != null)
                e.CanExecute = xamDataGrid1.SelectedItems.Count() > 0;
        }
    }
}
