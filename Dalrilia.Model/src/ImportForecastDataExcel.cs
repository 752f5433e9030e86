namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using Dalrilia.Common;

    /// <summary>
    /// Puts the rows that the spreadsheet imports read into forecasts. Written from its callers alone
    /// (they show only a table of text cells, a start period and a budget): in a cost or sales sheet
    /// the first column is a record's GL code (RecordCode01) or name and each further column the
    /// value of the next period from the start period on, into the record's first budget data in the
    /// open forecast's budget of the chosen kind, in its local currency. The forecast data sheets put
    /// the forecast's name before the code, and match the full GL code when asked. In an employee
    /// sheet the first column names the employee and each other column header names the employee's
    /// field that it sets. Rows that match nothing, or hold a value that is no number, are returned.
    /// </summary>
    public partial class ImportForecastDataExcel
    {
        public ImportForecastDataExcel(params object[] args)
        {
        }

        /// <summary>The forecasts the last forecast data import reached.</summary>
        public int ForecastCount { get; set; }

        /// <summary>The forecasts the last forecast data import named.</summary>
        public int TotalForecastCount { get; set; }

        public DataTable ImportCostDataFromExcel(DataSet data, int startPeriod, NodeType budgetType)
        {
            return ImportValues(data, Forecast.Current, startPeriod, budgetType);
        }

        public DataTable ImportSalesDataFromExcel(DataSet data, int startPeriod, NodeType budgetType)
        {
            return ImportValues(data, Forecast.Current, startPeriod, budgetType);
        }

        public DataTable ImportEmployeeDetailFromExcel(DataSet data)
        {
            return ImportEmployees(data.Tables[0], Forecast.Current);
        }

        /// <summary>Sets the fields of the forecast's employees that the rows name; returns the rows that match none.</summary>
        internal static DataTable ImportEmployees(DataTable table, Forecast forecast)
        {
            DataTable failed = table.Clone();
            List<Employee> employees = forecast == null ? new List<Employee>() : Below(forecast.Node).Select(n => n.ForecastEntity).OfType<Employee>().ToList();
            foreach (DataRow row in table.Rows)
            {
                Employee employee = employees.FirstOrDefault(e => string.Equals(Convert.ToString(e.Name), Convert.ToString(row[0]), StringComparison.OrdinalIgnoreCase));
                var fields = row.Table.Columns.Cast<DataColumn>().Skip(1).Select(c => typeof(Employee).GetProperty(c.ColumnName.Replace(" ", ""))).ToList();
                if (employee == null || fields.Any(f => f == null || !f.CanWrite))
                {
                    failed.ImportRow(row);
                    continue;
                }

                for (int i = 0; i < fields.Count; i++)
                {
                    decimal number;
                    string text = Convert.ToString(row[i + 1]);
                    fields[i].SetValue(employee, decimal.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out number) ? (object)number : text);
                }
            }

            return failed;
        }

        /// <summary>Imports each table (one file each) into the forecasts that its rows name.</summary>
        public void ImportForecastDataFromExcel(DataSet data, int startPeriod, NodeType budgetType, bool useFullGLCode)
        {
            List<string> names = data.Tables.Cast<DataTable>().SelectMany(t => t.Rows.Cast<DataRow>()).Select(r => Convert.ToString(r[0])).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            TotalForecastCount = names.Count;
            ForecastCount = 0;
            foreach (string name in names)
            {
                Node node = Node.ROOT.Children.FirstOrDefault(n => n.ForecastEntity is Forecast && string.Equals(n.Name, name, StringComparison.OrdinalIgnoreCase));
                if (node == null)
                {
                    continue;
                }

                Forecast forecast = (Forecast)node.ForecastEntity;
                DataSet rows = new DataSet();
                foreach (DataTable table in data.Tables)
                {
                    DataTable part = table.Clone();
                    part.Columns.RemoveAt(0);
                    foreach (DataRow row in table.Rows.Cast<DataRow>().Where(r => string.Equals(Convert.ToString(r[0]), name, StringComparison.OrdinalIgnoreCase)))
                    {
                        part.Rows.Add(row.ItemArray.Skip(1).ToArray());
                    }

                    rows.Tables.Add(part);
                }

                ImportValues(rows, forecast, startPeriod, budgetType, useFullGLCode);
                forecast.Save();
                ForecastCount++;
            }
        }

        private static DataTable ImportValues(DataSet data, Forecast forecast, int startPeriod, NodeType budgetType, bool useFullGLCode = false)
        {
            DataTable failed = data.Tables[0].Clone();
            Budget budget = forecast == null ? null : forecast.BudgetOfKind(budgetType);
            List<Record> records = forecast == null ? new List<Record>() : Below(forecast.Node).Select(n => n.ForecastEntity).OfType<Record>().ToList();
            foreach (DataTable table in data.Tables)
            {
                foreach (DataRow row in table.Rows)
                {
                    string code = Convert.ToString(row[0]).Trim();
                    Record record = records.FirstOrDefault(r => code.Length > 0 && (code == Convert.ToString(useFullGLCode ? r.FullGLCode : r.RecordCode01) || string.Equals(code, Convert.ToString(r.Name), StringComparison.OrdinalIgnoreCase)));
                    decimal[] values = new decimal[table.Columns.Count - 1];
                    bool numbers = true;
                    for (int i = 1; i < table.Columns.Count; i++)
                    {
                        string text = Convert.ToString(row[i]);
                        numbers &= text.Length == 0 || decimal.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out values[i - 1]);
                    }

                    if (budget == null || record == null || !numbers || record.DisplayedBudgetData.Count == 0)
                    {
                        failed.ImportRow(row);
                        continue;
                    }

                    ValueList list = record.DisplayedBudgetData[0][forecast.LocalCurrency, budget];
                    for (int i = 0; i < values.Length; i++)
                    {
                        list[startPeriod + i] = values[i];
                    }
                }
            }

            return failed;
        }

        private static IEnumerable<Node> Below(Node node)
        {
            return node == null ? Enumerable.Empty<Node>() : node.Children.SelectMany(c => new[] { c }.Concat(Below(c)));
        }
    }
}
