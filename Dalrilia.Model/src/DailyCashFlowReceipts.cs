namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class DailyCashFlowReceipts : Report
    {
        public DailyCashFlowReceipts(params object[] args)
        {
        }
    }
}
