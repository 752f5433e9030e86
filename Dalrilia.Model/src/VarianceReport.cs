namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class VarianceReport : Report
    {
        public VarianceReport(params object[] args)
        {
        }
    }
}
