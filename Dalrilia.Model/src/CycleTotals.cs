namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class CycleTotals : Report
    {
        public CycleTotals(params object[] args)
        {
        }
    }
}
