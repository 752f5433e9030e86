using Dalrilia.Common;
using Dalrilia.DataAccessLayer;
using Dalrilia.Model;
using Infragistics.Documents.Excel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Dynamic;
using System.IO;
using System.Linq;

namespace Dalrilia.ViewModel
{
    /// <summary>
    /// Dialog that imports sales and direct costs from the first sheet of an Excel workbook and
    /// writes rejected rows beside it as CSV.
    /// </summary>
    public class SalesCostImportViewModel : DialogViewModel
    {
        #region Properties
        #region RelayCommands
        public RelayCommand ExcelSelectCommand { get; private set; }
        #endregion
        #region Strings
        string _selected;
		#endregion
		#region Integers
		int _startPeriod;
		#endregion
		#endregion
		#region model
		private ImportForecastDataExcel _importModel = new ImportForecastDataExcel();
		private string _selectedBudget = "Budget";
		#endregion
		public SalesCostImportViewModel() : base(null)
        {

			ExcelSelectCommand = new RelayCommand((param) => { SelectExcel(); });
        }
		#region ExcelFile
		/// <summary>
		/// method to Save the Selected Excel File
		/// </summary>	
		private void SelectExcel()
		{
			// Stays null if the user cancels, and then OK imports nothing.
			SelectedFilePath = FileHandler.GetLoadPath("Import Forecast from file", FileFilter.EXCEL);
		}
		#endregion

		#region Properties

		#region Strings
		/// <summary>
		/// Selected excel file path string
		/// </summary>
		public string SelectedFilePath
		{
			get { return _selected; }
			set
			{
				_selected = value;
				OnPropertyChanged(() => SelectedFilePath);
			}
		}
		#endregion

		#region Integers
		/// <summary>
		/// Starting period of selected forecast 
		/// </summary>
		public int StartPeriod
		{
			get { return _startPeriod; }
			set
			{
				_startPeriod = value;
				OnPropertyChanged(() => StartPeriod);
			}
		}
		#endregion

		#region model
		/// <summary>
		/// Get list of sales and direct cost from .xls file
		/// </summary>
		public ImportForecastDataExcel ImportModel
		{
			get { return _importModel; }
		}
		#endregion

		#region Enumerable
		public IEnumerable<string> BudgetList
		{
			get
			{
				yield return "Actuals";
				yield return "Budget";
			}
		}
		#endregion
		public string SelectedBudget
		{
			get { return _selectedBudget; }
			set
			{
				if (_selectedBudget == value)
					return;
				_selectedBudget = value;
				OnPropertyChanged(() => SelectedBudget);
			}
		}

		#endregion
		#region Methods
		/// <summary>
		/// This method is used to convert the read Excel sheet to DataTable
		/// </summary>
		/// <param name="worksheet">sheet to be read</param>
		/// <returns></returns>
		public DataTable ConvertWorkSheettoDatatable(Worksheet worksheet)
		{
            DataTable datatable = new DataTable();
            //Get the first worksheet row

            WorksheetRow firstrow = worksheet.Rows[0];
            int cellCount = 0;

			//Parse the worksheet rows and get the columns to generate datatable
			foreach (WorksheetCell cell in firstrow.Cells)
			{
				string str = "";
				// Header text becomes the column name, so two equal or blank header cells make
				// Columns.Add throw.
				datatable.Columns.Add(cell.GetText(), str.GetType());
				cellCount += 1;
			}
			//Parse the worksheet rows, skipping rows with more cells than the header
			for (int i = 1; i < worksheet.Rows.Count(); i++)
			{

				List<object> newrow = new List<object>();
				// Rows with more cells than the header are dropped silently and never
				// reach the failed-records file.
				if (worksheet.Rows[i].Cells.Count() <= cellCount)
				{
					//Parse the worksheet row cells and create new datarow to add it to the datatable
					for (int j = 0; j < cellCount; j++)
					{
						newrow.Add(worksheet.Rows[i].Cells[j].Value);
					}
					//Finally add new row to the appropriate datatable
					datatable.Rows.Add(newrow.ToArray());
				}
			}
			return datatable;
		}
		/// <summary>
		/// To Read Excel
		/// </summary>
		/// <param name="strFile"></param>
		/// <returns></returns>
		public Workbook ReadExcel(string strFile)
		{
			Workbook workbook = null;
			try
			{
				// A file that cannot be opened or loaded throws to the caller.
				using (Stream fileStreamIn = System.IO.File.Open(strFile, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite))
				{
					workbook = Workbook.Load(fileStreamIn);
				}
			}
			catch (Exception)
			{
				throw;
			}
			return workbook;
		}
		#endregion
		#region Methods


