namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using Dalrilia.Common;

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

        /// <summary>
        /// Written from its callers alone (the product's employee memo is not known): each of the
        /// forecast's memo records named after employees (found as the import finds them) holds, in
        /// the forecast's current budget and local currency, their number of employees in each period
        /// from their first to their last, and nothing in the others; what totals the memo follows.
        /// </summary>
        public static void UpdateEmployeeMemo(Forecast forecast)
        {
            Budget budget = forecast.CurrentBudget;
            List<ForecastEntity> entities = forecast.EntitiesBelow().ToList();
            foreach (MemoRecord memo in entities.OfType<MemoRecord>().Where(m => m.Memo != null))
            {
                List<Employee> employees = entities.OfType<Employee>().Where(e => string.Equals(e.Name, memo.Name, StringComparison.OrdinalIgnoreCase)).ToList();
                if (employees.Count == 0)
                {
                    continue;
                }

                ValueList list = memo.Memo[forecast.LocalCurrency, budget];
                list.Values.Clear();
                foreach (Employee employee in employees)
                {
                    for (int period = employee.FromPeriodIndex; period <= employee.ToPeriodIndex; period++)
                    {
                        list[period] += employee.NumberOfEmployees;
                    }
                }

                memo.CalculateInclDependants();
            }
        }

        private static string[] Lines()
        {
            return ClipboardCache.GetText().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
