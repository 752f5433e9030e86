namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class EmployeeSchedule_V1 : EmployeeSchedule
    {
        public EmployeeSchedule_V1(params object[] args)
        {
        }
    }
}
