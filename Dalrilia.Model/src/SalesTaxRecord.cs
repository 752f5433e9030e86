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

        public BudgetData NetReceiptsPayments { get; set; }

        public SelectOneOption SalesTaxSchemeOption { get; set; }
    }
}
