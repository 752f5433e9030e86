/*
 * Binding converter that returns true only for a data row whose BudgetDataType is 60031 and whose
 * RecordNodeId resolves to a memo record with a selected PrintDecimalOption; anything else gives
 * false. Convert screens the row, and HasPrintDecimalOption resolves the node and caches each
 * answer per record node id.
 */
using Dalrilia.Common;
using Dalrilia.Model;
using Infragistics.Documents.Excel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Dalrilia.View
{
    public sealed class PrintDecimalFormatConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or non-row values yield false instead of throwing.
            if (!(value is DataRowView drv))
                return false;

            DataRow row = drv.Row;


            // Checking the columns first keeps the indexer from throwing on tables that lack
            // either one.
            if (!row.Table.Columns.Contains("BudgetDataType")
                || !row.Table.Columns.Contains("RecordNodeId"))
                return false;

            object bdt = row["BudgetDataType"];
            object recIdObj = row["RecordNodeId"];

            if (bdt is DBNull || recIdObj is DBNull)
                return false;

            int budgetType = (int)bdt;
            int recordNodeId = (int)recIdObj;

            if (budgetType != 60031)
                return false;

            return HasPrintDecimalOption(recordNodeId);
        }

        private readonly Dictionary<int, bool> _cache = new Dictionary<int, bool>();

        private bool HasPrintDecimalOption(int recordNodeId)
        {
            // Cached answers last as long as this converter instance, so later changes to the
            // option are not picked up.
            if (_cache.TryGetValue(recordNodeId, out bool cachedVal))
                return cachedVal;

            bool hasOption = false;

            // Any exception during the lookup leaves the answer false, and that false is cached
            // too.
            try
            {
                Node node = Node.GetNode(recordNodeId);
                if (node?.ForecastEntity is MemoRecord memo)
                {
                    PrintDecimalOption pdo = memo.GetChild<PrintDecimalOption>();
                    if (pdo != null)
                        hasOption = pdo.IsSelected;
                }
            }
            catch
            {
                // swallow safely – treat as false
            }

            _cache[recordNodeId] = hasOption;
            return hasOption;
        }


        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
