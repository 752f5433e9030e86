/*
 * Imports forecast figures from every Excel workbook in a folder the user picks. On OK, inside a
 * modal progress task, each file is loaded with ReadExcel, and files that fail to load are
 * skipped. The first worksheet of each loaded workbook becomes one DataTable in a shared DataSet.
 * The chosen Actuals or Budget option is mapped to a NodeType. The DataSet, StartPeriod and
 * UseFullGLCode flag then go to ImportForecastDataExcel, whose counters back totalCount and
 * currentCount for the progress and result messages.
 */
using Dalrilia.Common;
using Dalrilia.Model;
using Infragistics.Documents.Excel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Documents;


// Purpose - ImportForecastDataViewModel class gets all excelsheet files from selected folderpath and import 
// data from all the excel sheet files as a datasource

namespace Dalrilia.ViewModel
{
    public class ImportForecastDataViewModel : DialogViewModel
    {
        int _startPeriod;
        string _selected;
        public RelayCommand FolderSelectCommand { get; private set; }
        /// <summary>
        /// The default must match one of the BudgetList strings, because OnClosingOk maps the
        /// selection by exact text.
        /// </summary>
        string _selectedBudget = "Actuals";
        ImportForecastDataExcel _importModel = new ImportForecastDataExcel();

        public ImportForecastDataViewModel() : base(null)
        {
            FolderSelectCommand = new RelayCommand(param => this.SelectPath());
        }

        public override string EnglishName
        {
            get
            {
                return "Forecast Data Import";
            }
        }

        protected override void OnClosingCancel()
        {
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
            get
            {
                return _selectedBudget;
            }

            set
            {
                if (_selectedBudget != value)
                {
                    _selectedBudget = value;
                    OnPropertyChanged(() => SelectedBudget);
                }
            }

        }

        public ImportForecastDataExcel ImportModel
        {
            get
            {
                return _importModel;
            }
        }

        /// <summary>
        /// Both counters are read straight from the import model, so they change only as
        /// ImportForecastDataFromExcel runs.
        /// </summary>
        public int totalCount
        {
            get
            {
                return _importModel.TotalForecastCount;
            }
        }

        public int currentCount
        {
            get
            {
                return _importModel.ForecastCount;
            }
        }

        public bool UseFullGLCode { get; set; }

        protected override void OnClosingOk()
        {
            // Created outside the background work so that every table built in the loop ends up in
            // the one DataSet passed to the import.
            DataSet AllExcelData = new DataSet();
            // With no folder chosen, nothing is read and only a prompt is shown.
            if (SelectedFolderPath != null)
            {
                MainWindowViewModel.DoWorkWithModal((progress) =>
                {
                    progress.Report("Importing Data... \r\nPlease Wait.");
                    string[] filesinFolder = System.IO.Directory.GetFiles(SelectedFolderPath);
                    int count = 0;
                    foreach (string i in filesinFolder)
                    {
                        Workbook workbook = ReadExcel(i);
                        if (workbook == null)
                        {
                            continue;
                        }
                        // count advances only for loaded workbooks, so table names stay
                        // consecutive: with three files where the second fails to load, the tables
                        // are "Data 0" and "Data 1".
                        DataTable table = ConvertWorkSheettoDatatable(workbook.Worksheets[0], count);
                        AllExcelData.Tables.Add(table);
                        count = count + 1;
                    }
                    NodeType forecastType = NodeType.Actuals;
                    // Any text other than "Budget" leaves the Actuals default in place.
                    switch (SelectedBudget)
                    {
                        case "Actuals":
                            forecastType = NodeType.Actuals;
                            break;

                        case "Budget":
                            forecastType = NodeType.Budget;
                            break;
                    }

                    // The counts are read here, before the import call below, so this message
                    // shows the model's values as they stood before this run.
                    progress.Report("Importing Data to " + currentCount.ToString() + " / " + totalCount.ToString() + " forecast... \r\nPlease Wait.");
                    ImportModel.ImportForecastDataFromExcel(AllExcelData, StartPeriod, forecastType, UseFullGLCode);
                }, "Importing Data");
                // Runs after DoWorkWithModal returns and reports currentCount as the import left
                // it.
                DialogFactory.ShowMessageBoxOk("Imported successfully into " + currentCount.ToString() + " forecasts.", "Import Data");
            }
            else
            {
                DialogFactory.ShowMessageBoxOk("Please select a folder having the excel sheets to import.", "Import Data");
            }
        }

        public DataTable ConvertWorkSheettoDatatable(Worksheet worksheet, int count)
        {
            // Row 0 supplies the column names, and every column is string-typed because name only
            // provides typeof(string). Duplicate header texts make Columns.Add throw.
            DataTable dt = new DataTable("Data " + count);
            var re = worksheet.Rows[0];
            int maxcolumnscount = 0;
            foreach (var c in re.Cells)
            {
                string name = "";
                dt.Columns.Add(c.GetText(), name.GetType());
                maxcolumnscount = maxcolumnscount + 1;
            }
            // Highest row index present, or 0 for a sheet with no rows, in which case the loop
            // adds nothing. For rows at indices 0, 1 and 4, the loop visits indices 1 through 4,
            // including 2 and 3.
            int lastRowIndex = worksheet.Rows.Select(r => r.Index).DefaultIfEmpty(0).Max();
            for (int i = 1; i <= lastRowIndex; i++)
            {
                var rowdata = new List<object>();
                // Rows with more cells than the header's are skipped silently; blank cells are
                // read as empty.
                if (worksheet.Rows[i].Cells.Count() <= maxcolumnscount)
                {
                    for (int j = 0; j < maxcolumnscount; j++)
                    {
                        // Cells are read by header position, so each kept row yields exactly
                        // maxcolumnscount values in column order.
                        rowdata.Add(worksheet.Rows[i].Cells[j].Value);
                    }
                    dt.Rows.Add(rowdata.ToArray());
                }
            }
            return dt;
        }

        public Workbook ReadExcel(string strFile)
        {
            Workbook workbook = null;
            // Any failure while opening or loading returns null, which OnClosingOk treats as a
            // file to skip.
            try
            {
                // FileShare.ReadWrite lets a workbook be read while another program holds it open.
                using (var workbookStream = System.IO.File.Open(strFile, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                {
                    workbook = Workbook.Load(workbookStream);
                }
            }
            catch (Exception)
            {
                return workbook;
            }
            return workbook;
        }

        public void SelectPath()
        {
            var dlg = new System.Windows.Forms.FolderBrowserDialog();
           // Cancelling the dialog keeps the folder chosen earlier.
           if(dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
           {
                SelectedFolderPath = dlg.SelectedPath;
            }
        }
        public int StartPeriod
        {
            get
            {
                return _startPeriod;
            }
            set
            {
                _startPeriod = value;
                OnPropertyChanged(() => StartPeriod);
            }
        }

        public string SelectedFolderPath
        {
            get
            {
                return _selected;
            }
            set
            {
                _selected = value;
                OnPropertyChanged(() => SelectedFolderPath);
            }
        }

        protected override void OnNext()
        {
            throw new NotImplementedException();
        }
    }
}
