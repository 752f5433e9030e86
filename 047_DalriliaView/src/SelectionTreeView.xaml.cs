/*
 * Code-behind for a selection tree on a XamDataTree. On each active-node change it writes the
 * active data item to the DataContext's SelectedItemVM property, so the view model can bind to it.
 * Private helpers expand or collapse every node by walking the tree recursively.
 */
using Dalrilia.ViewModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for SelectionTreeView.xaml
    /// </summary>
    public partial class SelectionTreeView : UserControl
    {
        public SelectionTreeView()
        {
            InitializeComponent();
        }

        private void ExpandAll()
        {
            SetNodeExpandedState(TreeView.Nodes, true);
        }

        private void CollapseAll()
        {
            SetNodeExpandedState(TreeView.Nodes, false);
        }

        private void SetNodeExpandedState(
            IEnumerable<Infragistics.Controls.Menus.XamDataTreeNode> nodes, 
            bool expandNode)
        {
            // The recursion reaches every depth, so the whole subtree gets the same state; an
            // empty node list ends the walk.
            foreach (var node in nodes)
            {
                node.IsExpanded = expandNode;

                SetNodeExpandedState(node.Nodes, expandNode);
            }
        }

        private void TreeView_SelectedNodesCollectionChanged(object sender, Infragistics.Controls.Menus.NodeSelectionEventArgs e)
        {
          
        }

        private void TreeView_NodeCheckedChanged(object sender, Infragistics.Controls.Menus.NodeEventArgs e)
        {
        }

        private void TreeView_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void TreeView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
           
        }

        /// <summary>
        /// Set the active node
        /// </summary>
        private void TreeView_ActiveNodeChanged(object sender, Infragistics.Controls.Menus.ActiveNodeChangedEventArgs e)
        {
            // Set the selected item so you can use binding
            dynamic v = DataContext;
            // DataContext is dynamic, so SelectedItemVM is resolved at run time and throws if it
            // is missing; a null active item passes the cast as null, while any other item type
            // throws.
            v.SelectedItemVM = (SelectionTreeItemViewModel)((Infragistics.Controls.Menus.XamDataTree)sender).ActiveDataItem;
        }
    }
}
