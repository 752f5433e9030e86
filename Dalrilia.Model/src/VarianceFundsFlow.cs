namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class VarianceFundsFlow : VarianceReport
    {
        public VarianceFundsFlow(params object[] args)
        {
        }
    }
}
