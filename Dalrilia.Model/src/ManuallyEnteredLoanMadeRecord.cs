namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class ManuallyEnteredLoanMadeRecord : LoanRecord
    {
        public ManuallyEnteredLoanMadeRecord(params object[] args)
        {
        }
    }
}
