// Stand-in for the tree view models of the Aml.Toolkit library (not served): a tree of node view
// models over the CAEX XML elements of the given tag names, with selection, expansion, node commands
// (paste by default, through the tree's paste hooks), drop hooks and change events.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using System.Xml.Linq;
using Aml.Engine.CAEX;
using Aml.Engine.CAEX.Commands;

namespace Aml.Toolkit.ViewModel
{
    /// <summary>Tells of a node.</summary>
    public class AmlNodeEventArgs : EventArgs
    {
        public AmlNodeEventArgs(AMLNodeViewModel node) => Node = node;
        public AMLNodeViewModel Node { get; }

        /// <summary>The node the event comes from (the same as Node).</summary>
        public AMLNodeViewModel Source => Node;
    }

    /// <summary>A command offered on a tree node; a group command holds sub-commands.</summary>
    public class AMLNodeCommand : INotifyPropertyChanged
    {
        private bool _isEnabled = true;

        public AMLNodeCommand() { }

        public AMLNodeCommand(ICommand command) => Command = command;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name { get; set; }
        public ICommand Command { get; set; }
        public object Parameter { get; set; }
        public int Identifier { get; set; }
        public string Info { get; set; }
        public ObservableCollection<AMLNodeCommand> Commands { get; } = new ObservableCollection<AMLNodeCommand>();

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                _isEnabled = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsEnabled)));
            }
        }
    }

    /// <summary>A node of the tree: one CAEX element.</summary>
    public class AMLNodeViewModel : INotifyPropertyChanged
    {
        private bool _isExpanded;
        private bool _isSelected;
        private ObservableCollection<AMLNodeViewModel> _children;

        public AMLNodeViewModel(AMLNodeViewModel parent, XElement node, AMLTreeViewModel tree)
        {
            Parent = parent;
            CAEXNode = node;
            Tree = tree;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public AMLNodeViewModel Parent { get; }
        public XElement CAEXNode { get; }
        public AMLTreeViewModel Tree { get; }
        public CAEXWrapper CAEXObject => CAEXFactory.Wrap(CAEXNode);
        public string Name => (string)CAEXNode.Attribute("Name") ?? CAEXNode.Name.LocalName;
        public ObservableCollection<AMLNodeCommand> Commands => Tree?.Commands;

        /// <summary>True for nodes shown as inherited from a base class.</summary>
        public bool IsDerived { get; set; }
        public bool ShowInheritance { get; set; }
        public bool ShowMirrorData { get; set; }

        public ObservableCollection<AMLNodeViewModel> Children =>
            _children ?? (_children = new ObservableCollection<AMLNodeViewModel>(Tree.ModelChilds(this).Select(e => Tree.CreateNode(this, e))));

        public bool IsExpanded { get => _isExpanded; set => Set(ref _isExpanded, value); }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (Set(ref _isSelected, value) && value && Tree != null)
                    Tree.SelectedNode = this;
            }
        }

        /// <summary>Rebuilds the children from the XML.</summary>
        public void RefreshTree()
        {
            _children = null;
            OnPropertyChanged(nameof(Children));
        }

        /// <summary>Rebuilds the children (and, with recursive, those of the expanded children); with expand, opens the node.</summary>
        public void RefreshTree(bool expand, bool recursive)
        {
            var expanded = recursive && _children != null ? _children.Where(c => c.IsExpanded).Select(c => c.CAEXNode).ToList() : null;
            RefreshTree();
            if (expand)
                IsExpanded = true;
            if (expanded != null)
                foreach (var child in Children.Where(c => expanded.Contains(c.CAEXNode)))
                    child.RefreshTree(true, true);
        }

        /// <summary>True while the node's name is being edited in the tree.</summary>
        public bool IsInEditMode { get => _isInEditMode; set => Set(ref _isInEditMode, value); }

        private bool _isInEditMode;

        /// <summary>The tree view item that shows the node, once the view made it.</summary>
        public System.Windows.Controls.TreeViewItem TreeViewItem
        {
            get => (System.Windows.Controls.TreeViewItem)_treeViewItem;
            set => _treeViewItem = value;
        }

        // Kept as object, so the node's layout names no type of the WPF framework assembly.
        private object _treeViewItem;

        protected bool Set<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            OnPropertyChanged(name);
            return true;
        }

        protected void OnPropertyChanged(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }

    /// <summary>A node of an inherited element, shown under the class that inherits it.</summary>
    public class AMLNodeInheritable : AMLNodeViewModel
    {
        public AMLNodeInheritable(AMLNodeViewModel parent, XElement node, AMLTreeViewModel tree) : base(parent, node, tree)
        {
            IsDerived = true;
        }
    }

    /// <summary>A node that groups nodes of the tree under a caption (no CAEX element of its own).</summary>
    public class AMLNodeGroupViewModel : AMLNodeViewModel
    {
        public AMLNodeGroupViewModel(AMLNodeViewModel parent, XElement node, AMLTreeViewModel tree) : base(parent, node, tree)
        {
        }
    }

    /// <summary>The tree of the CAEX elements with the given tag names under a root element.</summary>
    public class AMLTreeViewModel : INotifyPropertyChanged
    {
        private AMLNodeViewModel _selectedNode;
        private bool _isExpanded;

        public AMLTreeViewModel(XElement rootNode, HashSet<string> caexTagNames)
        {
            CAEXTagNames = caexTagNames;
            Root = new AMLNodeViewModel(null, rootNode, this);
            Commands.Add(new AMLNodeCommand(new NodeCommand(PasteCommandExecute, PasteCommandCanExecute)) { Name = "Paste" });
            rootNode.Changed += (s, e) => OnCAEXElementChanged(s, new CAEXElementChangeEventArgs(s as XElement ?? (s as XObject)?.Parent,
                e.ObjectChange == XObjectChange.Add ? ChangeModes.Appended : e.ObjectChange == XObjectChange.Remove ? ChangeModes.Deleted : ChangeModes.VariableChange));
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler<AmlNodeEventArgs> SelectionChanged;
        public event EventHandler<AmlNodeEventArgs> TreeUpdated;

        public HashSet<string> CAEXTagNames { get; }
        public AMLNodeViewModel Root { get; }
        /// <summary>The commands offered on the tree's nodes; paste to begin with.</summary>
        public ObservableCollection<AMLNodeCommand> Commands { get; } = new ObservableCollection<AMLNodeCommand>();
        public virtual string DisplayName { get; set; }
        public System.Windows.DependencyObject View { get; set; }

        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                _isExpanded = value;
                Root.IsExpanded = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsExpanded)));
            }
        }

        public AMLNodeViewModel SelectedNode
        {
            get => _selectedNode;
            set
            {
                if (_selectedNode == value)
                    return;
                _selectedNode = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SelectedNode)));
                SelectionChanged?.Invoke(this, new AmlNodeEventArgs(value));
            }
        }

        /// <summary>The child elements shown under a node: those with one of the tree's tag names.</summary>
        public virtual IEnumerable<XElement> ModelChilds(AMLNodeViewModel node) =>
            node.CAEXNode.Elements().Where(e => CAEXTagNames.Contains(e.Name.LocalName));

        internal AMLNodeViewModel CreateNode(AMLNodeViewModel parent, XElement element) => new AMLNodeViewModel(parent, element, this);

        /// <summary>Refreshes the node of the changed element and tells the listeners.</summary>
        protected virtual void OnCAEXElementChanged(object sender, CAEXElementChangeEventArgs e)
        {
            var node = Find(Root, e.CAEXElement) ?? Root;
            node.RefreshTree();
            TreeUpdated?.Invoke(this, new AmlNodeEventArgs(node));
        }

        /// <summary>The node of the changed element, else the node of its parent element.</summary>
        protected AMLNodeViewModel ChangedTreeNode(CAEXElementChangeEventArgs e) =>
            Find(Root, e.CAEXElement) ?? Find(Root, e.CAEXElement?.Parent);

        /// <summary>The node of the element among the nodes made so far; null when there is none.</summary>
        public AMLNodeViewModel FindNode(XElement element) => Find(Root, element);

        private static AMLNodeViewModel Find(AMLNodeViewModel node, XElement element)
        {
            if (element == null)
                return null;
            if (node.CAEXNode == element)
                return node;
            return node.Children.Select(c => Find(c, element)).FirstOrDefault(n => n != null);
        }

        public void RaisePropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        protected virtual bool PasteCommandCanExecute(object parameter) => false;

        protected virtual void PasteCommandExecute(object parameter) { }

        /// <summary>Whether the source node may be dropped on the target node of the tree; the tree view asks it.</summary>
        public virtual bool DragDropCanExecute(AMLTreeViewModel tree, AMLNodeViewModel source, AMLNodeViewModel target) => false;

        /// <summary>Drops the source node on the target node of the tree; the tree view hands its drops here.</summary>
        public virtual void DragDropExecute(AMLTreeViewModel tree, AMLNodeViewModel source, AMLNodeViewModel target) { }

        /// <summary>A node command that calls the tree's hooks.</summary>
        private sealed class NodeCommand : ICommand
        {
            private readonly Action<object> _execute;
            private readonly Predicate<object> _canExecute;

            public NodeCommand(Action<object> execute, Predicate<object> canExecute)
            {
                _execute = execute;
                _canExecute = canExecute;
            }

            public event EventHandler CanExecuteChanged
            {
                add => CommandManager.RequerySuggested += value;
                remove => CommandManager.RequerySuggested -= value;
            }

            public bool CanExecute(object parameter) => _canExecute(parameter);

            public void Execute(object parameter) => _execute(parameter);
        }
    }
}
