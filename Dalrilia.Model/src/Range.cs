namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class Range<T>
    {
        public Range(params object[] args)
        {
        }

        public dynamic AccountRightAccountTypes { get; set; }

        public dynamic AccountTypes { get; set; }

        public string IntegrationAccountType { get; set; }

        public dynamic Maximum { get; set; }

        public dynamic Minimum { get; set; }

        public string Name { get; set; }

        public NodeType NodeType { get; set; }
    }
}
