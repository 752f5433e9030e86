namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class DebtorDaysChartReport : Report
    {
        public DebtorDaysChartReport(params object[] args)
        {
        }
    }
}
