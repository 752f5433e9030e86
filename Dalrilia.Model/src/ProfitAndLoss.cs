namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class ProfitAndLoss : Report
    {
        public ProfitAndLoss(params object[] args)
        {
        }
    }
}
