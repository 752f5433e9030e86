namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class SalesTaxSchedule : Report
    {
        public SalesTaxSchedule(params object[] args)
        {
        }
    }
}
