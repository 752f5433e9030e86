namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class CashFlowChartsData : Report
    {
        public CashFlowChartsData(params object[] args)
        {
        }
    }
}
