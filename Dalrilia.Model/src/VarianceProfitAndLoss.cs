namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class VarianceProfitAndLoss : VarianceReport
    {
        public VarianceProfitAndLoss(params object[] args)
        {
        }
    }
}
