namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class CurrentAssetLiabilityRecord : Record
    {
        public CurrentAssetLiabilityRecord(params object[] args)
        {
        }
    }
}
