/*
 * Builds a workbook of two sheets, saves it under the Catalogs folder of the test's base directory
 * and checks the table that UnitCatalog.CommonCodeTable returns. The codes must come from the
 * sheet after the first one, the header row must be left out, and each value must join the name
 * and the symbol with a space.
 */
using System;
using System.IO;
using Aml.Editor.Views.Dialogs;
using Infragistics.Documents.Excel;
using Xunit;

namespace AMLEditor.Tests
{
    public class UnitCatalogTests
    {
        [Fact]
        public void CommonCodeTable_TakesTheCodesOfTheSheetsAfterTheFirst_WithoutTheirHeader()
        {
            var folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Catalogs");
            Directory.CreateDirectory(folder);
            var workbook = new Workbook(WorkbookFormat.Excel2007);
            workbook.Worksheets.Add("Introduction").Rows[0].Cells[0].Value = "Common Code";
            var sheet = workbook.Worksheets.Add("Annex II");
            var rows = new[]
            {
                new[] { "Status", "Common Code", "Name", "Symbol" },
                new[] { "", "MTR", "metre", "m" },
                new[] { "", "KGM", "kilogram", "kg" },
                new[] { "X", "MTR", "metre (old)", "m" },
            };
            for (var r = 0; r < rows.Length; r++)
            {
                for (var c = 0; c < rows[r].Length; c++)
                {
                    sheet.Rows[r].Cells[c].Value = rows[r][c];
                }
            }

            workbook.Save(Path.Combine(folder, "rec20_Rev7e_2010.xlsx"));

            var table = UnitCatalog.CommonCodeTable;

            // There are two entries because the header row adds none. The fourth row, which has a
            // Status mark and repeats MTR, does not replace the metre entry checked below.
            Assert.Equal(2, table.Count);
            Assert.Equal("metre m", table["MTR"]);
            Assert.Equal("kilogram kg", table["KGM"]);
            Assert.False(table.ContainsKey("Common Code"));
        }
    }
}
