namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class SalesTaxRate : ForecastEntity
    {
        public SalesTaxRate(params object[] args)
        {
        }
    }
}
