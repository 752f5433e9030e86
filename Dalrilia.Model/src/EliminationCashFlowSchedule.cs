namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class EliminationCashFlowSchedule : Schedule
    {
        public EliminationCashFlowSchedule(params object[] args)
        {
        }
    }
}
