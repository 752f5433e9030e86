namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class CurrentAssetLiabilityFinanceRecord : Record
    {
        public CurrentAssetLiabilityFinanceRecord(params object[] args)
        {
        }
    }
}
