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

        public dynamic AccumulateValues { get; set; }

        public dynamic AvgByTotal { get; set; }

        public dynamic BudgetData { get; set; }


        public dynamic IncludeType { get; set; }

        public dynamic NegateValues { get; set; }

        public dynamic SelectableRecordTypes { get; set; }

        public dynamic ValidOperatorTypes { get; set; }
    }
}
