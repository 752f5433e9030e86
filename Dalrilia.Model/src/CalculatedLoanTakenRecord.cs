namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class CalculatedLoanTakenRecord : LoanRecord
    {
        public CalculatedLoanTakenRecord(params object[] args)
        {
        }
    }
}
