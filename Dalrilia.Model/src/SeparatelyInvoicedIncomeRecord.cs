namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class SeparatelyInvoicedIncomeRecord : Record
    {
        public SeparatelyInvoicedIncomeRecord(params object[] args)
        {
        }
    }
}
