namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class StatisticsAndRatios : Report
    {
        public StatisticsAndRatios(params object[] args)
        {
        }
    }
}
