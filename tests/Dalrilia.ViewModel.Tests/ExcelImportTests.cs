using System.Data;
using System.IO;
using Dalrilia.ViewModel;
using Infragistics.Documents.Excel;
using Xunit;

namespace Dalrilia.ViewModel.Tests
{
    public class ExcelImportTests
    {
        [Fact]
        public void Probe()
        {
            Workbook book = new Workbook(WorkbookFormat.Excel2007);
            Worksheet sheet = book.Worksheets.Add("Costs");
            sheet.Rows[0].Cells[0].Value = "GL Code";
            sheet.Rows[0].Cells[1].Value = "Jan";
            sheet.Rows[1].Cells[0].Value = "4000";
            sheet.Rows[1].Cells[1].Value = 12.5;
            string path = Path.Combine(Path.GetTempPath(), "dalrilia-cost-import.xlsx");
            book.Save(path);
            CostImportViewModel vm = new CostImportViewModel();
            DataTable table = vm.ConvertWorkSheettoDatatable(vm.ReadExcel(path).Worksheets[0]);
            Assert.Equal("12.5", table.Rows[0][1]);
        }
    }
}
