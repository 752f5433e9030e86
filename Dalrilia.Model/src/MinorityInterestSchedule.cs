namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class MinorityInterestSchedule : Schedule
    {
        public MinorityInterestSchedule(params object[] args)
        {
        }
    }
}
