/*
 * Exports two data views into a new Excel 2007 workbook file in the temporary folder, then reads
 * the file back with NPOI to check sheet names, the header row and cell values.
 */
using System.Data;
using System.IO;
using Dalrilia.Model;
using Infragistics.Documents.Excel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace Dalrilia.Model.Excel.Tests
{
    public class ExcelExportTests
    {
        [Fact]
        public void Export_WritesEachViewToItsSheetUnderAHeaderRow()
        {
            DataTable pnl = new DataTable();
            pnl.Columns.Add("Record", typeof(string));
            pnl.Columns.Add("Jan", typeof(decimal));
            pnl.Rows.Add("Sales", 1500m);
            // A null value still leaves its row in place, so "Rent" is expected in the second data
            // row.
            pnl.Rows.Add("Rent", System.DBNull.Value);
            DataTable cash = new DataTable();
            cash.Columns.Add("Line", typeof(string));
            cash.Rows.Add("Receipts");
            string path = Path.Combine(Path.GetTempPath(), "dalrilia-export-test.xlsx");

            // The views go, in argument order, to the "Profit and Loss" and "Cash Flow" sheets,
            // each with column names in row 0 and data from row 1.
            new ExcelUtil().Export(new Workbook(WorkbookFormat.Excel2007), path, pnl.DefaultView, cash.DefaultView);

            using (FileStream file = File.OpenRead(path))
            {
                IWorkbook saved = new XSSFWorkbook(file);
                ISheet sheet = saved.GetSheet("Profit and Loss");
                Assert.Equal("Record", sheet.GetRow(0).GetCell(0).StringCellValue);
                Assert.Equal("Jan", sheet.GetRow(0).GetCell(1).StringCellValue);
                Assert.Equal("Sales", sheet.GetRow(1).GetCell(0).StringCellValue);
                // The decimal 1500 comes back as a numeric cell, read as a double.
                Assert.Equal(1500d, sheet.GetRow(1).GetCell(1).NumericCellValue);
                Assert.Equal("Rent", sheet.GetRow(2).GetCell(0).StringCellValue);
                Assert.Equal("Receipts", saved.GetSheet("Cash Flow").GetRow(1).GetCell(0).StringCellValue);
            }
        }
    }
}
