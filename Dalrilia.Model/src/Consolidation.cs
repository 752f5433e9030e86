namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class Consolidation : Forecast
    {
        public Consolidation(params object[] args)
        {
        }

        public ConsolidationOptions ConsolidationOptions { get; set; } = new ConsolidationOptions();

        private Selection forecastSelection;

        /// <summary>The choice of the forecasts to add up (as set, else one it keeps: the forecasts below the root, made from the consolidation).</summary>
        public Selection ForecastSelection
        {
            get
            {
                return forecastSelection ?? (forecastSelection = new Selection
                {
                    Forecast = this, Node = Node, SelectionTreeRootNode = Node.ROOT,
                    SelectableNodeType = NodeType.Forecast, DataNodeType = NodeType.Forecast, MaxSearchDepth = NodeType.Forecast,
                });
            }

            set
            {
                forecastSelection = value;
            }
        }

        private IEnumerable<Node> referencedForecasts;

        /// <summary>The forecasts' nodes the consolidation adds up (as set, else its checklist).</summary>
        public IEnumerable<Node> ReferencedForecasts
        {
            get { return referencedForecasts ?? checklist.Select(c => c.TargetNode).ToList(); }
            set { referencedForecasts = value; }
        }

    }
}
