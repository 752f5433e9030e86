namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class BankAccountsSection : Section
    {
        public BankAccountsSection(params object[] args)
        {
        }
    }
}
