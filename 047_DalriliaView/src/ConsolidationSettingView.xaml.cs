/*
 * Code-behind for a user control holding Infragistics data grids. After a cell value changes, it
 * moves the edited record to where the current sort places it. When a grid loads, it expands the
 * grid's records.
 */
using Dalrilia.ViewModel;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Helpers;
using System.Windows;
using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for ConsolidationSettingView.xaml
    /// </summary>
    public partial class ConsolidationSettingView : UserControl
    {
        public ConsolidationSettingView()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void XamDataGrid1_DataValueChanged(object sender, DataValueChangedEventArgs e)
        {
            // Without this call, an edited row stays where it was until the grid re-sorts.
            e.Record.RefreshSortPosition();
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void XamDataGrid1_QuerySummaryResult(object sender, QuerySummaryResultEventArgs e)
        {

        }

        /// <summary>
        /// The sender must be a XamDataGrid, or the cast yields null and this throws; true also
        /// expands nested record levels.
        /// </summary>
        public void xdg_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as XamDataGrid).Records.ExpandAll(true);
        }
    }
}
