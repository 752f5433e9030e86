/*
 * Tests for the Excel import view models. They cover turning a worksheet into a DataTable of the
 * rows below the header, and a full cost import that writes a record's values from a start period.
 * That import also saves the rows that failed to a CSV beside the workbook. Sheets for the
 * conversion tests are built in memory by Sheet. The cost import saves a workbook to a folder
 * under the temp path, opens the forecast, imports, writes the failures and closes the forecast.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Dalrilia.Common;
using Dalrilia.Model;
using Dalrilia.ViewModel;
using Infragistics.Documents.Excel;
using Xunit;
using Record = Dalrilia.Model.Record;

namespace Dalrilia.ViewModel.Tests
{
    /// <summary>The cost import dialog's job: read the sheet, import into the open forecast, write the failed rows.</summary>
    public class ExcelImportTests
    {
        [Fact]
        public void EmployeeAndCostImports_ReadEveryRowInUseBelowTheHeader_AnEmptyCellAsNoValue()
        {
            // Bob's hours are left empty, row 3 is blank and Cy's row follows it.
            object[][] rows = { new object[] { "Name", "HoursPerWeek" }, new object[] { "Ann", 38 }, new object[] { "Bob" }, new object[0], new object[] { "Cy", 20 } };

            // The same rows go through both view models. The header is not a data row, the blank
            // row is dropped, and Bob's missing cell joins as an empty value, giving "Bob|".
            foreach (DataTable table in new[] { new EmployeeDetailImportViewModel().ConvertWorkSheettoDatatable(Sheet(rows)), new CostImportViewModel().ConvertWorkSheettoDatatable(Sheet(rows)) })
                Assert.Equal(new[] { "Ann|38", "Bob|", "Cy|20" }, table.Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1]));
        }

        [Fact]
        public void SalesCostAndForecastDataImports_KeepARowWithABlankPeriod()
        {
            // A header and one row whose January cell was left blank (a fresh sheet each time: reading a cell makes it).
            object[][] rows = { new object[] { "Code", "Jan", "Feb" }, new object[] { "4000", null, 7 } };
            // The blank January cell comes back as DBNull and the number comes back as a string,
            // so 7 reads as "7".
            object[] expected = { "4000", System.DBNull.Value, "7" };
            Assert.Equal(expected, new SalesCostImportViewModel().ConvertWorkSheettoDatatable(Sheet(rows)).Rows[0].ItemArray);
            // ImportForecastDataViewModel's conversion takes an extra argument, passed as 0 here;
            // the expected row is the same.
            Assert.Equal(expected, new ImportForecastDataViewModel().ConvertWorkSheettoDatatable(Sheet(rows), 0).Rows[0].ItemArray);
        }

        /// <summary>A new sheet holding the given rows' values; a null leaves its cell blank.</summary>
        private static Worksheet Sheet(object[][] rows)
        {
            // Only non-null values are written. Touching a cell creates it, so a null must leave
            // the cell absent for it to read as blank.
            Worksheet sheet = new Workbook(WorkbookFormat.Excel2007).Worksheets.Add("Sheet1");
            for (int r = 0; r < rows.Length; r++)
                for (int c = 0; c < rows[r].Length; c++)
                    if (rows[r][c] != null)
                        sheet.Rows[r].Cells[c].Value = rows[r][c];
            return sheet;
        }

        [Fact]
        public void CostImport_PutsEachRowsValuesFromTheStartPeriodAndWritesTheRowsThatFailed()
        {
            Currency pound = new Currency();
            Record rent = new Record { RecordCode01 = "4000", Name = "Rent", DisplayedBudgetData = new List<BudgetData> { new BudgetData() } };
            Node forecastNode = new Node { Name = "Shop" };
            Node recordNode = new Node { Name = "Rent", ForecastEntity = rent };
            forecastNode.AddChild(recordNode);
            StandardForecast forecast = new StandardForecast { Node = forecastNode, LocalCurrency = pound };
            forecastNode.ForecastEntity = forecast;

            string folder = Path.Combine(Path.GetTempPath(), "dalrilia-cost-import");
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, "costs.xlsx");
            Workbook book = new Workbook(WorkbookFormat.Excel2007);
            Worksheet sheet = book.Worksheets.Add("Costs");
            // The row starting 4000 matches Rent's RecordCode01, 9999 matches no record, and the
            // row starting "Rent" gives the record's name with a non-number in its first value
            // cell. The last two rows are expected in the failed CSV.
            object[][] rows = { new object[] { "Code", "Jan", "Feb" }, new object[] { "4000", 12.5, 7 }, new object[] { "9999", 1, 1 }, new object[] { "Rent", "n/a", 2 } };
            for (int r = 0; r < rows.Length; r++)
                for (int c = 0; c < 3; c++)
                    sheet.Rows[r].Cells[c].Value = rows[r][c];
            book.Save(path);

            Forecast.Open(forecastNode);
            // StartPeriod 3 puts the first value column at index 3 of the record's value list;
            // index 2 is left untouched.
            CostImportViewModel dialog = new CostImportViewModel { SelectedFilePath = path, StartPeriod = 3 };
            DataSet data = new DataSet();
            data.Tables.Add(dialog.ConvertWorkSheettoDatatable(dialog.ReadExcel(path).Worksheets[0]));
            // "Budget" in the dialog asks for NodeType.ForecastBaseline: the forecast's plan.
            DataTable failed = dialog.ImportModel.ImportCostDataFromExcel(data, dialog.StartPeriod, NodeType.ForecastBaseline);
            // The failed rows are written to a CSV beside the workbook, named with the suffix
            // _FailedRecords. Every field is quoted, and the header comes first.
            dialog.WriteExcelFile(failed, path);

            // Budgets[0] is the budget these values are read from after the ForecastBaseline
            // import.
            ValueList values = rent.DisplayedBudgetData[0][pound, forecast.Budgets[0]];
            // Index 2, before the start period, stays 0. Jan's 12.5 lands at index 3 and Feb's 7
            // at index 4.
            Assert.Equal(new[] { 0m, 12.5m, 7m }, new[] { values[2], values[3], values[4] });
            Assert.Equal(new[] { "\"Code\",\"Jan\",\"Feb\"", "\"9999\",\"1\",\"1\"", "\"Rent\",\"n/a\",\"2\"" }, File.ReadAllLines(Path.Combine(folder, "costs_FailedRecords.csv")));
            ((Forecast)forecastNode.ForecastEntity).Close();
        }
    }
}
