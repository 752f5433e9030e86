namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class ChartReport : Report
    {
        public ChartReport(params object[] args)
        {
        }

        public List<string> ChartFilters { get; set; }

        public string ChartTitle { get; set; }

        public SeriesType SeriesType { get; set; }
    }
}
