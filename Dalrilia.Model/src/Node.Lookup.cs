namespace Dalrilia.Model
{
    using System.Collections.Generic;

    /// <summary>The nodes loaded so far, by their id.</summary>
    public partial class Node
    {
        private static readonly Dictionary<int, Node> nodes = new Dictionary<int, Node>();

        /// <summary>The loaded node with that id, or null.</summary>
        public static Node GetNode(int? nodeId)
        {
            Node node;
            return nodeId.HasValue && nodes.TryGetValue(nodeId.Value, out node) ? node : null;
        }

        /// <summary>Forgets every loaded node, as when another database is chosen.</summary>
        public static void ClearCache()
        {
            nodes.Clear();
        }

        /// <summary>Makes the node known to GetNode under its id.</summary>
        public static void Register(Node node)
        {
            nodes[node.NodeId.Value] = node;
        }
    }
}
