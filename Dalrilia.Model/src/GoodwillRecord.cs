namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class GoodwillRecord : Record
    {
        public GoodwillRecord(params object[] args)
        {
        }

        public dynamic Goodwill { get; set; }
    }
}
