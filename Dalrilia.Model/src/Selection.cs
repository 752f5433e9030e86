namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class Selection : ForecastEntity
    {
        public Selection(params object[] args)
        {
        }

        public dynamic GetReferenceTo(params object[] args)
        {
            throw new NotImplementedException();
        }

        public List<Referenceable> References { get; set; }

        public dynamic SelectableNodeType { get; set; }

        public dynamic SelectedNodes { get; set; }

        public dynamic SelectionTreeRootNode { get; set; }
    }
}
