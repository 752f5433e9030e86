namespace Dalrilia.Model
{
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>A node's place in the forecast tree.</summary>
    public partial class Node
    {
        private readonly List<Node> children = new List<Node>();

        public Node Parent { get; private set; }

        /// <summary>The node's category (EntityFactory.GetCategory).</summary>
        public NodeType NodeTypeCategory
        {
            get { return EntityFactory.GetCategory(NodeType); }
        }

        public List<Node> Children
        {
            get { return children; }
        }

        /// <summary>Puts the child under this node, taking it from its former parent.</summary>
        public void AddChild(Node child)
        {
            if (child.Parent != null)
            {
                child.Parent.children.Remove(child);
            }

            child.Parent = this;
            children.Add(child);
        }

        /// <summary>The nodes below this one, at any depth, whose type is one of the given types.</summary>
        public List<Node> GetNodesOfType(params NodeType[] types)
        {
            List<Node> found = new List<Node>();
            foreach (Node child in children)
            {
                if (System.Array.IndexOf(types, child.NodeType) >= 0)
                {
                    found.Add(child);
                }

                found.AddRange(child.GetNodesOfType(types));
            }

            return found;
        }

        /// <summary>The nodes of the given types below the node with that id; none if it is not loaded.</summary>
        public static List<Node> GetNodesOfType(int? nodeId, params NodeType[] types)
        {
            Node node = GetNode(nodeId);
            return node == null ? new List<Node>() : node.GetNodesOfType(types);
        }
    }
}
