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

        /// <summary>
        /// The statement a view or report asks for, by the node type of its records (the actuals entry's sign rules read a
        /// record's section so, and the integration import types the profit and loss's records and the balance sheet's
        /// sections so): a record is in the balance sheet when it or a node above it is a BalanceSheetRecord, else in the
        /// profit and loss (ProfitAndLossRecord); null where no line names them (the cash flow, funds flow, schedules,
        /// statistics and charts, which show all the forecast's records).
        /// </summary>
        public static NodeType? StatementNodeType(NodeType viewType)
        {
            switch (viewType)
            {
                case NodeType.PROFITANDLOSS:
                case NodeType.ProfitAndLoss:
                case NodeType.ProfitAndLossVariance:
                case NodeType.ProfitAndLossDepartment:
                case NodeType.ProfitAndLossVarianceDepartment:
                case NodeType.ProfitAndLossTrackingReport:
                case NodeType.EliminationPnL:
                case NodeType.PlanningPNLDetail:
                    return NodeType.ProfitAndLossRecord;
                case NodeType.BALANCESHEET:
                case NodeType.BalanceSheet:
                case NodeType.BalanceSheetVariance:
                case NodeType.EliminationBS:
                    return NodeType.BalanceSheetRecord;
                default:
                    return null;
            }
        }
    }
}
