namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class Report : ForecastEntity
    {
        public Report(params object[] args)
        {
        }

        public BudgetType BudgetType { get; set; }

        public string OtrLabel { get; set; }

        public NodeType ReportType { get; set; }

        public List<Frequency> ValidFrequencies { get; set; }
    }
}
