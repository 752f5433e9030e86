namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class FormulaDetails : ForecastEntity
    {
        public FormulaDetails(params object[] args)
        {
        }

        public bool AccumulateValues { get; set; }

        public bool AvgByTotal { get; set; }

        public BudgetData BudgetData { get; set; }


        public IncludeType IncludeType { get; set; }

        public bool NegateValues { get; set; }

        public List<NodeType> SelectableRecordTypes { get; set; }

        public List<NodeType> ValidOperatorTypes { get; set; }
    }
}
