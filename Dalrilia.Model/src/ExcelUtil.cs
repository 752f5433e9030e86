namespace Dalrilia.Model
{
    using System.Data;
    using Infragistics.Documents.Excel;

    /// <summary>Writes forecast data views into a workbook, a sheet each, and saves it.</summary>
    public class ExcelUtil
    {
        /// <summary>
        /// Adds a "Profit and Loss" sheet from the first view and a "Cash Flow" sheet from the
        /// second (each with a header row of column names), then saves the workbook to the path.
        /// </summary>
        public void Export(Workbook workbook, string path, DataView profitAndLoss, DataView cashFlow)
        {
            WriteSheet(workbook, "Profit and Loss", profitAndLoss);
            WriteSheet(workbook, "Cash Flow", cashFlow);
            workbook.Save(path);
        }

        private static void WriteSheet(Workbook workbook, string name, DataView data)
        {
            if (data == null)
            {
                return;
            }

            Worksheet sheet = workbook.Worksheets.Add(name);
            for (int column = 0; column < data.Table.Columns.Count; column++)
            {
                sheet.Rows[0].Cells[column].Value = data.Table.Columns[column].ColumnName;
            }

            for (int row = 0; row < data.Count; row++)
            {
                for (int column = 0; column < data.Table.Columns.Count; column++)
                {
                    object value = data[row][column];
                    sheet.Rows[row + 1].Cells[column].Value = value == System.DBNull.Value ? null : value;
                }
            }
        }
    }
}
