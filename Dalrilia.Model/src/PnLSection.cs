namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class PnLSection : Section
    {
        public PnLSection(params object[] args)
        {
        }

        public List<NodeType> SectionSummaryBudgetDataTypes { get; set; }
    }
}
