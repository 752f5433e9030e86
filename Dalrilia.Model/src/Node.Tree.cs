namespace Dalrilia.Model
{
    using System.Collections.Generic;

    /// <summary>A node's place in the forecast tree.</summary>
    public partial class Node
    {
        private readonly List<Node> children = new List<Node>();

        public Node Parent { get; private set; }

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
    }
}
