namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class ProfitAndLossChartsData : Report
    {
        public ProfitAndLossChartsData(params object[] args)
        {
        }
    }
}
