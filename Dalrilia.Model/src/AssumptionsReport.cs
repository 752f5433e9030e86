namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class AssumptionsReport : Report
    {
        public AssumptionsReport(params object[] args)
        {
        }
    }
}
