namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class WagesRecord : Record
    {
        public WagesRecord(params object[] args)
        {
        }
    }
}
