namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class PnLSection : Section
    {
        public PnLSection(params object[] args)
        {
        }

        public dynamic SectionSummaryBudgetDataTypes { get; set; }
    }
}
