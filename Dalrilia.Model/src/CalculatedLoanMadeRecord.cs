namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class CalculatedLoanMadeRecord : LoanRecord
    {
        public CalculatedLoanMadeRecord(params object[] args)
        {
        }
    }
}
