namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class EliminationPnLSchedule : Schedule
    {
        public EliminationPnLSchedule(params object[] args)
        {
        }
    }
}
