namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Dalrilia.Common;
    using Dalrilia.DataAccessLayer;

    /// <summary>
    /// Work on a whole forecast. Written from its callers alone (the product's calculation rules are
    /// not here): a record with records below it totals them, period by period; what-if, actual and
    /// opening values are those of the budget of that kind (BudgetType.What, the actuals) and
    /// period -1.
    /// </summary>
    public partial class Forecast
    {
        /// <summary>The node in the other forecast at the same path of names, or null.</summary>
        public Node GetMappedNode(Node node, Node otherForecast)
        {
            return GetMappedNode(node, otherForecast, false);
        }

        /// <summary>The node in the other forecast at the same path of names; where there is none, null, or with add the nodes on the way made there (of the same types and names).</summary>
        internal static Node GetMappedNode(Node node, Node otherForecast, bool add)
        {
            if (node == null || otherForecast == null)
            {
                return null;
            }

            List<Node> path = new[] { node }.Concat(node.ParentNodes).TakeWhile(n => !(n.ForecastEntity is Forecast)).Reverse().ToList();
            Node mapped = otherForecast;
            foreach (Node step in path)
            {
                mapped = mapped.Children.FirstOrDefault(c => string.Equals(c.Name, step.Name, StringComparison.OrdinalIgnoreCase))
                    ?? (add ? EntityFactory.CreateEntity(step.NodeType, mapped, step.Name).Node : null);
                if (mapped == null)
                {
                    return null;
                }
            }

            return mapped;
        }

        /// <summary>The first day of the period: the start date plus the periods of the forecast's frequency.</summary>
        public DateTime GetDateOf(int periodIndex)
        {
            Frequency frequency = PeriodFrequency ?? Frequency.Monthly;
            return frequency.Id > 12 ? ForecastStartDate.AddDays(periodIndex * 7 * 52 / frequency.Id) : ForecastStartDate.AddMonths(periodIndex * 12 / frequency.Id);
        }

        /// <summary>Runs the work off the screen's thread, IsBackgroundTasking telling whether it still runs.</summary>
        public Task RunBackgroundTask(Action work)
        {
            IsBackgroundTasking = true;
            return Task.Run(work).ContinueWith(t => IsBackgroundTasking = false);
        }

        public void StartActuals()
        {
            ActualsStarted = true;
        }

        /// <summary>Clears the actual values from the period on (all of them when keepActualsAsBudget is set, and actuals stop).</summary>
        public void ResetActuals(int periodIndex, bool isPnl)
        {
            Clear(BudgetOfKind(NodeType.Actuals), periodIndex);
            CurrentActualsIndex = Math.Min(CurrentActualsIndex, periodIndex);
        }

        public void ResetActuals(bool keepActualsAsBudget)
        {
            ResetActuals(0, true);
            ActualsStarted = false;
        }

        /// <summary>Sets every record's opening value to zero where it has none.</summary>
        public void InitOpenings()
        {
            foreach (ValueList list in Lists(null))
            {
                if (!list.Values.ContainsKey(-1))
                {
                    list[-1] = 0m;
                }
            }
        }

        /// <summary>Drops the what-if values and sets the what-if multipliers back to 1 (the "Reset What If Multipliers" command).</summary>
        public void ResetWhatIfs()
        {
            Clear(WhatIfBudget, int.MinValue);
            ResetWhatIfMultiplier();
        }

        /// <summary>Makes the what-if values those of the current budget, then drops them.</summary>
        public void ResetWhatIfsKeepChanges()
        {
            Budget whatIf = WhatIfBudget;
            Budget current = CurrentBudget;
            if (whatIf != null && current != null && current != whatIf)
            {
                foreach (Record record in RecordsBelow())
                {
                    foreach (BudgetData data in record.DisplayedBudgetData)
                    {
                        foreach (KeyValuePair<int, decimal> value in data[LocalCurrency, whatIf].Values)
                        {
                            data[LocalCurrency, current][value.Key] = value.Value;
                        }
                    }
                }
            }

            ResetWhatIfs();
        }

        /// <summary>The accounting system the forecast takes its actuals from.</summary>
        public string GetIntegrationStatus()
        {
            return SoftwareIntegrationType.ToString();
        }

        /// <summary>Removes values stored twice for this forecast in the database.</summary>
        public void ExecuteDeleteDuplicateScript(int forecastId)
        {
            if (DalriliaDb.IsValid)
            {
                DalriliaDb.DeleteDuplicateValues(forecastId);
            }
        }

        private Budget WhatIfBudget
        {
            get { return Budgets.FirstOrDefault(b => b.BudgetType == BudgetType.What); }
        }

        /// <summary>The forecast's budget of the kind asked for (the same NodeTypeCategory.BudgetKind), or null.</summary>
        internal Budget BudgetOfKind(NodeType kind)
        {
            return Budgets.FirstOrDefault(b => NodeTypeCategory.BudgetKind(b.NodeType) == NodeTypeCategory.BudgetKind(kind));
        }

        private void Clear(Budget budget, int fromPeriod)
        {
            foreach (ValueList list in Lists(budget))
            {
                foreach (int period in list.Values.Keys.Where(p => p >= fromPeriod).ToList())
                {
                    list.Values.Remove(period);
                }
            }
        }

        /// <summary>The value lists of the forecast's records in the budget (every budget when null).</summary>
        private IEnumerable<ValueList> Lists(Budget budget)
        {
            return RecordsBelow().SelectMany(r => r.DisplayedBudgetData)
                .SelectMany(d => d.Lists.Where(l => budget == null || l.Key.Item2 == budget).Select(l => l.Value));
        }

    }

    public partial class ForecastSettings
    {
        /// <summary>Calculates the forecast again once its settings have changed.</summary>
        public void Calculate()
        {
            if (Forecast != null)
            {
                Forecast.CalculateAllBudgetRecords();
                Forecast.CalculateAllSystemRecords();
            }
        }
    }

    public partial class ForecastEntity
    {
        /// <summary>Calculates every record below the entity.</summary>
        public void CalculateAllBudgetRecords()
        {
            foreach (Record record in RecordsBelowEntity().Where(r => !(r is SystemRecord)))
            {
                record.Calculate();
            }
        }

        /// <summary>Calculates the system records below the entity.</summary>
        public void CalculateAllSystemRecords(bool includeHotLinks = false, bool includeConsolidation = false)
        {
            foreach (SystemRecord record in RecordsBelowEntity().OfType<SystemRecord>())
            {
                record.Calculate();
            }
        }

        private IEnumerable<Record> RecordsBelowEntity()
        {
            return RecordsBelow().Reverse();
        }

        internal IEnumerable<Record> RecordsBelow()
        {
            return EntitiesBelow().OfType<Record>();
        }

        /// <summary>The entities of the nodes below this entity's node, at any depth, in tree order.</summary>
        internal IEnumerable<ForecastEntity> EntitiesBelow()
        {
            return Node == null ? Enumerable.Empty<ForecastEntity>() : Node.GetNodesOfType((NodeType[])Enum.GetValues(typeof(NodeType))).Select(n => n.ForecastEntity);
        }
    }

    public partial class Record
    {
        /// <summary>
        /// A record with records below it gets, in each of its value lists, the sum of theirs
        /// (lists matched by position, currency and budget); other records keep their values and
        /// get their what-if values from them.
        /// </summary>
        public void Calculate(bool force = false)
        {
            List<Record> parts = Node == null ? new List<Record>() : Node.Children.Select(c => c.ForecastEntity).OfType<Record>().ToList();
            if (parts.Count == 0)
            {
                CalculateWhatIfs();
                return;
            }

            for (int i = 0; i < DisplayedBudgetData.Count; i++)
            {
                foreach (KeyValuePair<Tuple<object, object>, ValueList> list in DisplayedBudgetData[i].Lists.ToList())
                {
                    list.Value.Values.Clear();
                }

                foreach (Record part in parts.Where(p => p.DisplayedBudgetData.Count > i))
                {
                    foreach (KeyValuePair<Tuple<object, object>, ValueList> list in part.DisplayedBudgetData[i].Lists)
                    {
                        DisplayedBudgetData[i][(Currency)list.Key.Item1, (Budget)list.Key.Item2].Sum(list.Value);
                    }
                }
            }
        }

        /// <summary>Calculates the record (every currency and budget).</summary>
        public void Calculate(Currency currency, Budget budget)
        {
            Calculate(true);
        }

        /// <summary>Calculates the record, then each record above it that totals it.</summary>
        public void CalculateInclDependants(bool force = true)
        {
            Calculate(force);
            foreach (Record total in (Node == null ? Enumerable.Empty<Node>() : Node.ParentNodes).Select(n => n.ForecastEntity).OfType<Record>())
            {
                total.Calculate(force);
            }
        }
    }

    public partial class BudgetData
    {
        private readonly Dictionary<NodeType, Derivation> derivations = new Dictionary<NodeType, Derivation>();

        /// <summary>The data's derivation of the type, made when first asked for.</summary>
        public Derivation GetDerivation(NodeType derivationType)
        {
            Derivation derivation;
            if (!derivations.TryGetValue(derivationType, out derivation))
            {
                derivations[derivationType] = derivation = new Derivation { BudgetData = this, NodeType = derivationType, Forecast = Forecast };
            }

            return derivation;
        }

        /// <summary>Calculates the data's record again, and what totals it (as its derivation does).</summary>
        public void Calculate(bool force = false)
        {
            if (Record != null)
            {
                Record.CalculateInclDependants(force);
            }
        }

        /// <summary>The same budget data of the record at the same place in the referenced forecast, or null.</summary>
        public BudgetData GetReferencedResult(Node referenced)
        {
            Node record = Record == null || Forecast == null ? null : Forecast.GetMappedNode(Record.Node, referenced);
            Record mapped = record == null ? null : record.ForecastEntity as Record;
            return mapped == null ? null : mapped.DisplayedBudgetData.FirstOrDefault(d => d.NodeType == NodeType);
        }

        /// <summary>Sets the actual value of the period, in the currency, in the forecast's actuals budget.</summary>
        public void SetActualFromDialog(Currency currency, int periodIndex, decimal value, bool calculate)
        {
            Budget actuals = Forecast == null ? null : Forecast.BudgetOfKind(NodeType.Actuals);
            if (actuals != null)
            {
                this[currency, actuals][periodIndex] = value;
            }

            if (calculate && Record != null)
            {
                Record.CalculateInclDependants();
            }
        }
    }

    public partial class ValueList
    {
        public decimal GetDisplayValue(int index)
        {
            return this[index];
        }

        public void SetValueFromDisplay(int index, decimal? value)
        {
            this[index] = value ?? 0m;
        }

        public void SetDailyCashflowValueFromDisplay(int index, decimal? value)
        {
            SetValueFromDisplay(index, value);
        }

        public decimal GetDisplayedTotal(int startIndex, int endIndex)
        {
            decimal total = 0m;
            for (int i = startIndex; i <= endIndex; i++)
            {
                total += this[i];
            }

            return total;
        }

        /// <summary>Spreads the total evenly over the periods, the rounding rest going to the last.</summary>
        public void SetTotalFromDisplay(decimal? total, int startIndex, int endIndex)
        {
            int count = endIndex - startIndex + 1;
            if (count <= 0)
            {
                return;
            }

            decimal share = Math.Round((total ?? 0m) / count, 2);
            for (int i = startIndex; i < endIndex; i++)
            {
                this[i] = share;
            }

            this[endIndex] = (total ?? 0m) - share * (count - 1);
        }

        public void SetAllFromDisplay(decimal? value, int startIndex, int endIndex)
        {
            for (int i = startIndex; i <= endIndex; i++)
            {
                this[i] = value ?? 0m;
            }
        }

        /// <summary>The period's label in the forecast ("Opening" before the first), else its number.</summary>
        public string GetPeriodLabel(int index)
        {
            if (index < 0)
            {
                return OpeningLabel ?? "Opening";
            }

            IEnumerable<Period> periods = Forecast == null ? null : Forecast.Periods as IEnumerable<Period>;
            Period period = periods == null ? null : periods.FirstOrDefault(p => p.Index == index);
            return period != null ? period.Label : "P" + (index + 1);
        }

        private readonly Dictionary<NodeType, SubDerivation> subDerivations = new Dictionary<NodeType, SubDerivation>();

        /// <summary>The list's sub derivation of the type, made when first asked for.</summary>
        public SubDerivation GetSubDerivation(NodeType subType)
        {
            SubDerivation derivation;
            if (!subDerivations.TryGetValue(subType, out derivation))
            {
                subDerivations[subType] = derivation = new SubDerivation { NodeType = subType, ParentEntity = this, Forecast = Forecast };
            }

            return derivation;
        }
    }
}
