namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class SubBudgetData : BudgetData
    {
        public SubBudgetData(params object[] args)
        {
        }
    }
}
