namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class BadDebtsRecord : Record
    {
        public BadDebtsRecord(params object[] args)
        {
        }
    }
}
