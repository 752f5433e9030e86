namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class CapitalChangesRecord : Record
    {
        public CapitalChangesRecord(params object[] args)
        {
        }

        public dynamic ReceiptsPayments { get; set; }
    }
}
