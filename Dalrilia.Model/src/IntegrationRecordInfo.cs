namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class IntegrationRecordInfo
    {
        public IntegrationRecordInfo(params object[] args)
        {
        }

        public dynamic AccountType { get; set; }

        public dynamic Active { get; set; }

        public dynamic Balance { get; set; }

        public dynamic Budget { get; set; }

        public string Code { get; set; }

        public dynamic DebugName { get; set; }

        public string IntegrationGlCodeId { get; set; }

        public dynamic IntegrationNodeType { get; set; }

        public string Name { get; set; }

        public NodeType NodeType { get; set; }

        public dynamic Postable { get; set; }

        public string RecordCode2 { get; set; }

        public string RecordCode3 { get; set; }

        public string SectionName { get; set; }

        public dynamic SectionType { get; set; }

        public dynamic StringIntegrationNodeType { get; set; }

        public dynamic costcenter { get; set; }
    }
}
