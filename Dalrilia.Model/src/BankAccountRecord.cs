namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class BankAccountRecord : Record
    {
        public BankAccountRecord(params object[] args)
        {
        }

        public dynamic TotalDCPayments { get; set; }

        public dynamic TotalDCReceipts { get; set; }
    }
}
