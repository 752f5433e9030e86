namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class CashFlow : Report
    {
        public CashFlow(params object[] args)
        {
        }
    }
}
