// The results grid written to an Excel workbook (issue 26), written from MainView's call.
namespace DataExplorer
{
    using System.Linq;
    using Infragistics.Documents.Excel;
    using Infragistics.Windows.DataPresenter;

    public class ExcelExporter
    {
        public static ExcelExporter Default { get; } = new ExcelExporter();

        /// <summary>A header row with the grid's field labels, then one row for each of its data records.</summary>
        public void Save(MainViewDataContext dataContext, XamDataGrid grid, string sheetName, string fileName)
        {
            var workbook = new Workbook(WorkbookFormat.Excel2007);
            // Worksheet names are limited to 31 characters.
            var worksheet = workbook.Worksheets.Add(sheetName.Length > 31 ? sheetName.Substring(0, 31) : sheetName);
            var fields = grid.DefaultFieldLayout?.Fields.Cast<Field>().ToList() ?? new System.Collections.Generic.List<Field>();
            for (var column = 0; column < fields.Count; column++)
                worksheet.Rows[0].Cells[column].Value = fields[column].Label ?? fields[column].Name;
            var row = 1;
            foreach (var record in grid.Records.OfType<DataRecord>())
            {
                for (var column = 0; column < fields.Count; column++)
                    worksheet.Rows[row].Cells[column].Value = record.Cells[fields[column].Name].Value;
                row++;
            }
            workbook.Save(fileName);
        }
    }
}
