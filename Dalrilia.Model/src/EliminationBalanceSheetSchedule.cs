namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class EliminationBalanceSheetSchedule : Schedule
    {
        public EliminationBalanceSheetSchedule(params object[] args)
        {
        }
    }
}
