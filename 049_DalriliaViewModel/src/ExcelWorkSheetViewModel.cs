/*
 * Presents one worksheet of a hot-link workbook as a dialog page. It keeps only the worksheet and
 * its parent. Row, column, selection direction, cell range and the dialog buttons are all
 * forwarded to the parent HotLinkDetailsExcelViewModel. Grid data is the parent's DataSet table
 * that carries this sheet's name. CellsChanged lets the parent make bound views re-read that
 * table.
 */
using System.Data;
using Dalrilia.DataAccessLayer;
using Dalrilia.Common;
using Dalrilia.Model;
using Infragistics.Documents.Excel;

namespace Dalrilia.ViewModel
{
    public class ExcelWorkSheetViewModel : ViewModelBase, IDialogViewModel
    {
        HotLinkDetailsExcelViewModel _hotLinkDetailsExcelViewModel;
        Worksheet _worksheet;

        public override string Label { get { return _worksheet.Name; } }
        public override string Name { get { return _worksheet.Name; } }

        public int RowIndex
        {
            get => _hotLinkDetailsExcelViewModel.RowIndex;
            set
            {
                _hotLinkDetailsExcelViewModel.RowIndex = value;
                // CellRange is derived from the parent's row and column, so it is re-announced
                // after each change.
                OnPropertyChanged(() => CellRange);
            }
        }

        public int ColumnIndex
        {
            get => _hotLinkDetailsExcelViewModel.ColumnIndex;
            set
            {
                _hotLinkDetailsExcelViewModel.ColumnIndex = value;
                OnPropertyChanged(() => CellRange);
            }
        }
        /// <summary>
        /// The table is looked up by sheet name, the same name the parent uses when it fills
        /// ExcelWorkbookDataSet.
        /// </summary>
        public DataTable DataTable { get { return _hotLinkDetailsExcelViewModel.ExcelWorkbookDataSet.Tables[_worksheet.Name]; } }
        public SelectionDirection SelectionDirection { get { return _hotLinkDetailsExcelViewModel.SelectionDirectionVM.ModelObject; } }
        /// <summary>
        /// Counts periods after the first data period. For example, 24 periods with
        /// FirstDataPeriodIndex 12 gives 24 - 12 - 1 = 11. This matches the offset the parent uses
        /// for the end cell.
        /// </summary>
        public int Count { get { return _hotLinkDetailsExcelViewModel.Forecast.NumberOfPeriods - _hotLinkDetailsExcelViewModel.Forecast.FirstDataPeriodIndex - 1; } }
        public string CellRange { get => _hotLinkDetailsExcelViewModel.CellRange; }

        public ExcelWorkSheetViewModel(HotLinkDetailsExcelViewModel parenVM, Worksheet worksheet) : base(worksheet)
        {
            this._hotLinkDetailsExcelViewModel = parenVM;
            this._worksheet = worksheet;
        }

        /// <summary>
        /// Called by the parent when the selection direction changes, so the grid rebinds to
        /// DataTable.
        /// </summary>
        public void CellsChanged() => OnPropertyChanged(() => DataTable);

        public bool CanOk => _hotLinkDetailsExcelViewModel.CanOk;
        public bool CanCancel => _hotLinkDetailsExcelViewModel.CanCancel;
        public bool CanRefresh => _hotLinkDetailsExcelViewModel.CanRefresh;
        public bool ShowCancel => _hotLinkDetailsExcelViewModel.ShowCancel;
        /// <summary>
        /// This page has no next step, and Next does nothing.
        /// </summary>
        public bool ShowNext => false;

        public void Ok()
        {
            _hotLinkDetailsExcelViewModel.Ok();
        }

        public void Cancel()
        {
            _hotLinkDetailsExcelViewModel.Cancel();
        }

        public void Next()
        {

        }
        #region Command1
        public virtual bool HasCommand1 => false;
        public virtual bool Command1WillClose => true;
        public virtual void Command1() { }
        #endregion
    }
}
