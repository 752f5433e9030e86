namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class EmployeeSchedule_V1 : EmployeeSchedule
    {
        public EmployeeSchedule_V1(params object[] args)
        {
        }
    }
}
