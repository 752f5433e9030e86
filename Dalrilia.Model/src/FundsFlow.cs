namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class FundsFlow : Report
    {
        public FundsFlow(params object[] args)
        {
        }
    }
}
