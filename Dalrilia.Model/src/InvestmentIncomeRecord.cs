namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class InvestmentIncomeRecord : Record
    {
        public InvestmentIncomeRecord(params object[] args)
        {
        }
    }
}
