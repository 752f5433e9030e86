namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class SeparatelyInvoicedStockRecord : Record
    {
        public SeparatelyInvoicedStockRecord(params object[] args)
        {
        }
    }
}
