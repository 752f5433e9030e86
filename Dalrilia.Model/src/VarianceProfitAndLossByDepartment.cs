namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class VarianceProfitAndLossByDepartment : VarianceReport
    {
        public VarianceProfitAndLossByDepartment(params object[] args)
        {
        }
    }
}
