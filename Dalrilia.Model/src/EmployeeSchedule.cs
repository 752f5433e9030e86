namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class EmployeeSchedule : Report
    {
        public EmployeeSchedule(params object[] args)
        {
        }
    }
}
