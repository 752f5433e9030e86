/*
 * Base tree-node view model. Each node holds its parent and an observable list of children, and
 * expanding a node also expands all its ancestors. Selection is tracked on the root's
 * SelectedItem, so selecting one node deselects the previous one through the root.
 * ExpandAllCommand and CollapseAllCommand apply SetAllIsExpanded down the whole subtree.
 * RefreshFolders and Refresh do nothing here, and subclasses such as the tree builder override
 * them.
 */
using Dalrilia.Model;
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace Dalrilia.ViewModel
{
    /// <summary>
    /// A TreeViewItem class that declares the root nodes of the trees
    /// </summary>
    public class IntegrationTreeViewItemViewModel : IntegrationViewModelBase
    {
        /// <summary>
        /// Only meaningful on the root node; descendants set it through their IsSelected setter.
        /// </summary>
        IntegrationTreeViewItemViewModel _selectedItem;

        protected readonly ObservableCollection<IntegrationTreeViewItemViewModel> _children;
        protected IntegrationTreeViewItemViewModel _parent;

        bool _isExpanded;
        bool _isSelected;

        RelayCommand _expandAllCommand;
        RelayCommand _collapseAllCommand;

        public IntegrationTreeViewItemViewModel SelectedItem
        {
            get { return _selectedItem; }
            // Deselecting the old item re-enters this setter with null through that item's
            // IsSelected setter. This has no further effect because the old item is already
            // unselected, and the new value is stored afterwards.
            set
            {
                if (_selectedItem == value)
                {
                    return;
                }
                if (_selectedItem != null)
                {
                    _selectedItem.IsSelected = false;
                }
                _selectedItem = value;
                OnPropertyChanged("SelectedItem");
            }
        }

        public virtual bool IsEnabled
        {
            get
            {
                return true;
            }
        }

        public IntegrationTreeViewItemViewModel(IntegrationTreeViewItemViewModel parent)
        {
            // The children list starts empty and, being readonly, is never replaced; callers clear
            // and fill it in place.
            _children = new ObservableCollection<IntegrationTreeViewItemViewModel>();
            _parent = parent;
        }
        public virtual void RefreshFolders(bool SubSectionsAsFolders)
        {
            
        }

        public ObservableCollection<IntegrationTreeViewItemViewModel> Children
        {
            get { return _children; }
        }

        /// <summary>
        /// Gets/sets whether the TreeViewItem 
        /// associated with this object is expanded.
        /// </summary>
        public virtual bool IsExpanded
        {
            get { return _isExpanded; }
            // Setting true also sets each ancestor's IsExpanded, up to the root. Setting false
            // leaves the parents as they are.
            set
            {
                if (value != _isExpanded)
                {
                    _isExpanded = value;
                    this.OnPropertyChanged("IsExpanded");
                }

                // Expand all the way up to the root.
                if (_isExpanded && _parent != null)
                {
                    _parent.IsExpanded = true;
                }
            }
        }

        /// <summary>
        /// Gets/sets whether the TreeViewItem 
        /// associated with this object is selected.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // Walks up Parent to the root and updates its SelectedItem, so that at most one
                // node per tree is recorded as selected.
                if (value != _isSelected)
                {
                    _isSelected = value;
                    IntegrationTreeViewItemViewModel root = this;
                    while (root.Parent != null)
                    {
                        root = root.Parent;
                    }
                    if (_isSelected)
                    {
                        root.SelectedItem = this;
                    }
                    else
                    {
                        root.SelectedItem = null;
                    }
                    this.OnPropertyChanged("IsSelected");
                }
            }
        }

        /// <summary>
        /// Gets whether the folder node can be selected using checkbox
        /// </summary>
        bool _isMultiSelectable;
        public bool IsMultiSelectable
        {
            get
            {
                return _isMultiSelectable;
            }
            set
            {
                if (_isMultiSelectable == value)
                {
                    return;
                }
                _isMultiSelectable = value;
                OnPropertyChanged("IsMultiSelectable");
            }
        }

        /// <summary>
        /// Gets whether the folder node was selected using checkbox
        /// </summary>
        bool _isMultiSelected;
        public bool IsMultiSelected
        {
            get
            {
                return _isMultiSelected;
            }
            set
            {
                if (_isMultiSelected == value)
                {
                    return;
                }
                // Unlike IsMultiSelectable, this setter raises no change notification.
                _isMultiSelected = value;
            }
        }

        /// <summary>
        /// Gets the logical parent of this object. 
        /// </summary>
        public IntegrationTreeViewItemViewModel Parent { get { return _parent; } set { _parent = value; } }

        /// <summary>
        /// Gets the level of this node. The root node is at level 1.
        /// </summary>
        public int NodeLevel
        {
            get
            {
                // Counts the ancestors plus one; for example, a section under the root is at level
                // 2, and an account inside a folder under that section is at level 4.
                int level = 1;
                IntegrationTreeViewItemViewModel ancestor = _parent;
                while (ancestor != null)
                {
                    ++level;
                    ancestor = ancestor._parent;
                }
                return level;
            }
        }

        private bool CanExpandAll
        {
            get
            {
                return Children.Count > 0;
            }
        }

        private bool CanCollapseAll
        {
            get
            {
                return Children.Count > 0;
            }
        }

        public System.Windows.Input.ICommand ExpandAllCommand
        {
            get
            {
                // Created lazily once. It can run only when the node has children, but calling
                // Execute directly bypasses that check.
                if (_expandAllCommand == null)
                    _expandAllCommand = new RelayCommand(param => SetAllIsExpanded(true), param => this.CanExpandAll);
                return _expandAllCommand;
            }
        }

        public System.Windows.Input.ICommand CollapseAllCommand
        {
            get
            {
                if (_collapseAllCommand == null)
                    _collapseAllCommand = new RelayCommand(param => SetAllIsExpanded(false), param => this.CanCollapseAll);
                return _collapseAllCommand;
            }
        }

        /// <summary>
        /// Sets this node, then each child recursively, depth-first. When expanding, each child
        /// also sets its parent again, which causes no notification because the parent is already
        /// expanded.
        /// </summary>
        public virtual void SetAllIsExpanded(Boolean newValue)
        {
            IsExpanded = newValue;
            foreach (IntegrationTreeViewItemViewModel x in Children)
            {
                x.SetAllIsExpanded(newValue);
            }
        }

        /// <summary>
        /// Raised when a descendant (not this object) wants all nodes in this tree to be expanded.
        /// </summary>
        public event EventHandler RequestExpandAll;

        void OnRequestExpandAll()
        {
            if (RequestExpandAll != null)
                RequestExpandAll(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised when a descendant (not this object) wants all nodes in this tree to be collapsed.
        /// </summary>
        public event EventHandler RequestCollapseAll;

        void OnRequestCollapseAll()
        {
            if (RequestCollapseAll != null)
                RequestCollapseAll(this, EventArgs.Empty);
        }

        public override void Refresh()
        {

        }

    }
}
