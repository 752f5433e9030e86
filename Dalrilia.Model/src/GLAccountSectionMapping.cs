namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class GLAccountSectionMapping
    {
        public GLAccountSectionMapping(params object[] args)
        {
        }

        public NodeType ForecastSectionType { get; set; }

        public string GLAccountCode { get; set; }

        public dynamic GLAccountID { get; set; }

        public dynamic GLAccountName { get; set; }

        public dynamic IntegrationMappingId { get; set; }

        public string Level { get; set; }

        public dynamic ParentCode { get; set; }

        public string Postable { get; set; }
    }
}
