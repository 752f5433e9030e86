namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class GoodwillParameterCollection : EntityCollection<GoodwillParameter>
    {
        public GoodwillParameterCollection(params object[] args)
        {
        }

        /// <summary>One parameter for each forecast the consolidation adds up, that forecast as its parent.</summary>
        public GoodwillParameterCollection(Consolidation consolidation)
        {
            Forecast = consolidation;
            foreach (Node referenced in consolidation == null ? new List<Node>() : consolidation.ReferencedForecasts)
            {
                AddItem(new GoodwillParameter { Forecast = consolidation, Name = referenced.Name, ParentNode = referenced, SourceForecastNodeID = referenced.NodeId ?? 0 });
            }
        }

    }
}
