/*
 * Code-behind for a forecast list shown in a XamDataGrid. Double-clicking while rows are selected
 * passes the event to ViewUtilities.DoubleClicked. Finishing an in-cell edit renames the forecast
 * through the SelectDatabaseForecastViewModel held in DataContext. A right-click on a cell makes
 * that cell's record active and moves focus to the grid.
 */
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Dalrilia.ViewModel;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for ForecastListView.xaml
    /// </summary>
    public partial class ForecastListView : UserControl
    {
        public ForecastListView()
        {
            this.InitializeComponent();
        }

        #region xamDataGrid

        private void XamDataGrid1_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void XamDataGrid1_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

        }

        private void XamDataGrid1_SelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
        {
        }

        private void XamDataGrid1_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            object[] selectedRecords = XamDataGrid1.SelectedDataItems;

            // The shared double-click handling runs only when at least one data item is selected;
            // a null or empty selection does nothing.
            if (selectedRecords != null && selectedRecords.Length > 0)
            {
                ViewUtilities.DoubleClicked(sender);
            }
        }

        private void XamDataGrid1_EditModeEnded(object sender, EditModeEndedEventArgs e)
        {
            // Cancelled edits leave the cell as it is and skip the rename.
            if (!e.ChangesAccepted)
            {
                return;
            }
            // The record's first cell is read as an integer id, and a null value is sent as an
            // empty string. For example, if the user types "Q3" on the row whose first cell holds
            // 7, Rename(7, "Q3") is called and its return value becomes the cell's value.
            e.Cell.Value = ((SelectDatabaseForecastViewModel) DataContext).Rename((int) e.Cell.Record.Cells[0].Value,
                e.Cell.Value == null ? string.Empty : e.Cell.Value.ToString());
            // Redraws the cell so that the value assigned above is shown.
            e.Cell.Record.RefreshCellValue(e.Cell.Field);
        }

        private void XamDataGrid1_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Walks up from the clicked visual to the enclosing cell presenter; a click outside
            // any cell gives null and leaves the event unhandled.
            CellValuePresenter cell = ViewUtilities.VisualUpwardSearch<CellValuePresenter>(e.OriginalSource as DependencyObject);
            if (cell != null)
            {
                ((DataPresenterBase) (sender)).ActiveRecord = cell.Record;
                ((System.Windows.UIElement) (sender)).Focus();
                // Marking the event handled stops this right-button press from routing any
                // further.
                e.Handled = true;
            }
        }

        #endregion // xamDataGrid

        private void Rename_MouseUp(object sender, MouseButtonEventArgs e)
        {
        }
    }
}
