namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class LoansMadeSchedule : Report
    {
        public LoansMadeSchedule(params object[] args)
        {
        }
    }
}
