namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dalrilia.Common;
    using Dalrilia.DataAccessLayer;

    /// <summary>
    /// A place in the forecast tree. Known from its callers in the Dalrilia client only: flags and
    /// names keep what they are given; the moves, names and loading below work on the loaded tree.
    /// </summary>
    public partial class Node : IDbTable
    {
        public Node(params object[] args)
        {
        }

        /// <summary>A new node of the type, holding a new entity of its class, at the end of the parent's children.</summary>
        public Node(Node parent, NodeType nodeType)
        {
            NodeType = nodeType;
            ForecastEntity = EntityFactory.NewEntity(nodeType);
            ForecastEntity.Node = this;
            parent.AddChild(this);
        }

        public bool CanAddDepartment
        {
            get { return ForecastEntity is ICanAddDepartment; }
        }

        public bool CanAddFolder
        {
            get { return ForecastEntity is ICanAddFolder; }
        }

        public bool CanAddRecord
        {
            get { return ForecastEntity is ICanAddRecord; }
        }

        public bool CanAddSection
        {
            get { return ForecastEntity is ICanAddSection; }
        }

        /// <summary>Whether the entity may be deleted and nothing refers to the node.</summary>
        public bool CanDelete
        {
            get { return ForecastEntity != null && ForecastEntity.CanDelete && !IsReferenced; }
        }

        /// <summary>Whether the node sits in a folder that it can leave for the folder's parent.</summary>
        public bool CanLevelUp
        {
            get { return Parent != null && Parent.Parent != null && Parent.NodeTypeCategory == NodeType.Folder; }
        }

        public bool CanMoveDown
        {
            get { return Parent != null && OrderIndex < Parent.children.Count - 1; }
        }

        public bool CanMoveUp
        {
            get { return Parent != null && OrderIndex > 0; }
        }

        public string Custom1 { get; set; }

        public string Custom2 { get; set; }

        public string Custom3 { get; set; }

        /// <summary>Type, id and name, for tracing.</summary>
        public string DebugName
        {
            get { return NodeType + " " + NodeId + " " + Name; }
        }

        public string Description { get; set; }

        /// <summary>The entity the node holds (the same as ForecastEntity).</summary>
        public ForecastEntity Entity
        {
            get { return ForecastEntity; }
            set { ForecastEntity = value; }
        }

        public ForecastEntity ForecastEntity { get; set; }

        public int? Id
        {
            get { return NodeId; }
        }

        public bool IsImporting { get; set; }

        public bool IsReferenced { get; set; }

        public string Name { get; set; }

        public int? NodeId { get; set; }

        public NodeType NodeType { get; set; }

        /// <summary>The node's place among its siblings.</summary>
        public int OrderIndex
        {
            get { return Parent == null ? 0 : Parent.children.IndexOf(this); }
        }

        public Node ParentNode
        {
            get { return Parent; }
        }

        /// <summary>The node's ancestors, nearest first.</summary>
        public IEnumerable<Node> ParentNodes
        {
            get
            {
                for (Node parent = Parent; parent != null; parent = parent.Parent)
                {
                    yield return parent;
                }
            }
        }

        /// <summary>The top of the tree, above every forecast.</summary>
        public static Node ROOT { get; set; } = new Node { Name = "Root", NodeType = NodeType.Unknown };

        /// <summary>Takes the node and everything below it out of the tree, and out of the database in use.</summary>
        public void DeleteTree()
        {
            Remove(DalriliaDb.IsValid);
        }

        private void Remove(bool fromDatabase)
        {
            foreach (Node child in children.ToList())
            {
                child.Remove(fromDatabase);
            }

            if (fromDatabase && NodeId.HasValue)
            {
                DalriliaDb.DeleteNode(NodeId.Value);
            }

            if (Parent != null)
            {
                Parent.children.Remove(this);
                Parent = null;
            }

            if (NodeId.HasValue)
            {
                nodes.Remove(NodeId.Value);
            }

            if (ForecastEntity != null)
            {
                ForecastEntity.IsDeleted = true;
            }
        }

        /// <summary>The nearest ancestor (or the node itself) of the type or category, or null.</summary>
        public Node GetParentNodeOfType(NodeType nodeType)
        {
            for (Node node = this; node != null; node = node.Parent)
            {
                if (node.NodeType == nodeType || node.NodeTypeCategory == nodeType)
                {
                    return node;
                }
            }

            return null;
        }

        /// <summary>The name, or the name with the first free " (n)" after it, among the node's siblings.</summary>
        public string GetUniqueSiblingName(string name)
        {
            string unique = name;
            for (int i = 2; !IsUniqueSiblingName(unique); i++)
            {
                unique = name + " (" + i + ")";
            }

            return unique;
        }

        /// <summary>The sections and folders of the node's forecast that can take it, its own parent aside.</summary>
        public List<Node> GetValidParents()
        {
            Node forecast = GetParentNodeOfType(NodeType.Forecast);
            if (forecast == null)
            {
                return new List<Node>();
            }

            return forecast.GetNodesOfType(Enum.GetValues(typeof(NodeType)).Cast<NodeType>().Where(t => EntityFactory.GetCategory(t) == NodeType.Section || EntityFactory.GetCategory(t) == NodeType.Folder).ToArray())
                .Where(n => n != Parent && n != this && !n.ParentNodes.Contains(this)).ToList();
        }

        /// <summary>Whether no child of the parent has the name (case aside).</summary>
        public static bool IsUniqueChildrenName(string name, Node parent)
        {
            return !parent.children.Any(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Whether no other child of the node's parent has the name (case aside).</summary>
        public bool IsUniqueSiblingName(string name)
        {
            return Parent == null || !Parent.children.Any(c => c != this && string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Moves the node up one level, to just after its former parent.</summary>
        public void LevelUp()
        {
            Node parent = Parent;
            if (parent == null || parent.Parent == null)
            {
                return;
            }

            Node grandParent = parent.Parent;
            AddChild(grandParent, grandParent.children.IndexOf(parent) + 1);
        }

        /// <summary>
        /// Loads the tree below the node from the database (when it is reached), making each node
        /// known to GetNode (a record's budget-data node is the record's, not a child; a new record takes its codes, a new consolidation its forecasts); with refresh the node's children are taken off first and hung again as
        /// the database has them, the nodes already known keeping their entities (open forecasts stay open).
        /// </summary>
        public static void LoadTree(Node root, bool refresh)
        {
            if (!DalriliaDb.IsValid)
            {
                return;
            }

            if (refresh)
            {
                foreach (Node child in root.children.ToList())
                {
                    child.Parent = null;
                }

                root.children.Clear();
            }

            System.Data.DataTable rows = DalriliaDb.GetNodes();
            Dictionary<int, Node> read = new Dictionary<int, Node>();
            List<Consolidation> consolidations = new List<Consolidation>();
            foreach (System.Data.DataRow row in rows.Rows)
            {
                int id = (int)row["ID"];
                Node node = GetNode(id) ?? new Node { NodeId = id };
                node.Name = (string)row["Name"];
                node.NodeType = (NodeType)(int)row["NodeType"];
                if (node.ForecastEntity == null)
                {
                    node.ForecastEntity = EntityFactory.NewEntity(node.NodeType);
                    node.ForecastEntity.Node = node;
                    node.ForecastEntity.NodeId = id;
                    node.ForecastEntity.Name = node.Name;
                    if (node.ForecastEntity is Consolidation)
                    {
                        consolidations.Add((Consolidation)node.ForecastEntity);
                    }

                    Record record = node.ForecastEntity as Record;
                    if (record != null)
                    {
                        record.RecordCode01 = row["RecordCode01"] as string;
                        record.RecordCode02 = row["RecordCode02"] as string;
                        record.RecordCode03 = row["RecordCode03"] as string;
                        record.FullGLCode = row["FullGLCode"] as string;
                    }
                }

                Register(node);
                read[id] = node;
            }

            foreach (System.Data.DataRow row in rows.Rows)
            {
                Node node = read[(int)row["ID"]];
                Node parent = row["ParentID"] is DBNull ? ROOT : GetNode((int)row["ParentID"]);
                if (node.NodeType == NodeType.BudgetData && parent != null && parent.ForecastEntity is Record)
                {
                    ((Record)parent.ForecastEntity).BudgetDataNode = node;
                }
                else if (parent != null && node.Parent != parent && (parent == root || parent.ParentNodes.Contains(root)))
                {
                    parent.AddChild(node);
                }
            }

            System.Data.DataTable members = consolidations.Count == 0 ? null : DalriliaDb.GetConsolidations();
            foreach (Consolidation consolidation in consolidations)
            {
                consolidation.ReadMembers(members.Rows.Cast<System.Data.DataRow>().Where(r => (int)r["ID"] == consolidation.NodeId));
            }
        }

        /// <summary>Swaps the node with the sibling below it.</summary>
        public void MoveDown()
        {
            if (Parent != null && OrderIndex < Parent.children.Count - 1)
            {
                AddChild(Parent, OrderIndex + 1);
            }
        }

        /// <summary>Moves the record to the end of another folder or section.</summary>
        public void MoveRecordTo(Node destination)
        {
            destination.AddChild(this);
            if (ForecastEntity != null && destination.ForecastEntity != null)
            {
                ForecastEntity.ParentEntity = destination.ForecastEntity;
            }
        }

        /// <summary>Swaps the node with the sibling above it.</summary>
        public void MoveUp()
        {
            if (Parent != null && OrderIndex > 0)
            {
                AddChild(Parent, OrderIndex - 1);
            }
        }

        /// <summary>Puts the node under the parent at the index (or at the end).</summary>
        internal void MoveTo(Node parent, int index)
        {
            AddChild(parent, index);
        }

        private void AddChild(Node parent, int index)
        {
            if (Parent != null)
            {
                Parent.children.Remove(this);
            }

            Parent = parent;
            parent.children.Insert(Math.Min(index, parent.children.Count), this);
        }
    }
}
