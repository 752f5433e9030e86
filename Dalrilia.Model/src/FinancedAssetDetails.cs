namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class FinancedAssetDetails : LoanDetails
    {
        public FinancedAssetDetails(params object[] args)
        {
        }

        public dynamic FinancedAsset { get; set; }
    }
}
