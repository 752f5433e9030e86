/*
 * Code-behind for a tree explorer that keeps the tree's active item and the view model's
 * SelectedItemVM in step. Dragging with the left button starts a drag of the active node. Alt+Up
 * and Alt+Down ask the active item's view model to move itself. A combo selection activates the
 * matching tree item. A right-click activates the node under the pointer, and the context menu
 * then makes that node the only selected one and stores it in clickedNode.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Dalrilia.ViewModel;
using Infragistics.Controls.Menus;
using System.Linq;
using System;
using System.Windows.Input;
using Dalrilia.Model;
using Infragistics.Controls.Editors;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for a ForecastExplorerView.xaml.cs
    /// </summary>

    public partial class ForecastExplorerView : UserControl
    {
        #region Constructor

        public ForecastExplorerView()
        {
            this.InitializeComponent();
        }
        #endregion // Constructor

        #region DragAndDrop
        private void TreeView_DragEnter(object sender, DragEventArgs e)
        {
        }

        private void TreeView_DragLeave(object sender, DragEventArgs e)
        {
        }

        private void TreeView_DragOver(object sender, DragEventArgs e)
        {
        }

        private void TreeView_Drop(object sender, DragEventArgs e)
        {
        }

        private void TreeView_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
        }

        private void TreeView_MouseMove(object sender, MouseEventArgs e)
        {
            // A drag starts only while the left button is held and a node is active. DoDragDrop
            // does not return until the drag operation ends.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                if (TreeView.ActiveNode == null)
                {
                    return;
                }

                DragDrop.DoDragDrop(TreeView, TreeView.ActiveNode, DragDropEffects.All);
            }
        }

        private void TreeView_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void TreeView_KeyDown(object sender, KeyEventArgs e)

        {
            
            // The check is for an exact match, so Alt combined with Shift or Ctrl does nothing
            // here. While Alt is held, WPF reports arrow keys through SystemKey rather than Key.
            if(Keyboard.Modifiers == ModifierKeys.Alt)
            {
                // The ?. skips the move when no item is active, but an active item of any other
                // type makes the cast throw.
                if (e.SystemKey == Key.Up)
                {
                    ((TreeViewItemViewModel)((XamDataTree)sender).ActiveDataItem)?.MoveDataUp();
                }
                else if (e.SystemKey == Key.Down)
                {
                    ((TreeViewItemViewModel)((XamDataTree)sender).ActiveDataItem)?.MoveDataDown();
                }
                else
                    return;
                // The key is marked handled only after an Up or Down move, so every other Alt key
                // keeps its default handling.
                e.Handled = true;
            }
        }
        #endregion

        #region Event Handlers
        private void TreeView_GotMouseCapture(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// This pushes the newly active tree item into the view model's SelectedItemVM. It assumes
        /// the data context is a ForecastExplorerViewModel.
        /// </summary>
        private void TreeView_ActiveNodeChanged(object sender, ActiveNodeChangedEventArgs e)
        {
            ((ForecastExplorerViewModel)((Control)sender).DataContext).SelectedItemVM = (TreeViewItemViewModel)((XamDataTree)sender).ActiveDataItem;
        }

        private void autoCompleteCombo_SelectionChanged(object sender, Infragistics.Controls.Editors.SelectionChangedEventArgs e)
        {
            // The chosen Node is mapped through ViewModelFactory to its tree view model, which
            // then becomes the tree's active item.
            this.TreeView.ActiveDataItem = ViewModelFactory.GetViewModel<TreeViewItemViewModel, Node>((Node)((XamComboEditor)sender).SelectedItem);
        }

        private void autoCompleteCombo_GotFocus(object sender, RoutedEventArgs e)
        {
        }

        private void XamContextMenu_ItemClicked(object sender, ItemClickedEventArgs e)
        {

        }

        private void XamContextMenu_Opening(object sender, OpeningEventArgs e)
        {
            XamDataTreeNodeControl clickedDataTreeNodeElement = e.GetClickedElements<XamDataTreeNodeControl>().Cast<XamDataTreeNodeControl>().FirstOrDefault();
            // The menu opens only for a click on a node that belongs to a tree. The existing
            // selection is replaced with that node alone.
            if (clickedDataTreeNodeElement != null && clickedDataTreeNodeElement.Node != null && clickedDataTreeNodeElement.Node.NodeLayout != null && clickedDataTreeNodeElement.Node.NodeLayout.Tree != null)
            {
                clickedNode = clickedDataTreeNodeElement;

                SelectedNodesCollection selectedNodes = clickedNode.Node.NodeLayout.Tree.SelectionSettings.SelectedNodes;

                // Clear existing selection and add new selection
                selectedNodes.Clear();
                selectedNodes.Add(clickedNode.Node);
            }
            else
            {
                // A click on empty space clears clickedNode and cancels the menu.
                clickedNode = null;
                // prevent the context menu from opening
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Set only in XamContextMenu_Opening. The local variable in TreeView_MouseRightButtonDown
        /// shadows this field and never changes it.
        /// </summary>
        XamDataTreeNodeControl clickedNode;

        private void XamMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void TreeView_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The search walks up the visual tree from the element that was hit to the node
            // control that encloses it. Marking the event handled stops it from routing any
            // further.
            XamDataTreeNodeControl clickedNode = ViewUtilities.VisualUpwardSearch<XamDataTreeNodeControl>(e.OriginalSource as DependencyObject);
            if (clickedNode != null)
            {
                ((XamDataTree)sender).ActiveNode = clickedNode.Node;
                e.Handled = true;
            }
        }

        private void TreeView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Any data context that is not a FormulaExplorerViewModel makes the double-click do
            // nothing.
            if (this.DataContext is FormulaExplorerViewModel)
            {
                ((FormulaExplorerViewModel)this.DataContext).DoubleClicked();
            }
        }
        #endregion
    }
}
