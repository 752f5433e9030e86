namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class SeparatelyInvoicedCostsRecord : Record
    {
        public SeparatelyInvoicedCostsRecord(params object[] args)
        {
        }
    }
}
