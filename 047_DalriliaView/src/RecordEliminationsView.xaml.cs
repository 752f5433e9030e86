/*
 * Code-behind for a grid of records that moves an edited record to its correct sorted position and
 * expands all records once the grid has loaded.
 */
using System.Windows;
using System.Windows.Controls;
using Dalrilia.Model;
using Dalrilia.ViewModel;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for RecordEliminationsView.xaml
    /// </summary>
    public partial class RecordEliminationsView : UserControl
    {
        public RecordEliminationsView()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            
        }

        private void XamDataGrid1_DataValueChanged(object sender, Infragistics.Windows.DataPresenter.Events.DataValueChangedEventArgs e)
        {
            (e.Record as Infragistics.Windows.DataPresenter.DataRecord).RefreshSortPosition();
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
           
        }

        private void XamDataGrid1_QuerySummaryResult(object sender, Infragistics.Windows.DataPresenter.Events.QuerySummaryResultEventArgs e)
        {

        }

        
        /// <summary>
        /// Expands every record, including nested ones, when the grid finishes loading.
        /// </summary>
        public void xdg_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as Infragistics.Windows.DataPresenter.XamDataGrid).Records.ExpandAll(true);
        }
    }
   
}
