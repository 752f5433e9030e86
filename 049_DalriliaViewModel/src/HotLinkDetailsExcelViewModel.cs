/*
 * Dialog that links forecast data to a cell range in an Excel workbook. It loads the workbook
 * lazily from the hot link's data source path, falling back to the data source's own workbook. It
 * turns every sheet into a string DataTable and wraps each sheet in an ExcelWorkSheetViewModel
 * that reads and writes through this class. The chosen sheet, start row and column, direction and
 * negation flag are stored directly on the HotLinkDetails model, and the cell range is recomputed
 * from them. Refresh drops the cached workbook and tables, and closing with OK recalculates the
 * hot link and records a data change.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using Dalrilia.Common;
using Dalrilia.DataAccessLayer;
using Dalrilia.Model;
using Infragistics.Documents.Excel;

namespace Dalrilia.ViewModel
{
    public class HotLinkDetailsExcelViewModel : DialogViewModel
    {
        #region Variables
        ObservableCollection<ExcelWorkSheetViewModel> _worksheets;
        ExcelWorkSheetViewModel _selectedWorksheet;
        Workbook _excelWorkbook;
        DataSet _excelWorkbookDataSet;
        #endregion
        public override string Label
        {
            get
            {
                // Without an Excel data source the label is an empty string.
                string fileName = "";
                if (HotLinkDataSourceExcel != null)
                    fileName = HotLinkDataSourceExcel.FileName;

                return fileName;
            }
        }

        public override string Name => EnglishName;

        public override string EnglishName
        {
            get
            {
                string fileName = "";
                if (HotLinkDataSourceExcel != null)
                    fileName = HotLinkDataSourceExcel.FileName;

                // For example, file "Plan.xlsx" gives "Hot Link Excel - 'Plan.xlsx'"; with no
                // source the quotes are empty.
                return $"Hot Link Excel - '{fileName}'";
            }
        }

        public HotLinkDetails HotLinkDetails => (HotLinkDetails)ModelObject;
        public HotLinkDataSourceExcel HotLinkDataSourceExcel => (HotLinkDataSourceExcel)HotLinkDetails.HotLinkDataSource;

        public bool CanSelectData => true;
        /// <summary>
        /// Cancel is both disabled and hidden; the worksheet pages forward these values.
        /// </summary>
        public override bool CanCancel => false;
        public override bool ShowCancel => false;

        public bool NegateData
        {
            get => HotLinkDetails.NegateData;
            set
            {
                HotLinkDetails.NegateData = value;
                OnPropertyChanged(() => NegateData);
            }
        }

        /// <summary>
        /// One view model per SelectionDirection enum value.
        /// </summary>
        public ObservableCollection<ObjectViewModel<SelectionDirection>> ValidSelectionDirectionsVM => ViewModelFactory.GetViewModels<ObjectViewModel<SelectionDirection>, SelectionDirection>(Enum.GetValues(typeof(SelectionDirection)).Cast<SelectionDirection>());
        public ObjectViewModel<SelectionDirection> SelectionDirectionVM
        {
            get => ViewModelFactory.GetViewModel<ObjectViewModel<SelectionDirection>, SelectionDirection>(HotLinkDetails.SelectionDirection);
            set
            {
                // Choosing the direction already stored does nothing.
                if (HotLinkDetails.SelectionDirection == value.ModelObject)
                    return;

                HotLinkDetails.SelectionDirection = value.ModelObject;
                OnPropertyChanged(() => SelectionDirectionVM);
                OnPropertyChanged(() => CellRange);
                // The selected sheet's grid is told to re-read its table; reading
                // SelectedWorksheet may first pick a default sheet.
                SelectedWorksheet.CellsChanged();
            }
        }

        public ObservableCollection<ExcelWorkSheetViewModel> Worksheets
        {
            get
            {
                // Built once from the first workbook read. Refresh clears the workbook and tables
                // but not this list, so the sheet view models persist.
                if (_worksheets == null)
                {
                    _worksheets = new ObservableCollection<ExcelWorkSheetViewModel>();
                    foreach (Worksheet worksheet in ExcelWorkbook.Worksheets)
                        _worksheets.Add(new ExcelWorkSheetViewModel(this, worksheet));
                }
                return _worksheets;
            }
        }

        public ExcelWorkSheetViewModel SelectedWorksheet
        {
            get
            {
                // On first read, looks for the sheet whose view model's ToString equals the stored
                // TableName, then falls back to the first sheet. Assigning through the setter also
                // writes TableName back to the model. With no sheets it stays null and is searched
                // again on the next read.
                if (_selectedWorksheet == null)
                {
                    foreach (ExcelWorkSheetViewModel vm in Worksheets)
                        if (vm.ToString() == HotLinkDetails.TableName)
                        {
                            SelectedWorksheet = vm;
                            break;
                        }

                    if (_selectedWorksheet == null && Worksheets.Count > 0)
                        SelectedWorksheet = Worksheets[0];
                }

                return _selectedWorksheet;
            }
            set
            {
                _selectedWorksheet = value;
                // The worksheet's name becomes the model's TableName, which the getter matches
                // against later.
                HotLinkDetails.TableName = value.Name;
                OnPropertyChanged(() => SelectedWorksheet);
            }
        }

        internal int RowIndex
        {
            get
            {
                // A stored null reads as 0, the first row.
                if (HotLinkDetails.RowIndex != null)
                    return HotLinkDetails.RowIndex.Value;

                return 0;
            }
            set
            {
                // A stored null never equals an int, so the first set always stores a value.
                if (HotLinkDetails.RowIndex == value)
                    return;

                HotLinkDetails.RowIndex = value;
                OnPropertyChanged(() => StartCellReference);
                OnPropertyChanged(() => CellRange);
            }
        }

        internal int ColumnIndex
        {
            get
            {
                if (HotLinkDetails.ColumnIndex != null)
                    return HotLinkDetails.ColumnIndex.Value;

                return 0;
            }
            set
            {
                if (HotLinkDetails.ColumnIndex == value)
                    return;

                HotLinkDetails.ColumnIndex = value;
                OnPropertyChanged(() => StartCellReference);
                OnPropertyChanged(() => CellRange);
            }
        }

        /// <summary>
        /// Turns the zero-based indices into a cell reference: the column name comes from
        /// Calculator.GetColumnName and the row is shown one-based, so RowIndex 4 appears as row 5.
        /// </summary>
        public string StartCellReference { get => $"{Calculator.GetColumnName(ColumnIndex)}{RowIndex + 1}"; }
        public string EndCellReference
        {
            get
            {
                // Number of extra cells past the start, the same formula as the worksheet's Count.
                int count = HotLinkDetails.Forecast.NumberOfPeriods - HotLinkDetails.Forecast.FirstDataPeriodIndex - 1;

                // Vertical ranges extend down the column. With RowIndex 4 and count 11, they run
                // from row 5 to row 16, which is 12 cells. Otherwise the range extends right by
                // count columns on the start row.
                if (HotLinkDetails.SelectionDirection == SelectionDirection.Vertical)
                    return $"{Calculator.GetColumnName(ColumnIndex)}{RowIndex + count + 1}";

                return $"{Calculator.GetColumnName(ColumnIndex + count)}{RowIndex + 1}";
            }
        }

        public string CellRange { get => $"{StartCellReference} to {EndCellReference}"; }

        internal Workbook ExcelWorkbook
        {
            get
            {
                if (_excelWorkbook == null)
                {
                    // The path comes from the data source's ToString. The file is opened read-only
                    // with FileShare.ReadWrite, so a workbook that another process holds open for
                    // writing can still be read.
                    if (HotLinkDetails.HotLinkDataSource != null)
                    {
                        try
                        {
                            using (var stream = new FileStream(HotLinkDetails.HotLinkDataSource.ToString(), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                            {
                                _excelWorkbook = Workbook.Load(stream);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A load failure is reported to the user and then handled by the
                            // fallback below.
                            DialogFactory.ShowMessageBoxOk(ex.Message);
                        }
                    }
                    // Used only when the load attempt gave no workbook, so the cached workbook
                    // falls back to the data source's own.
                    if (_excelWorkbook == null)
                        _excelWorkbook = HotLinkDataSourceExcel.ExcelWorkbook;
                }
                return _excelWorkbook;
            }
        }

        internal DataSet ExcelWorkbookDataSet
        {
            get
            {
                if (_excelWorkbookDataSet == null)
                {
                    // A wait cursor and a splash stay up while every sheet is copied into tables.
                    using (new WaitCursor())
                    using (new Splash("Loading Hot Link...", 0))
                    {
                        _excelWorkbookDataSet = new DataSet("ExcelWorkbook");
                        foreach (Worksheet worksheet in ExcelWorkbook.Worksheets)
                        {
                            var table = _excelWorkbookDataSet.Tables.Add(worksheet.Name);

                            int rowCount = 0;
                            int columnCount = 0;

                            // First pass: finds the highest row index and column index present, so
                            // the table can be sized. Indices are zero-based, hence the columns
                            // run 0 through columnCount.
                            foreach (WorksheetRow row in worksheet.Rows)
                            {
                                if (row.Index > rowCount)
                                    rowCount = row.Index;

                                foreach (WorksheetCell cell in row.Cells)
                                    if (cell.ColumnIndex > columnCount)
                                        columnCount = cell.ColumnIndex;
                            }

                            // Columns are named with Calculator.GetColumnName for each index, so
                            // they line up with the cell references above.
                            for (int columnIndex = 0; columnIndex <= columnCount; columnIndex++)
                                table.Columns.Add(Calculator.GetColumnName(columnIndex));

                            string[] values = null;
                            int rowNum = 0;
                            foreach (WorksheetRow row in worksheet.Rows)
                            {
                                // Each row gets a fresh array. rowNum counts table rows added, and
                                // the while loop adds blank rows for missing indices before the
                                // array is filled. For example, sheet rows at indices 0 and 3 give
                                // table rows: data, blank, blank, data. That keeps table row n
                                // equal to sheet row n.
                                values = new string[columnCount + 1];
                                while (rowNum++ < row.Index)
                                    table.Rows.Add(values);
                               
                                foreach (WorksheetCell cell in row.Cells)
                                    if (cell.Value != null)
                                        values[cell.ColumnIndex] = cell.Value.ToString();

                                table.Rows.Add(values);
                            }
                        }
                    }
                }
                return _excelWorkbookDataSet;
            }
        }

        public HotLinkDetailsExcelViewModel(HotLinkDetails HotLinkDetails) : base(HotLinkDetails)
        {
        }

        public override void Refresh()
        {
            // Clearing both caches makes the next read reload the file and rebuild the tables.
            _excelWorkbook = null;
            _excelWorkbookDataSet = null;
            base.Refresh();
        }
        protected override void OnClosingOk()
        {
            // On OK the hot link is recalculated and the forecast view model records that its data
            // changed.
            HotLinkDetails.HotLink.Calculate(true);
            ForecastVM.RecordDataChanged();
        }

        protected override void OnClosingCancel()
        {
        }

        protected override void OnNext()
        {
        }
    }
}
