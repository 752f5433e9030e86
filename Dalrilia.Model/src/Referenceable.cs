namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class Referenceable : ForecastEntity
    {
        public Referenceable(params object[] args)
        {
        }

        public bool IsSelected { get; set; }

        public bool PendingForCalculation { get; set; }

        public Selection Selection { get; set; }

        public Node SourceNode { get; set; }

        public Node TargetNode { get; set; }

        public int? TargetNodeId { get; set; }
    }
}
