namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class FixedAssetRecord : Record
    {
        public FixedAssetRecord(params object[] args)
        {
        }
    }
}
