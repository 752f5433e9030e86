namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class AssociateInterestSchedule : Schedule
    {
        public AssociateInterestSchedule(params object[] args)
        {
        }
    }
}
