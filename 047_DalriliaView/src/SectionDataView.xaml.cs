/*
 * Code-behind for a section grid whose only working handler drills the forecast down into the row
 * that was double-clicked. The Loaded and DataContextChanged handlers are empty. Drill-down reads
 * the active record's RecordNodeId and passes it to ForecastVM on the SectionViewModel in
 * DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Dalrilia.ViewModel;

namespace Dalrilia.View
{
    public partial class SectionDataView : UserControl
    {
        public SectionDataView()
        {
            InitializeComponent();
        }

        private void XamDataGrid1_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void XamDataGrid1_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        //Mouse Click DataGrid
        private void XamDataGrid1_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Any exception from the casts or the column lookup is swallowed, so the double-click
            // is simply ignored. Causes include no active record, a record that is not a data
            // record, or a missing column.
            try
            {
                // Only rows bound to a DataRowView qualify. Other kinds of data items fail the
                // pattern and nothing happens.
                if (((Infragistics.Windows.DataPresenter.DataRecord)((Infragistics.Windows.DataPresenter.DataPresenterBase)sender).ActiveRecord).DataItem is System.Data.DataRowView dataRow)
                {
                    object value = dataRow.Row["RecordNodeId"];
                    // Rows whose RecordNodeId is DBNull are skipped. A value such as a boxed 42 is
                    // unboxed to an int? holding 42 and handed to DrillDown.
                    if (!(value is System.DBNull))
                    {
                        ((SectionViewModel)DataContext).ForecastVM.DrillDown((int?)value);
                    }
                }
            }
            catch
            {
            }
        }
    }
}
