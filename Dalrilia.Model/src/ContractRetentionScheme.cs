namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class ContractRetentionScheme : ForecastEntity
    {
        public ContractRetentionScheme(params object[] args)
        {
        }

        public dynamic RetentionBanding { get; set; }
    }
}
