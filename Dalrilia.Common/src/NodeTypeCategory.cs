namespace Dalrilia.Common
{
    /// <summary>
    /// The node types that name a category of node (EntityFactory.GetCategory): a category is
    /// itself a NodeType, so it is compared with, and switched on beside, the node types. NodeType
    /// lists the containers first, so a category at or below Grouper holds other nodes.
    /// </summary>
    public static class NodeTypeCategory
    {
        public const NodeType Forecast = NodeType.Forecast;

        public const NodeType DEPARTMENT = NodeType.Department;

        public const NodeType Group = NodeType.Section;

        public const NodeType ASSUMPTION = NodeType.Assumptions;

        public const NodeType Grouper = NodeType.Folder;

        public const NodeType Record = NodeType.Record;

        public const NodeType Unknown = NodeType.Unknown;

        /// <summary>
        /// The kind of budget that the node type asks for, as the callers name them: the plan (Budget)
        /// is also asked for as Forecast and ForecastBaseline, the actuals (BudgetActuals) as Actual and Actuals.
        /// </summary>
        public static NodeType BudgetKind(NodeType budgetType)
        {
            switch (budgetType)
            {
                case NodeType.Forecast:
                case NodeType.ForecastBaseline:
                    return NodeType.Budget;
                case NodeType.Actual:
                case NodeType.Actuals:
                    return NodeType.BudgetActuals;
                default:
                    return budgetType;
            }
        }
    }
}
