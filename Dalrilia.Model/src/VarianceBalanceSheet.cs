namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class VarianceBalanceSheet : VarianceReport
    {
        public VarianceBalanceSheet(params object[] args)
        {
        }
    }
}
