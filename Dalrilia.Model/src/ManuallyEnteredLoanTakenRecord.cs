namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class ManuallyEnteredLoanTakenRecord : LoanRecord
    {
        public ManuallyEnteredLoanTakenRecord(params object[] args)
        {
        }
    }
}
