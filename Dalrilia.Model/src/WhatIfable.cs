namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dalrilia.Common;

    /// <summary>
    /// An entity of the tree whose values a what-if multiplier scales, one multiplier a budget. Written from
    /// its callers alone (the explorer's multiplier and the what-if values): the sections, folders and
    /// records; a multiplier not set reads 1, and the total is the entity's own times those above it.
    /// </summary>
    public partial interface WhatIfable
    {
        Dictionary<Budget, decimal> TotalWhatIfMultiplier { get; }

        Dictionary<Budget, decimal> WhatIfMultiplier { get; }
    }

    public partial class Section : WhatIfable
    {
        public Dictionary<Budget, decimal> WhatIfMultiplier => OwnWhatIfMultiplier();

        public Dictionary<Budget, decimal> TotalWhatIfMultiplier => TotalWhatIfMultiplierOf();
    }

    public partial class Folder : WhatIfable
    {
        public Dictionary<Budget, decimal> WhatIfMultiplier => OwnWhatIfMultiplier();

        public Dictionary<Budget, decimal> TotalWhatIfMultiplier => TotalWhatIfMultiplierOf();
    }

    public partial class Record : WhatIfable
    {
        public Dictionary<Budget, decimal> WhatIfMultiplier => OwnWhatIfMultiplier();

        public Dictionary<Budget, decimal> TotalWhatIfMultiplier => TotalWhatIfMultiplierOf();

        /// <summary>The record's what-if values: its values in the current budget times its total what-if multiplier.</summary>
        private void CalculateWhatIfs()
        {
            Budget whatIf = Forecast == null ? null : Forecast.CurrentWhatIfBudget;
            Budget current = whatIf == null ? null : Forecast.CurrentBudget;
            if (current == null || current == whatIf)
            {
                return;
            }

            decimal multiplier = TotalWhatIfMultiplier[whatIf];
            foreach (BudgetData data in DisplayedBudgetData)
            {
                foreach (KeyValuePair<Tuple<object, object>, ValueList> list in data.Lists.Where(l => l.Key.Item2 == current).ToList())
                {
                    ValueList scaled = data[(Currency)list.Key.Item1, whatIf];
                    scaled.Values.Clear();
                    foreach (KeyValuePair<int, decimal> value in list.Value.Values)
                    {
                        scaled[value.Key] = value.Value * multiplier;
                    }
                }
            }
        }
    }

    public partial class ForecastEntity
    {
        private readonly Dictionary<Budget, decimal> whatIfMultiplier = new Dictionary<Budget, decimal>();

        /// <summary>Whether what-if multipliers are offered for the entity: whether it is what-if-able.</summary>
        public bool IsWhatIfable => this is WhatIfable;

        /// <summary>The entity's own multipliers, one for each budget of its forecast (1 until set).</summary>
        protected Dictionary<Budget, decimal> OwnWhatIfMultiplier()
        {
            foreach (Budget budget in Forecast == null ? new List<Budget>() : Forecast.Budgets.Concat(new[] { Forecast.CurrentWhatIfBudget }))
            {
                if (budget != null && !whatIfMultiplier.ContainsKey(budget))
                {
                    whatIfMultiplier[budget] = 1m;
                }
            }

            return whatIfMultiplier;
        }

        /// <summary>The entity's own multipliers times those of the what-if-able entities above it, budget by budget.</summary>
        protected Dictionary<Budget, decimal> TotalWhatIfMultiplierOf()
        {
            List<WhatIfable> above = Node == null ? new List<WhatIfable>() : Node.ParentNodes.Select(n => n.ForecastEntity).OfType<WhatIfable>().ToList();
            decimal multiplier;
            return OwnWhatIfMultiplier().ToDictionary(m => m.Key, m => above.Aggregate(m.Value, (total, e) => total * (e.WhatIfMultiplier.TryGetValue(m.Key, out multiplier) ? multiplier : 1m)));
        }
    }
}
