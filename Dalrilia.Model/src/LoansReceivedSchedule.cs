namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class LoansReceivedSchedule : Report
    {
        public LoansReceivedSchedule(params object[] args)
        {
        }
    }
}
