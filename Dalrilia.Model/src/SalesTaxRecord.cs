namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class SalesTaxRecord : Record
    {
        public SalesTaxRecord(params object[] args)
        {
        }

        public dynamic NetReceiptsPayments { get; set; }

        public dynamic SalesTaxSchemeOption { get; set; }
    }
}
