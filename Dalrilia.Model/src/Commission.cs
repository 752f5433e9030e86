namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class Commission : BudgetData
    {
        public Commission(params object[] args)
        {
        }
    }
}
