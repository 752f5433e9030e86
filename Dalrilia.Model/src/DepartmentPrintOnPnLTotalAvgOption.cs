namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class DepartmentPrintOnPnLTotalAvgOption : BooleanOption
    {
        public DepartmentPrintOnPnLTotalAvgOption(params object[] args)
        {
        }
    }
}
