namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class CurrentAssetLiabilityWorkingCapitalRecord : Record
    {
        public CurrentAssetLiabilityWorkingCapitalRecord(params object[] args)
        {
        }
    }
}
