namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class DailyCashFlow : Report
    {
        public DailyCashFlow(params object[] args)
        {
        }
    }
}
