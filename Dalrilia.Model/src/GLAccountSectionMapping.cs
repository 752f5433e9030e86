namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class GLAccountSectionMapping
    {
        public GLAccountSectionMapping(params object[] args)
        {
        }

        public NodeType ForecastSectionType { get; set; }

        public string GLAccountCode { get; set; }

        public string GLAccountID { get; set; }

        public string GLAccountName { get; set; }

        public int? IntegrationMappingId { get; set; }

        public string Level { get; set; }

        public string ParentCode { get; set; }

        public string Postable { get; set; }
    }
}
