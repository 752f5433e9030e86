// Stand-in for the Infragistics WPF data tree (Infragistics.Controls.Menus, InfragisticsWPF4.Controls.Menus.v11.2),
// which no served package provides: a control (it draws nothing) with a node per item of ItemsSource, the active
// node and the selected nodes, and the events that report their changes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.Controls.Menus")]

namespace Infragistics.Controls.Menus
{
    public class XamDataTree : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            "ItemsSource", typeof(IEnumerable), typeof(XamDataTree), new PropertyMetadata(null, (d, e) => ((XamDataTree)d).Rebuild()));

        private readonly XamDataTreeNodesCollection _nodes = new XamDataTreeNodesCollection();
        private readonly TreeSelectionSettings _selectionSettings;
        private readonly NodeLayout _layout;
        private XamDataTreeNode _activeNode;

        public XamDataTree()
        {
            _layout = new NodeLayout(this);
            _selectionSettings = new TreeSelectionSettings(this);
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public XamDataTreeNodesCollection Nodes
        {
            get { return _nodes; }
        }

        public TreeSelectionSettings SelectionSettings
        {
            get { return _selectionSettings; }
        }

        public XamDataTreeNode ActiveNode
        {
            get { return _activeNode; }
            set
            {
                if (ReferenceEquals(_activeNode, value)) return;
                XamDataTreeNode old = _activeNode;
                _activeNode = value;
                ActiveNodeChanged?.Invoke(this, new ActiveNodeChangedEventArgs { OriginalActiveTreeNode = old, NewActiveTreeNode = value });
            }
        }

        /// <summary>The data item of the active node; setting it activates the node of that item.</summary>
        public object ActiveDataItem
        {
            get { return _activeNode == null ? null : _activeNode.Data; }
            set { ActiveNode = Find(_nodes, value); }
        }

        public event EventHandler<ActiveNodeChangedEventArgs> ActiveNodeChanged;

        public event EventHandler<NodeEventArgs> NodeCheckedChanged;

        public event EventHandler<NodeSelectionEventArgs> SelectedNodesCollectionChanged;

        private static XamDataTreeNode Find(IEnumerable<XamDataTreeNode> nodes, object item)
        {
            foreach (XamDataTreeNode node in nodes)
            {
                if (Equals(node.Data, item)) return node;
                XamDataTreeNode found = Find(node.Nodes, item);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// The stub makes only one top-level node per item of ItemsSource and never fills any
        /// node's Nodes, so hierarchical data shows a single level unless code adds child nodes.
        /// The real XamDataTree builds its child levels from its node layouts.
        /// </summary>
        private void Rebuild()
        {
            _nodes.Clear();
            _activeNode = null;
            if (ItemsSource == null) return;
            foreach (object item in ItemsSource)
            {
                _nodes.Add(new XamDataTreeNode(item, _layout));
            }
        }

        internal void OnNodeChecked(XamDataTreeNode node)
        {
            NodeCheckedChanged?.Invoke(this, new NodeEventArgs { Node = node });
        }

        internal void OnSelectionChanged(IList<XamDataTreeNode> previous, IList<XamDataTreeNode> current)
        {
            SelectedNodesCollectionChanged?.Invoke(this, new NodeSelectionEventArgs { OriginalSelectedNodes = new ReadOnlyCollection<XamDataTreeNode>(previous), CurrentSelectedNodes = new ReadOnlyCollection<XamDataTreeNode>(current) });
        }
    }

    /// <summary>The layout of a level of nodes, and the tree it belongs to.</summary>
    public class NodeLayout
    {
        internal NodeLayout(XamDataTree tree)
        {
            Tree = tree;
        }

        public XamDataTree Tree { get; private set; }
    }

    public class XamDataTreeNode
    {
        private readonly XamDataTreeNodesCollection _nodes = new XamDataTreeNodesCollection();
        private bool? _isChecked = false;

        internal XamDataTreeNode(object data, NodeLayout layout)
        {
            Data = data;
            NodeLayout = layout;
        }

        public object Data { get; private set; }

        public NodeLayout NodeLayout { get; private set; }

        public XamDataTreeNodesCollection Nodes
        {
            get { return _nodes; }
        }

        public bool HasChildren
        {
            get { return _nodes.Count > 0; }
        }

        /// <summary>
        /// In this stub this is a plain flag: setting it shows or loads no child nodes and raises
        /// no event. Expanding a node in the real tree displays its children.
        /// </summary>
        public bool IsExpanded { get; set; }

        public bool IsActive
        {
            get { return NodeLayout != null && ReferenceEquals(NodeLayout.Tree.ActiveNode, this); }
            set { if (value && NodeLayout != null) NodeLayout.Tree.ActiveNode = this; }
        }

        public bool IsSelected
        {
            get { return NodeLayout != null && NodeLayout.Tree.SelectionSettings.SelectedNodes.Contains(this); }
        }

        public bool? IsChecked
        {
            get { return _isChecked; }
            set
            {
                if (_isChecked == value) return;
                _isChecked = value;
                if (NodeLayout != null) NodeLayout.Tree.OnNodeChecked(this);
            }
        }
    }

    public class XamDataTreeNodesCollection : Collection<XamDataTreeNode>
    {
    }

    /// <summary>The element that would show a node.</summary>
    public class XamDataTreeNodeControl : Control
    {
        public XamDataTreeNode Node { get; set; }
    }

    public class TreeSelectionSettings
    {
        private readonly SelectedNodesCollection _selected;

        internal TreeSelectionSettings(XamDataTree tree)
        {
            _selected = new SelectedNodesCollection(tree);
        }

        public SelectedNodesCollection SelectedNodes
        {
            get { return _selected; }
        }
    }

    /// <summary>The selected nodes; every change raises the tree's SelectedNodesCollectionChanged.</summary>
    public class SelectedNodesCollection : Collection<XamDataTreeNode>
    {
        private readonly XamDataTree _tree;

        internal SelectedNodesCollection(XamDataTree tree)
        {
            _tree = tree;
        }

        protected override void InsertItem(int index, XamDataTreeNode item)
        {
            List<XamDataTreeNode> previous = new List<XamDataTreeNode>(this);
            base.InsertItem(index, item);
            _tree.OnSelectionChanged(previous, new List<XamDataTreeNode>(this));
        }

        protected override void RemoveItem(int index)
        {
            List<XamDataTreeNode> previous = new List<XamDataTreeNode>(this);
            base.RemoveItem(index);
            _tree.OnSelectionChanged(previous, new List<XamDataTreeNode>(this));
        }

        protected override void ClearItems()
        {
            if (Count == 0) return;
            List<XamDataTreeNode> previous = new List<XamDataTreeNode>(this);
            base.ClearItems();
            _tree.OnSelectionChanged(previous, new List<XamDataTreeNode>());
        }
    }

    public class ActiveNodeChangedEventArgs : EventArgs
    {
        public XamDataTreeNode OriginalActiveTreeNode { get; internal set; }

        public XamDataTreeNode NewActiveTreeNode { get; internal set; }
    }

    public class NodeEventArgs : EventArgs
    {
        public XamDataTreeNode Node { get; internal set; }
    }

    public class NodeSelectionEventArgs : EventArgs
    {
        public ReadOnlyCollection<XamDataTreeNode> OriginalSelectedNodes { get; internal set; }

        public ReadOnlyCollection<XamDataTreeNode> CurrentSelectedNodes { get; internal set; }
    }
}
