namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class BalanceSheetChartsData : Report
    {
        public BalanceSheetChartsData(params object[] args)
        {
        }
    }
}
