namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class Budget : ForecastEntity
    {
        public Budget(params object[] args)
        {
        }

        public BudgetType BudgetType { get; set; }
    }
}
