/*
 * Mirrors the grid's active cell into an ExcelWorkSheetViewModel and highlights a range of cells
 * starting there. The view model holds the anchor RowIndex and ColumnIndex plus a Count and a
 * SelectionDirection. SelectCell moves the grid's active cell to the anchor. ColorCells clears
 * every cell's background and then paints the range light blue. The grid's load, source-update,
 * mouse-enter and wheel events call both of them, so the selection and highlight are reapplied.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Dalrilia.ViewModel;
using Dalrilia.Common;
using Infragistics.Documents.Excel;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for ExcelWorkSheetView.xaml
    /// </summary>
    public partial class ExcelWorkSheetView
    {
        public ExcelWorkSheetView()
        {
            InitializeComponent();
        }

        private void dataGrid_CellActivated(object sender, Infragistics.Windows.DataPresenter.Events.CellActivatedEventArgs e)
        {
            var viewModel = (ExcelWorkSheetViewModel)DataContext;
            // These stored indices are the anchor that both SelectCell and ColorCells read.
            viewModel.RowIndex = dataGrid.ActiveCell.Record.Index;
            viewModel.ColumnIndex = dataGrid.ActiveCell.Field.Index;
            ColorCells();
        }

        private void dataGrid_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ViewUtilities.DoubleClicked(sender);
        }

        private void SelectCell()
        {
            var viewModel = (ExcelWorkSheetViewModel)DataContext;
            try
            {
                // Any exception, such as an index past the records or a record that is not a
                // DataRecord, is swallowed and leaves the active cell unchanged.
                dataGrid.ActiveCell = (dataGrid.Records[viewModel.RowIndex] as Infragistics.Windows.DataPresenter.DataRecord).Cells[viewModel.ColumnIndex];
            }
            catch
            {
            }
        }

        private void ColorCells()
        {
            // Nothing is painted until a cell is active.
            if(dataGrid.ActiveCell == null) return;

            var viewModel = (ExcelWorkSheetViewModel)DataContext;
            int count = viewModel.Count;
            int firstRowIndex = viewModel.RowIndex;
            int firstColumnIndex = viewModel.ColumnIndex;

            int RecordsCount = dataGrid.Records.Count;
            // The column count comes from the first record.
            int CellsCount = (dataGrid.Records[0] as Infragistics.Windows.DataPresenter.DataRecord).Cells.Count;

            // Every background is reset first, so a range painted earlier does not remain. Cells
            // without a presenter are skipped.
            for (int c = 0; c < RecordsCount; c++)
            {
                for (int d = 0; d < CellsCount; d++)
                {
                    Infragistics.Windows.DataPresenter.CellValuePresenter presenter = Infragistics.Windows.DataPresenter.CellValuePresenter.FromCell((dataGrid.Records[c] as Infragistics.Windows.DataPresenter.DataRecord).Cells[d]);
                    if (presenter != null)
                    {
                        presenter.Background = Brushes.Transparent;
                    }
                }
            }

            int lastRowIndex = firstRowIndex;
            int lastColumnIndex = firstColumnIndex;
            // For example, with an anchor at row 5 and Count 3, Down covers rows 5 to 8 and Up
            // covers rows 2 to 5. Right and Left do the same with columns, and any other direction
            // leaves only the anchor cell.
            switch (viewModel.SelectionDirection)
            {
                case SelectionDirection.SelectionDown:
                    lastRowIndex = count + firstRowIndex;
                    break;
                case SelectionDirection.SelectionUp:
                    firstRowIndex = firstRowIndex - count;
                    break;
                case SelectionDirection.SelectionRight:
                    lastColumnIndex = firstColumnIndex + count;
                    break;
                case SelectionDirection.SelectionLeft:
                    firstColumnIndex = firstColumnIndex - count;
                    break;
                default:
                    break;
            }

            for (int r = 0; r < RecordsCount; r++)
            {
                // Both bounds are inclusive, so Count 3 highlights four rows or columns. A
                // negative first index simply matches from index 0.
                if (r >= firstRowIndex && r <= lastRowIndex)
                {
                    for (int c = 0; c < CellsCount; c++)
                    {
                        if (c >= firstColumnIndex && c <= lastColumnIndex)
                        {
                            Infragistics.Windows.DataPresenter.CellValuePresenter presenter = Infragistics.Windows.DataPresenter.CellValuePresenter.FromCell((dataGrid.Records[r] as Infragistics.Windows.DataPresenter.DataRecord).Cells[c]);
                            if (presenter != null)
                            {
                                presenter.Background = Brushes.LightBlue;
                            }
                        }
                    }
                }
            }
        }

        private void dataGrid_Loaded(object sender, RoutedEventArgs e)
        {
            // The active cell is restored from the view model before painting, because ColorCells
            // does nothing without an active cell.
            SelectCell();
            ColorCells();
        }
        private void dataGrid_SourceUpdated(object sender, System.Windows.Data.DataTransferEventArgs e)
        {
            SelectCell();
            ColorCells();
        }
        private void dataGrid_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            SelectCell();
            ColorCells();
        }
        private void dataGrid_MouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            SelectCell();
            ColorCells();
        }
    }
}
