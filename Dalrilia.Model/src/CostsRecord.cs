namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class CostsRecord : Record
    {
        public CostsRecord(params object[] args)
        {
        }
    }
}
