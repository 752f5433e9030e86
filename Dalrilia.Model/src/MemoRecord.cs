namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class MemoRecord : Record
    {
        public MemoRecord(params object[] args)
        {
        }

        private BudgetData memo;

        /// <summary>The memo's budget data (as set, else the first it shows).</summary>
        public BudgetData Memo
        {
            get { return memo ?? DisplayedBudgetData[0]; }
            set { memo = value; }
        }
    }
}
