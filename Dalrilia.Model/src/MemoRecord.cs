namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class MemoRecord : Record
    {
        public MemoRecord(params object[] args)
        {
        }

        public dynamic Memo { get; set; }
    }
}