		public override string EnglishName
        {
            get { return "Sales Import"; }
        }
        #endregion

        #region Methods

        protected override void OnClosingCancel()
        {
           
        }

        protected override void OnClosingOk()
        {
			DataTable dtnotimported = new DataTable();

			DataSet AllExcelData = new DataSet();

			if (this.SelectedFilePath != null)
			{
				MainWindowViewModel.DoWorkWithModal((progress) =>
				{
					progress.Report("Importing Data... \r\nPlease Wait.");

					Workbook workbook = ReadExcel(SelectedFilePath);

					// Only the first worksheet is imported; a load failure is thrown from
					// ReadExcel.
					DataTable worksheetTable = ConvertWorkSheettoDatatable(workbook.Worksheets[0]);
					AllExcelData.Tables.Add(worksheetTable);
					// Actual is the default when SelectedBudget matches neither list entry.
					NodeType nodetype = NodeType.Actual;
					switch (SelectedBudget)
					{
						case "Actuals":
							nodetype = NodeType.Actual;
							break;
						case "Budget":
							nodetype = NodeType.Budget;
							break;
					}
					//Pass the dialog StartPeriod to the import logic
					dtnotimported = ImportModel.ImportSalesDataFromExcel(AllExcelData, StartPeriod, nodetype);

					if (dtnotimported.Rows.Count > 0)
					{
						// Only written when some rows were rejected, so a clean import leaves any
						// earlier CSV in place.
						WriteExcelFile(dtnotimported, SelectedFilePath);
					}

				}, "Importing Data");
			}
		}

		protected override void OnNext()
        {
        }
		/// <summary>
		/// Write to Excel File
		/// </summary>
		/// <param name="dataTable"> datatable should be exported</param>
		/// <param name="SelectedFilePath">selected file path</param>
		public void WriteExcelFile(DataTable dataTable,string SelectedFilePath)
		{
			try
			{
				string strDirectoryPath = Path.GetDirectoryName(SelectedFilePath);

				// The name is cut at the first dot, e.g. "sales.q1.xlsx" gives
				// "sales_FailedRecords.csv".
				string[] strFileName = Path.GetFileName(SelectedFilePath).Split('.');

                List<string> lines = new List<string>();
                // primero, la fila de cabecera
                string[] headers = dataTable.Columns.Cast<DataColumn>().Select(column => column.ColumnName).ToArray();
                string headerLine = String.Join(",", headers.Select(name => "\"" + name + "\""));
				lines.Add(headerLine); //add it to the list of rows
                var rows = dataTable.AsEnumerable()
                     .Select(row => String.Join(",", row.ItemArray.Select(val => string.Format("\"{0}\"", val))));//add the rows to the lines list

                lines.AddRange(rows);

                //Write separate CSV with name of Excel_File path
                string strfileCSV = Path.Combine(strDirectoryPath, strFileName[0] + "_FailedRecords" + ".csv");

                if (File.Exists(strfileCSV))
                {
                    // An older failed-records file is removed so the new one replaces it.
                    File.Delete(strfileCSV);
                }
                // write all rows to the csv
                System.IO.File.WriteAllLines(strfileCSV, lines);

            }
			catch (Exception e)
			{
                // Rethrowing this way resets the stack trace of the original exception.
                throw e;
           }

		}
		#endregion

	}
}
