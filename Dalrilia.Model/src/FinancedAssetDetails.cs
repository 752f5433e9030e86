namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class FinancedAssetDetails : LoanDetails
    {
        public FinancedAssetDetails(params object[] args)
        {
        }

        public FinancedAssetRecord FinancedAsset { get; set; }
    }
}

namespace Dalrilia.Model
{
    public partial class FinancedAssetRecord
    {
        /// <summary>Whether, when and for what the financed asset is sold.</summary>
        public AssetSoldDetails AssetSoldDetails { get; set; } = new AssetSoldDetails();
    }
}
