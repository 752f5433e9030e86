namespace Dalrilia.Model
{
    using System.Collections.Generic;
    using System.Linq;
    using Dalrilia.Common;
    using Dalrilia.DataAccessLayer;

    /// <summary>
    /// Opening, saving and closing a forecast. Written from its callers alone: opening loads the
    /// forecast's tree, gives its entities the forecast and reads back its records' values (a consolidation is built again from its forecasts, whose values it reads), saving writes its nodes, its records' codes (a consolidation's forecasts), the nodes of
    /// the budget data they are entered in and their values through DalriliaDb.
    /// </summary>
    public partial class Forecast
    {
        private static readonly List<Forecast> opened = new List<Forecast>();

        /// <summary>The forecast opened last and not closed since, or null.</summary>
        internal static Forecast Current
        {
            get { return opened.LastOrDefault(); }
        }

        public static Forecast Open(Node node)
        {
            Node.LoadTree(node, false);
            Forecast forecast = (Forecast)node.ForecastEntity;
            if (DalriliaDb.IsValid)
            {
                object[] row = DalriliaDb.GetEntityProperty(node.NodeId, "Forecast", new[] { "ForecastStartDate", "CurrentActualsIndex", "NumberOfYears", "PeriodFrequency", "CycleFrequency" });
                forecast.ForecastStartDate = row[0] is System.DateTime ? (System.DateTime)row[0] : forecast.ForecastStartDate;
                forecast.CurrentActualsIndex = row[1] is int ? (int)row[1] : forecast.CurrentActualsIndex;
                forecast.NumberOfYears = row[2] is int ? (int)row[2] : forecast.NumberOfYears;
                forecast.PeriodFrequency = row[3] is int ? Frequency.ToObject((int)row[3]) : forecast.PeriodFrequency;
                forecast.CycleFrequency = row[4] is int ? Frequency.ToObject((int)row[4]) : forecast.CycleFrequency;
                forecast.NumberBudgets();
                if (!opened.Contains(forecast))
                {
                    forecast.ReadValues();
                }
            }

            forecast.ExceptionsOnLoading = new List<System.Exception>();
            Consolidation consolidation = forecast as Consolidation;
            if (consolidation != null)
            {
                // Its forecasts' values, unless they are open (opening reads a forecast's own).
                foreach (Forecast member in consolidation.ReferencedForecasts.Select(n => (Forecast)n.ForecastEntity).Where(f => DalriliaDb.IsValid && f.NodeId.HasValue && !opened.Contains(f)))
                {
                    member.NumberBudgets();
                    member.ReadValues();
                }

                consolidation.RefreshConsolidationValues();
            }

            opened.Remove(forecast);
            opened.Add(forecast);
            return forecast;
        }

        /// <summary>Saves the forecast (nothing asks before closing, as edits are kept as they are made) and closes it.</summary>
        public void Close()
        {
            Save();
            opened.Remove(this);
        }

        /// <summary>Writes the forecast's nodes, and the values of its records, to the database.</summary>
        public void Save()
        {
            if (!DalriliaDb.IsValid || Node == null)
            {
                return;
            }

            SaveTree(Node);
        }

        /// <summary>Gives the forecast's budgets the ids the database keeps for its budgets of their kinds (by which the views find the forecast).</summary>
        private void NumberBudgets()
        {
            foreach (Budget budget in Budgets)
            {
                budget.NodeId = DalriliaDb.GetBudgetId(NodeId.Value, budget.NodeType);
            }
        }

        /// <summary>
        /// Gives the entities below the forecast, and the budget data their records are entered in, the forecast (the tree's loading makes
        /// them without one, and without their parent entity, which they get too), and reads back into each record the values saving wrote, by budget and currency (none: the forecast's own).
        /// </summary>
        private void ReadValues()
        {
            foreach (ForecastEntity entity in EntitiesBelow())
            {
                entity.Forecast = this;
                entity.ParentEntity = entity.Node.Parent.ForecastEntity;
                foreach (BudgetData data in entity is Record ? ((Record)entity).DisplayedBudgetData : new List<BudgetData>())
                {
                    data.Forecast = this;
                }
            }

            foreach (System.Data.DataRow row in DalriliaDb.GetValues(NodeId.Value).Rows)
            {
                Budget budget = Budgets.FirstOrDefault(b => b.NodeId == (int)row["BudgetID"]);
                Currency currency = row["CurrencyID"] is int ? Record.EntityOf<Currency>((int)row["CurrencyID"]) : LocalCurrency;
                ((Record)Node.GetNode((int)row["NodeID"]).ForecastEntity).DisplayedBudgetData[0][currency, budget][(int)row["PeriodIndex"]] = (decimal)row["Value"];
            }
        }

        /// <summary>Writes the node and those below it (a forecast with its row), giving new ones their ids.</summary>
        internal static void SaveTree(Node node)
        {
            bool isNew = !node.NodeId.HasValue;
            node.NodeId = DalriliaDb.SaveNode(node.NodeId, node.Parent == null ? null : node.Parent.NodeId, node.NodeType, node.Name, node.OrderIndex);
            if (isNew)
            {
                Node.Register(node);
            }

            Forecast forecast = node.ForecastEntity as Forecast;
            if (forecast != null)
            {
                DalriliaDb.SaveForecast(node.NodeId.Value, forecast.ForecastStartDate == System.DateTime.MinValue ? (System.DateTime?)null : forecast.ForecastStartDate, forecast.CurrentActualsIndex,
                    forecast.NumberOfYears, forecast.PeriodFrequency == null ? (int?)null : forecast.PeriodFrequency.Id, forecast.CycleFrequency == null ? (int?)null : forecast.CycleFrequency.Id);
                forecast.NumberBudgets();
                if (forecast is Consolidation)
                {
                    ((Consolidation)forecast).SaveMembers();
                }
            }

            Record record = node.ForecastEntity as Record;
            if (record != null)
            {
                DalriliaDb.SaveRecord(node.NodeId.Value, record.CurrencyNodeId, record.BankNodeId, record.SalesTaxRateNodeId, record.RecordCode01, record.RecordCode02, record.RecordCode03, record.FullGLCode);
                Node data = record.BudgetDataNode;
                data.Name = node.Name;
                data.NodeId = DalriliaDb.SaveNode(data.NodeId, node.NodeId, NodeType.BudgetData, node.Name, 0);
                Node.Register(data);
            }

            if (record != null)
            {
                foreach (BudgetData data in record.DisplayedBudgetData)
                {
                    foreach (KeyValuePair<System.Tuple<object, object>, ValueList> list in data.Lists)
                    {
                        Budget budget = (Budget)list.Key.Item2;
                        Currency currency = (Currency)list.Key.Item1;
                        if (budget != null && budget.NodeId.HasValue)
                        {
                            DalriliaDb.SaveValues(node.NodeId.Value, budget.NodeId.Value, currency == null ? null : currency.NodeId, list.Value.Values);
                        }
                    }
                }
            }

            foreach (Node child in node.Children)
            {
                SaveTree(child);
            }
        }
    }
}
