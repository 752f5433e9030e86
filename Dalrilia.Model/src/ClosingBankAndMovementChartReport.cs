namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class ClosingBankAndMovementChartReport : Report
    {
        public ClosingBankAndMovementChartReport(params object[] args)
        {
        }
    }
}
