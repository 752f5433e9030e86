namespace Dalrilia.Model
{
    using System;
    using Dalrilia.Common;

    /// <summary>Maps node types to the entity classes that hold them.</summary>
    public static partial class EntityFactory
    {
        /// <summary>The entity class of a node type: the Model class of the same name, or null.</summary>
        public static Type GetType(NodeType nodeType)
        {
            // The new-forecast dialogs make their forecasts as FORECAST and CONSOLIDATION and cast them to those classes.
            nodeType = nodeType == NodeType.FORECAST ? NodeType.StandardForecast : nodeType == NodeType.CONSOLIDATION ? NodeType.Consolidation : nodeType;
            return typeof(ForecastEntity).Assembly.GetType(typeof(ForecastEntity).Namespace + "." + nodeType);
        }

        /// <summary>
        /// The category of a node type, from the class that holds it: a forecast (consolidations
        /// too), department, section, folder, record or budget data; Unknown for anything else.
        /// </summary>
        public static NodeType GetCategory(NodeType nodeType)
        {
            Type type = GetType(nodeType);
            foreach (NodeType category in new[] { NodeType.Forecast, NodeType.Department, NodeType.Section, NodeType.Folder, NodeType.Record, NodeType.BudgetData })
            {
                if (type != null && GetType(category).IsAssignableFrom(type))
                {
                    return category;
                }
            }

            return NodeType.Unknown;
        }

        /// <summary>The entity class for a node type, or null for anything else.</summary>
        public static Type GetType(object nodeType)
        {
            return nodeType is NodeType ? GetType((NodeType)nodeType) : null;
        }
    }
}
