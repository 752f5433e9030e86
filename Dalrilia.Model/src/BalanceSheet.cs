namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class BalanceSheet : Report
    {
        public BalanceSheet(params object[] args)
        {
        }
    }
}
