namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class Selection : ForecastEntity
    {
        public Selection(params object[] args)
        {
        }

        public List<Referenceable> References { get; set; }

        public NodeType SelectableNodeType { get; set; }

        public dynamic SelectedNodes { get; set; }

        public Node SelectionTreeRootNode { get; set; }
    }
}
