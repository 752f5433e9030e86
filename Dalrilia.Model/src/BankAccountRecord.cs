namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class BankAccountRecord : Record
    {
        public BankAccountRecord(params object[] args)
        {
        }

        public dynamic TotalDCPayments { get; set; }

        public dynamic TotalDCReceipts { get; set; }
    }
}
