namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class ContractRetentionSchemeCollection : EntityCollection<ContractRetentionScheme>
    {
        public ContractRetentionSchemeCollection(params object[] args)
        {
        }
    }
}
