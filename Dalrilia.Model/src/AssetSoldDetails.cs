namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class AssetSoldDetails : ForecastEntity
    {
        public AssetSoldDetails(params object[] args)
        {
        }

        public decimal AssetSoldAmount { get; set; }

        public int AssetSoldDaysCredit { get; set; }

        public int AssetSoldPeriodIndex { get; set; }

        public AssetSoldType AssetSoldType { get; set; }
    }
}
