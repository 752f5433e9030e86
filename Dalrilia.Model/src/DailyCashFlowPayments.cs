namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class DailyCashFlowPayments : Report
    {
        public DailyCashFlowPayments(params object[] args)
        {
        }
    }
}
