/*
 * Imports cost data from an Excel workbook chosen through ExcelSelectCommand. On OK, work runs
 * under a modal progress display: the first worksheet becomes a DataTable, the chosen budget name
 * becomes a node type, and both go with StartPeriod to ImportForecastDataExcel. Any rows it
 * returns as not imported are written to a CSV file beside the source workbook.
 */
using Dalrilia.Model;
using Dalrilia.Common;
using Dalrilia.DataAccessLayer;
using Infragistics.Documents.Excel;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Dalrilia.ViewModel
{
    public class CostImportViewModel : DialogViewModel
    {
        string _selected;      
        int _startPeriod;
        /// <summary>
        /// Runs SelectExcel, which stores the picked path in SelectedFilePath and notifies the
        /// view.
        /// </summary>
        public RelayCommand ExcelSelectCommand { get; private set; }
        private ImportForecastDataExcel _importModel = new ImportForecastDataExcel();
        /// <summary>
        /// Defaults to "Budget", one of the two names BudgetList offers.
        /// </summary>
        private string _selectedBudget = "Budget";
        public CostImportViewModel() : base(null)
        {
            ExcelSelectCommand = new RelayCommand(
            param => this.SelectExcel());
        }

        void SelectExcel()
        {
            this.SelectedFilePath = FileHandler.GetLoadPath("Import Forecast from file", FileFilter.EXCEL);
        }

        public string SelectedFilePath
        {
            get { return _selected; }
            set
            {
                _selected = value;
                OnPropertyChanged(() => SelectedFilePath);
            }
        }

        public int StartPeriod
        {
            get { return _startPeriod; }
            set
            {
                _startPeriod = value;
                OnPropertyChanged(() => StartPeriod);
            }
        }

        public ImportForecastDataExcel ImportModel
        {
            get { return _importModel; }
        }

        public IEnumerable<string> BudgetList
        {
            get
            {
                yield return "Actuals";
                yield return "Budget";
            }
        }

        public string SelectedBudget
        {
            get { return _selectedBudget; }
            set
            {
                if (_selectedBudget == value) return;
                _selectedBudget = value;
                OnPropertyChanged(() => SelectedBudget);

            }
        }

        /// <summary>
        /// Row 0 supplies the column names and every column is typed as string; DataTable rejects
        /// duplicate column names, so repeated header texts make this throw.
        /// </summary>
        public  DataTable ConvertWorkSheettoDatatable(Worksheet worksheet)
        {
            DataTable table = new DataTable();
            WorksheetRow headerRow = worksheet.Rows[0];
            int ColumnCount = 0;
            foreach (WorksheetCell cell in headerRow.Cells)
            {
                string str = "";
                table.Columns.Add(cell.GetText(), str.GetType());
                ColumnCount++;
            }

            foreach (WorksheetRow row in worksheet.Rows)
            {
                if (row.Index == 0)
                {
                    continue;
                }
                List<object> cells = new List<object>();
                // Every row in use below the header is read, one value a header cell; an empty
                // cell gives null, and a row with no value at all is left out.
                foreach (WorksheetCell cell in headerRow.Cells)
                {
                    // Values are taken at each header cell's column index, so each lands in the
                    // column named above it.
                    cells.Add(row.Cells[cell.ColumnIndex].Value);
                }
                if (cells.Any(value => value != null))
                {
                    table.Rows.Add(cells.ToArray());
                }
            }
            return table;
        }

        /// <summary>
        /// Passes the error on to the caller if the file cannot be opened or parsed.
        /// </summary>
        public Workbook ReadExcel(string strFile)
        {
            Workbook blankTemplate = null;
            try
            {
                // OpenOrCreate with Read access throws if the file does not exist, so that case
                // also ends in the exception below.
                using (var stream = File.Open(strFile, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite))
                {
                    // The workbook is fully loaded before the using block closes the stream.
                    blankTemplate = Workbook.Load(stream);

                }
            }
            catch (Exception)
            {
                throw;
            }
            return blankTemplate;
        }

        public override string EnglishName
        {
            get { return "Cost Import"; }
        }

        protected override void OnClosingCancel()
        {
        }
        protected override void OnClosingOk()
        {
            DataTable dtnotimported = new DataTable();
            DataSet  AllExcelData= new DataSet();
            // With no file chosen, OK closes the dialog without importing anything.
            if (this.SelectedFilePath != null)
            {
                // The read, conversion, import and failure write all happen inside this callback,
                // and progress.Report shows the waiting message.
                MainWindowViewModel.DoWorkWithModal((progress) =>
                {
                    progress.Report("Importing Data... \r\nPlease Wait.");
                    var excelData = ReadExcel(this.SelectedFilePath);
                    // Only the first worksheet is read; any others in the workbook are ignored.
                    var dt = ConvertWorkSheettoDatatable(excelData.Worksheets[0]);
                    AllExcelData.Tables.Add(dt);
                    // Actuals maps to BudgetActuals and Budget to ForecastBaseline; any other text
                    // keeps the BudgetActuals default, so the cases must match the BudgetList
                    // strings exactly.
                    NodeType selectedType = NodeType.BudgetActuals;
                    switch (SelectedBudget)
                    {
                        case "Actuals":
                            selectedType = NodeType.BudgetActuals;
                            break;
                        case "Budget":
                            selectedType = NodeType.ForecastBaseline;
                            break;
                    }
                    dtnotimported = _importModel.ImportCostDataFromExcel(AllExcelData, this.StartPeriod, selectedType);
                    // Rows returned by the import are written out; an empty table writes no file.
                    if (dtnotimported.Rows.Count > 0)
                    {
                        this.WriteExcelFile(dtnotimported, this.SelectedFilePath);
                    }
                }, "Importing Data");
            }
        }

        /// <summary>
        /// Writes the table as CSV with every header and value in double quotes, one line a row.
        /// The name keeps the text before the first dot, so costs.v2.xlsx gives
        /// costs_FailedRecords.csv in the same folder.
        /// </summary>
        public void WriteExcelFile(DataTable dataTable, string SelectedFilePath)
        {
            try
            {
                string folderPath = Path.GetDirectoryName(SelectedFilePath);
                string[] strFileName = Path.GetFileName(SelectedFilePath).Split('.');
                var lines = new List<string>();
                string[] columnNames = dataTable.Columns.Cast<DataColumn>().
                                                  Select(column => column.ColumnName).
                                                  ToArray();

                var header = string.Join(",", columnNames.Select(name => $"\"{name}\""));
                lines.Add(header);

                var valueLines = dataTable.AsEnumerable()
                                   .Select(row => string.Join(",", row.ItemArray.Select(val => $"\"{val}\"")));

                lines.AddRange(valueLines);
                string strFile = Path.Combine(folderPath, strFileName[0] + "_FailedRecords.csv");
                // A failure file left by an earlier import is replaced, not appended to.
                if (File.Exists(strFile))
                {
                    File.Delete(strFile);
                }
                File.WriteAllLines(strFile, lines);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        protected override void OnNext()
        {
        }
    }
}
