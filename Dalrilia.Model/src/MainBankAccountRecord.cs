namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class MainBankAccountRecord : BankAccountRecord
    {
        public MainBankAccountRecord(params object[] args)
        {
        }
    }
}
