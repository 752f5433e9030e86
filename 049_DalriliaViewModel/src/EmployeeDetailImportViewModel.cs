/*
 * Imports employee detail from a spreadsheet the user picks. ExcelSelectCommand fills
 * SelectedFilePath. On OK, modal work with a progress message runs ReadExcel to load the workbook
 * and ConvertWorkSheettoDatatable to turn its first worksheet into a table of string columns, then
 * passes that table in a DataSet to ImportForecastDataExcel.ImportEmployeeDetailFromExcel. Any
 * rows that import hands back are written by WriteExcelFile to a CSV of failed records beside the
 * source file.
 */
using Dalrilia.Common;
using Dalrilia.Model;
using System.Linq;
using System.IO;
using System;
using System.Windows.Controls;
using Infragistics.Documents.Excel;
using System.Data;
using System.Collections.Generic;

namespace Dalrilia.ViewModel
{
    public class EmployeeDetailImportViewModel: DialogViewModel
    {
        #region Custom Properties

        public RelayCommand ExcelSelectCommand { get; private set; }
        /// <summary>
        /// Backs SelectedFilePath; it stays null until a file is chosen, and OnClosingOk does
        /// nothing while it is null.
        /// </summary>
        string _selected;
        /// <summary>
        /// One import model per dialog instance, exposed read-only through ImportModel.
        /// </summary>
        private ImportForecastDataExcel _importModel = new ImportForecastDataExcel();
        #endregion
        #region ctor   
        public EmployeeDetailImportViewModel()
            : base(null)
        {
            this.ExcelSelectCommand = new RelayCommand(param => SelectExcel());
        }      

       private void SelectExcel()
      {
            // Assigning through the property, not the field, raises the change notification so the
            // bound path updates.
            this.SelectedFilePath = FileHandler.GetLoadPath("Import Forecast from file", FileFilter.EXCEL);
        
      }
        #endregion       //ctor  

        #region DialogViewModel Overrides   

        public override string EnglishName => "Employee Detail Import";

        protected override void OnClosingCancel() { }

        public string SelectedFilePath
        {
            get
            {
                return _selected;
            }
            set
            {
                _selected = value;
                // The notification is raised on every set, even when the path is unchanged.
                OnPropertyChanged(() => SelectedFilePath);
            }
            
        }

        protected override void OnClosingOk()
        {
            DataTable dtnotimported = new DataTable();
            DataSet AllExcelData = new DataSet();
            // With no file chosen, OK closes the dialog without importing anything.
            if (SelectedFilePath!=null)
            {
                MainWindowViewModel.DoWorkWithModal((progress) =>
                {
                    progress.Report("Importing Data... \r\nPlease Wait.");
                    // ReadExcel throws when loading fails, so the original error surfaces inside
                    // the modal work.
                    Workbook excelData = ReadExcel(SelectedFilePath);
                    // Only the first worksheet is read; any others in the workbook are ignored.
                    DataTable dt = ConvertWorkSheettoDatatable(excelData.Worksheets[0]);                    
                    AllExcelData.Tables.Add(dt);
                   
                    dtnotimported = ImportModel.ImportEmployeeDetailFromExcel(AllExcelData);
                    // An empty result means every row was imported, and no failed-records file is
                    // written.
                    if (dtnotimported.Rows.Count>0)
                    {
                        WriteExcelFile(dtnotimported, SelectedFilePath);
                    }
                    
                }, "Importing Data");
            }           
        }

        public ImportForecastDataExcel ImportModel
        {
            get { return _importModel; }
        }
        /// <summary>
        /// Writes the table as CSV: a header line of quoted column names, then one line per row
        /// with every value wrapped in double quotes, so empty cells become a pair of quotes.
        /// </summary>
        public void WriteExcelFile(DataTable dataTable, string SelectedFilePath)
        {
            try
            {
                string SaveFilePath = Path.GetDirectoryName(SelectedFilePath);
                // Only the text before the first dot names the output, so staff.v2.xlsx in a
                // folder gives staff_FailedRecords.csv in that same folder.
                var FileNameWithoutExtension = Path.GetFileName(SelectedFilePath).Split('.');
                var lines = new List<string>();
                string[] columnNames = dataTable.Columns.Cast<DataColumn>().Select(column => column.ColumnName).ToArray();
                var header = string.Join(",", columnNames.Select(name => $"\"{name}\""));
                lines.Add(header);
                var valueLines = dataTable.AsEnumerable().Select(row => string.Join(",", row.ItemArray.Select(val => $"\"{val}\"")));
                lines.AddRange(valueLines);
                var failedRecordFileName = Path.Combine(SaveFilePath, FileNameWithoutExtension[0] + "_FailedRecords.csv"); ;
                // A failed-records file from an earlier run is removed first, so the file holds
                // only this run's rows.
                if (File.Exists(failedRecordFileName))
                {
                    File.Delete(failedRecordFileName);
                }
                File.WriteAllLines(failedRecordFileName, lines);
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }       
        #region Read Excel Files
        /// <summary>
        /// The first row supplies string-typed column names, so duplicate or empty header text
        /// makes Columns.Add throw. Every data row with at least one value under the header's
        /// columns is kept. Empty cells become null values.
        /// </summary>
        public DataTable ConvertWorkSheettoDatatable(Worksheet worksheet)
        {
            DataTable dataTable = new DataTable();
            WorksheetRow headerRow = worksheet.Rows[0];
            // colCount and columnIndexes record how many header cells exist and where each sits,
            // so header cells in columns A and C map table columns 0 and 1 to worksheet columns 0
            // and 2.
            int colCount = 0;
            List<int> columnIndexes = new List<int>();
            foreach (var item in headerRow.Cells)
            {
                string properties = "";
                // The empty string only supplies its type, so every column is typed string.
                dataTable.Columns.Add(item.GetText(), properties.GetType());
                columnIndexes.Add(item.ColumnIndex);
                colCount++;
            }
            foreach (WorksheetRow row in worksheet.Rows)
            {
                // Row 0 is the header and is not imported as data.
                if (row.Index == 0)
                {
                    continue;
                }
                List<object> itemlist = new List<object>();
                bool hasValue = false;
                for (int j = 0; j < colCount; j++)
                {
                    object value = row.Cells[columnIndexes[j]].Value;
                    if (value != null)
                    {
                        hasValue = true;
                    }
                    itemlist.Add(value);
                }
                if (hasValue)
                {
                    dataTable.Rows.Add(itemlist.ToArray());
                }
            }
            return dataTable;
        }
        /// <summary>
        /// Opens the file for reading while letting other processes keep it open for reading or
        /// writing, loads the workbook from that stream, and closes the stream once loading ends.
        /// </summary>
        public Workbook ReadExcel(string strFile)
        {
            // When opening or parsing fails, the exception is passed on to the caller.
            Workbook workbook = null;
            try
            {
                // Read a excel file in a stream 
                using (Stream stream = File.Open(strFile, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite))
                {
                    //  Read the excel Workbook from the Open XML Workbook 
                    workbook = Workbook.Load(stream);
                }
            }
            catch (Exception)
            {
                throw;
            }

            return workbook;
        }

        #endregion

        /// <summary>       
        ///This method is called when when the next button is clicked         
        /// </summary> 
        protected override void OnNext()
        {
        }

        #endregion DialogViewModel Overrides 
    }

   
}
