namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class ChartReport : Report
    {
        public ChartReport(params object[] args)
        {
        }

        public dynamic ChartFilters { get; set; }

        public dynamic ChartTitle { get; set; }

        public dynamic SeriesType { get; set; }
    }
}
