namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class SalesTaxRecord : Record
    {
        public SalesTaxRecord(params object[] args)
        {
        }

        private BudgetData netReceiptsPayments;

        /// <summary>The net sales-tax receipts and payments (as set, else the first budget data it shows).</summary>
        public BudgetData NetReceiptsPayments
        {
            get { return netReceiptsPayments ?? DisplayedBudgetData[0]; }
            set { netReceiptsPayments = value; }
        }

        public SelectOneOption SalesTaxSchemeOption { get; set; }
    }
}
