namespace Dalrilia.Common
{
    /// <summary>
    /// The node types that stand for a category of node. A category is itself a NodeType, so it is
    /// compared with, and switched on beside, the node types; the containers come first, so a
    /// category at or below Grouper holds other nodes.
    /// </summary>
    public static class NodeTypeCategory
    {
        public const NodeType Forecast = NodeType.Forecast;

        public const NodeType Group = NodeType.Group;

        public const NodeType Grouper = NodeType.Grouper;

        public const NodeType Record = NodeType.Record;

        public const NodeType ASSUMPTION = NodeType.ASSUMPTION;

        public const NodeType DEPARTMENT = NodeType.DEPARTMENT;

        public const NodeType Unknown = NodeType.Unknown;
    }
}
