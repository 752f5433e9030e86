namespace Dalrilia.Model
{
    using System;
    using System.Data;
    using System.Linq;

    /// <summary>
    /// Employee details pasted from the clipboard: a header line naming the employee's fields after
    /// the name column, then a line for each employee, separated by tabs (as the Excel import reads them).
    /// </summary>
    public partial class EmployeeDetailImporter
    {
        public EmployeeDetailImporter(params object[] args)
        {
        }

        public static bool CanImportFromClipboard()
        {
            string[] lines = Lines();
            return lines.Length > 1 && lines[0].Contains("\t");
        }

        public static DataTable ImportFromClipboard(Forecast forecast)
        {
            string[] lines = Lines();
            DataTable table = new DataTable();
            foreach (string header in lines.Length == 0 ? new string[0] : lines[0].Split('\t'))
            {
                table.Columns.Add(header, typeof(string));
            }

            foreach (string[] cells in lines.Skip(1).Select(l => l.Split('\t')).Where(c => c.Length == table.Columns.Count))
            {
                table.Rows.Add(cells);
            }

            return ImportForecastDataExcel.ImportEmployees(table, forecast);
        }

        public static dynamic UpdateEmployeeMemo(params object[] args)
        {
            throw new NotImplementedException();
        }

        private static string[] Lines()
        {
            return ClipboardCache.GetText().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
