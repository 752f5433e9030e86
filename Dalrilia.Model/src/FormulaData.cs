namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class FormulaData : ForecastEntity
    {
        public FormulaData(params object[] args)
        {
        }

        public dynamic BudgetData { get; set; }

        public dynamic FormulaDetails { get; set; }
    }
}
