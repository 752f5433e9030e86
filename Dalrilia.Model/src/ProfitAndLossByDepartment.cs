namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class ProfitAndLossByDepartment : Report
    {
        public ProfitAndLossByDepartment(params object[] args)
        {
        }
    }
}
