/*
 * Serialises a forecast to XML, reads one back, and moves record values over the clipboard as
 * tab-separated text. The XML side works in pairs: ToXml recursively turns the node tree into Node
 * elements and then adds the budgets, currency, consolidation members and forecast attributes.
 * Import rebuilds the budgets and currency first, because FromXml needs them to place each value,
 * then sets the forecast's own fields, hangs the new node under Node.ROOT and saves it. Copy is an
 * XML round trip done in memory. All clipboard work matches records by name and reads or writes
 * only each record's first displayed budget data.
 */
namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Linq;
    using Dalrilia.Common;

    /// <summary>
    /// Moves forecasts and values in and out. Written from its callers alone: the XML file holds
    /// the forecast's tree (a Node element with Name and NodeType for each node, the forecast's with its start
    /// date, years and frequencies, its currency, its budgets, a consolidation's way of matching and forecasts with their
    /// interests, and each record's codes and values by budget and period); the clipboard holds a line for each record, its name and
    /// then its values in the forecast's current budget by period, separated by tabs.
    /// </summary>
    public partial class Importer
    {
        /// <summary>
        /// The constructor ignores its arguments, and every other member is static, so instances
        /// hold no state.
        /// </summary>
        public Importer(params object[] args)
        {
        }

        /// <summary>The id of the forecast the last XML import or copy made (null until saved to a database).</summary>
        public static int? latestForecastNodeId { get; set; }

        public static bool CanImportFromClipboard()
        {
            // Any tab in the text counts as importable, so a single name with no values returns
            // false.
            return ClipboardCache.GetText().Contains("\t");
        }

        /// <summary>Copies the forecast under a new name, with or without its values.</summary>
        public static void Copy(int? forecastNodeId, string name, bool copyValues)
        {
            // The copy is rebuilt from XML into new nodes and saved. With copyValues false no
            // Value elements are written, so its records come back without displayed budget data.
            Import(ToXml(Node.GetNode(forecastNodeId), copyValues), name);
        }

        /// <summary>Puts the report's rows, for the frequency and period, on the clipboard.</summary>
        public static void Export(Report report, Frequency frequency, int? index)
        {
            DataView view = report[frequency, index, false];
            // The first line holds the column names, then one line per row. Invariant formatting
            // keeps the decimal point as '.' whatever the culture.
            IEnumerable<string> lines = new[] { string.Join("\t", view.Table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)) }
                .Concat(view.Cast<DataRowView>().Select(r => string.Join("\t", r.Row.ItemArray.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture)))));
            ClipboardCache.SetText(string.Join(Environment.NewLine, lines));
        }

        /// <summary>Puts the forecast's records on the clipboard: names only for a record list, else with their values.</summary>
        public static void ExportToClipboard(Forecast forecast, ImportDetailLevel detailLevel)
        {
            Budget budget = forecast.CurrentBudget;
            List<string> lines = new List<string>();
            foreach (Record record in Records(forecast.Node))
            {
                IEnumerable<string> cells = new[] { Convert.ToString(record.Name) };
                // At RecordList level, with no current budget, or for a record without budget
                // data, only the name is written.
                if (detailLevel != ImportDetailLevel.RecordList && budget != null && HasValues(record))
                {
                    IDictionary<int, decimal> values = record.DisplayedBudgetData[0][forecast.LocalCurrency, budget].Values;
                    // Periods run from 0 to the highest stored key, and gaps are filled with 0.
                    // Keys {0:5, 2:7} give "5", "0", "7". Negative keys are never written, and an
                    // empty list leaves the name alone.
                    cells = cells.Concat(Enumerable.Range(0, values.Count == 0 ? 0 : values.Keys.Max() + 1).Select(p => (values.ContainsKey(p) ? values[p] : 0m).ToString(CultureInfo.InvariantCulture)));
                }

                lines.Add(string.Join("\t", cells));
            }

            ClipboardCache.SetText(string.Join(Environment.NewLine, lines));
        }

        public static void ImportFromClipboard(Forecast forecast, ImportDetailLevel detailLevel)
        {
            // Reads the clipboard and hands it to the same parser used for integration text.
            ImportFromIntegrationClipboard(forecast, ClipboardCache.GetText());
        }

        /// <summary>Sets the values of the forecast's records that the lines name, from period 0 on.</summary>
        public static void ImportFromIntegrationClipboard(Forecast forecast, string data)
        {
            Budget budget = forecast.CurrentBudget;
            List<Record> records = Records(forecast.Node).ToList();
            // Splitting on both CR and LF with empty entries removed handles CRLF and drops blank
            // lines.
            foreach (string[] cells in data.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Split('\t')))
            {
                // Names match case-insensitively, and the first matching record wins when names
                // repeat.
                Record record = records.FirstOrDefault(r => string.Equals(Convert.ToString(r.Name), cells[0], StringComparison.OrdinalIgnoreCase));
                // Unmatched lines are skipped silently; nothing reports them back.
                if (record == null || budget == null || !HasValues(record))
                {
                    continue;
                }

                ValueList list = record.DisplayedBudgetData[0][forecast.LocalCurrency, budget];
                // Cell i goes to period i-1, and a cell that is not a number leaves that period as
                // it was. "Rent\t100\t\t120" sets period 0 to 100, keeps period 1 and sets period
                // 2 to 120.
                for (int i = 1; i < cells.Length; i++)
                {
                    decimal value;
                    if (decimal.TryParse(cells[i], NumberStyles.Any, CultureInfo.InvariantCulture, out value))
                    {
                        list[i - 1] = value;
                    }
                }
            }
        }

        public static void ExportToXml(int? forecastNodeId, string path)
        {
            // Exports always include values.
            ToXml(Node.GetNode(forecastNodeId), true).Save(path);
        }

        /// <summary>Adds the forecast in the file to the tree under the name, and saves it.</summary>
        public static void ImportFromXml(string path, string name)
        {
            Import(XDocument.Load(path), name);
        }

        private static XDocument ToXml(Node forecastNode, bool withValues)
        {
            // The node's entity must be a Forecast, or the cast throws.
            Forecast forecast = (Forecast)forecastNode.ForecastEntity;
            List<Budget> budgets = forecast.Budgets ?? new List<Budget>();
            XElement root = ToXml(forecastNode, forecast, budgets, withValues);
            // Each AddFirst prepends, so the final order is consolidation members, currency,
            // budgets, then the child Node elements. AddFirst(null) adds nothing. Value elements
            // refer to a budget by its index in this list, so the order of the Budget elements is
            // what ties the values to their budgets.
            root.AddFirst(budgets.Select(b => new XElement("Budget", new XAttribute("Name", b.Name ?? string.Empty), new XAttribute("NodeType", b.NodeType), new XAttribute("BudgetType", b.BudgetType))));
            Currency currency = forecast.LocalCurrency;
            root.AddFirst(new XElement("Currency", Attributes(new[] { "Name", "Tla", "Symbol" }, currency.Name, currency.Tla, currency.Symbol)));
            root.AddFirst(forecast is Consolidation ? ((Consolidation)forecast).MembersToXml() : null);
            // Frequencies are stored as their Id (periods a year), and a null frequency writes no
            // attribute.
            root.Add(new XAttribute("ForecastStartDate", forecast.ForecastStartDate), new XAttribute("NumberOfYears", forecast.NumberOfYears),
                forecast.PeriodFrequency == null ? null : new XAttribute("PeriodFrequency", forecast.PeriodFrequency.Id), forecast.CycleFrequency == null ? null : new XAttribute("CycleFrequency", forecast.CycleFrequency.Id));
            return new XDocument(root);
        }

        private static XElement ToXml(Node node, Forecast forecast, List<Budget> budgets, bool withValues)
        {
            // The NodeType is written as its enum name, which Import parses back with Enum.Parse.
            XElement element = new XElement("Node", new XAttribute("Name", node.Name ?? string.Empty), new XAttribute("NodeType", node.NodeType));
            Record record = node.ForecastEntity as Record;
            if (record != null)
            {
                // Attributes drops null codes, and reading an absent attribute yields null, so a
                // null code stays null through a round trip.
                element.Add(Attributes(Codes, record.RecordCode01, record.RecordCode02, record.RecordCode03, record.FullGLCode));
            }

            if (withValues && record != null && HasValues(record))
            {
                for (int b = 0; b < budgets.Count; b++)
                {
                    // Only the local-currency values are written, one Value element per stored
                    // period and budget index.
                    foreach (KeyValuePair<int, decimal> value in record.DisplayedBudgetData[0][forecast.LocalCurrency, budgets[b]].Values)
                    {
                        element.Add(new XElement("Value", new XAttribute("Budget", b), new XAttribute("Period", value.Key), value.Value));
                    }
                }
            }

            // Children are serialised recursively in their existing order.
            element.Add(node.Children.Select(c => ToXml(c, forecast, budgets, withValues)));
            return element;
        }

        private static void Import(XDocument document, string name)
        {
            // Enum.Parse throws on a type name it does not know, which stops the import before
            // anything is added.
            List<Budget> budgets = document.Root.Elements("Budget").Select(b => new Budget
            {
                Name = (string)b.Attribute("Name"),
                NodeType = (NodeType)Enum.Parse(typeof(NodeType), (string)b.Attribute("NodeType")),
                BudgetType = (BudgetType)Enum.Parse(typeof(BudgetType), (string)b.Attribute("BudgetType")),
            }).ToList();
            XElement currency = document.Root.Element("Currency");
            // FromXml starts with no forecast, and the root's entity becomes the forecast. A file
            // without a Currency element gets a new, empty Currency.
            Node forecastNode = FromXml(document.Root, null, budgets, currency == null ? new Currency()
                : new Currency { Name = (string)currency.Attribute("Name"), Tla = (string)currency.Attribute("Tla"), Symbol = (string)currency.Attribute("Symbol") });
            // The given name replaces the one in the file.
            forecastNode.Name = forecastNode.ForecastEntity.Name = name;
            Forecast forecast = (Forecast)forecastNode.ForecastEntity;
            forecast.Budgets = budgets;
            // These non-nullable casts throw when the attribute is missing. The frequency casts
            // are nullable instead: a missing one maps to 0, which ToObject finds no frequency
            // for, so the frequency stays null.
            forecast.ForecastStartDate = (DateTime)document.Root.Attribute("ForecastStartDate");
            forecast.NumberOfYears = (int)document.Root.Attribute("NumberOfYears");
            forecast.PeriodFrequency = Frequency.ToObject((int?)document.Root.Attribute("PeriodFrequency") ?? 0);
            forecast.CycleFrequency = Frequency.ToObject((int?)document.Root.Attribute("CycleFrequency") ?? 0);
            if (forecast is Consolidation && document.Root.Element("Consolidation") != null)
            {
                ((Consolidation)forecast).ReadMembers(document.Root.Element("Consolidation"));
            }

            // The node joins the tree before Save, and the id is read only afterwards so that it
            // carries whatever saving assigned.
            Node.ROOT.AddChild(forecastNode);
            forecast.Save();
            latestForecastNodeId = forecastNode.NodeId;
        }

        private static Node FromXml(XElement element, Forecast forecast, List<Budget> budgets, Currency currency)
        {
            NodeType type = (NodeType)Enum.Parse(typeof(NodeType), (string)element.Attribute("NodeType"));
            // EntityFactory picks the entity class from the node type.
            ForecastEntity entity = EntityFactory.NewEntity(type);
            Node node = new Node { Name = (string)element.Attribute("Name"), NodeType = type, ForecastEntity = entity };
            entity.Node = node;
            entity.Name = node.Name;
            // The first Forecast entity met, the root's, is passed down and becomes every
            // descendant's forecast.
            forecast = forecast ?? entity as Forecast;
            if (entity is Forecast)
            {
                // Only the forecast entity itself receives the currency.
                forecast.LocalCurrency = currency;
            }

            entity.Forecast = forecast;
            Record record = entity as Record;
            if (record != null)
            {
                record.RecordCode01 = (string)element.Attribute(Codes[0]);
                record.RecordCode02 = (string)element.Attribute(Codes[1]);
                record.RecordCode03 = (string)element.Attribute(Codes[2]);
                record.FullGLCode = (string)element.Attribute(Codes[3]);
            }

            if (record != null && element.Elements("Value").Any())
            {
                // A single new BudgetData replaces the record's list only when the file has
                // values; otherwise the record keeps what its constructor gave it.
                record.DisplayedBudgetData = new List<BudgetData> { new BudgetData { Record = record, Forecast = forecast } };
                foreach (XElement value in element.Elements("Value"))
                {
                    // The Budget attribute is an index into the budgets rebuilt above, and an
                    // index outside that list throws.
                    record.DisplayedBudgetData[0][currency, budgets[(int)value.Attribute("Budget")]][(int)value.Attribute("Period")] = (decimal)value;
                }
            }

            foreach (XElement child in element.Elements("Node"))
            {
                node.AddChild(FromXml(child, forecast, budgets, currency));
            }

            return node;
        }

        /// <summary>The record's codes, as the XML keeps them.</summary>
        private static readonly string[] Codes = { "RecordCode01", "RecordCode02", "RecordCode03", "FullGLCode" };

        /// <summary>An attribute for each name whose value is set.</summary>
        private static IEnumerable<XAttribute> Attributes(string[] names, params string[] values)
        {
            // Names and values pair by position, so values needs an entry for every name. ToList
            // evaluates the selection once.
            return names.Select((n, i) => values[i] == null ? null : new XAttribute(n, values[i])).Where(a => a != null).ToList();
        }

        private static bool HasValues(Record record)
        {
            return record.DisplayedBudgetData.Count > 0;
        }

        private static IEnumerable<Record> Records(Node node)
        {
            // Walks the tree depth-first, so each record comes before its descendants. Nodes that
            // are not records, such as folders, are not listed but are still searched, and the
            // starting node itself is never included.
            return node.Children.SelectMany(c => (c.ForecastEntity is Record ? new[] { (Record)c.ForecastEntity } : new Record[0]).Concat(Records(c)));
        }
    }
}
