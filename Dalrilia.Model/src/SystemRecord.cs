namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class SystemRecord : Record
    {
        public SystemRecord(params object[] args)
        {
        }
    }
}
