namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class SalesChartDataReport : Report
    {
        public SalesChartDataReport(params object[] args)
        {
        }
    }
}
