namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class FixedAssetSchedule : Report
    {
        public FixedAssetSchedule(params object[] args)
        {
        }
    }
}
