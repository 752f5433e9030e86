namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class RetainedEarningsRecord : Record
    {
        public RetainedEarningsRecord(params object[] args)
        {
        }

        public BudgetData TotalActualRetainedEarnings { get; set; } = new BudgetData();

        public BudgetData TotalRetainedEarnings { get; set; } = new BudgetData();
    }
}
