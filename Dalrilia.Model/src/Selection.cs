namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class Selection : ForecastEntity
    {
        public Selection(params object[] args)
        {
        }

        public List<Referenceable> References { get; set; }

        public NodeType SelectableNodeType { get; set; }

        private IEnumerable<Node> selectedNodes;

        /// <summary>The selected nodes (as set, else those of the selected references).</summary>
        public IEnumerable<Node> SelectedNodes
        {
            get { return selectedNodes ?? (References ?? new List<Referenceable>()).Where(r => r.IsSelected).Select(r => r.TargetNode).ToList(); }
            set { selectedNodes = value; }
        }

        public Node SelectionTreeRootNode { get; set; }
    }
}
