namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class VarianceCashFlow : VarianceReport
    {
        public VarianceCashFlow(params object[] args)
        {
        }
    }
}
