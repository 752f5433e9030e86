namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class OtherCreditorDebtorRecord : Record
    {
        public OtherCreditorDebtorRecord(params object[] args)
        {
        }
    }
}
