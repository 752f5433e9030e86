namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class FinancedAssetRecord : Record
    {
        public FinancedAssetRecord(params object[] args)
        {
        }
    }
}
