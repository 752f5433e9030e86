namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class SalesTaxRateCollection : EntityCollection<SalesTaxRate>
    {
        public SalesTaxRateCollection(params object[] args)
        {
        }
    }
}
