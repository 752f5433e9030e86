// Stand-in for the tree controls of the Aml.Toolkit library (not served): a TreeView of the CAEX
// nodes and its search box. They draw nothing of their own. The tree tells its tree view model that
// it is its view, each node the item that shows it, and hands the nodes dragged onto its items to
// the tree view model's drop hooks.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Aml.Toolkit.ViewModel;

namespace Aml.Toolkit.View
{
    /// <summary>Shows the nodes of an AMLTreeViewModel.</summary>
    public class AMLTreeView : TreeView
    {
        private Point _pressedAt;
        private AMLNodeViewModel _pressed;

        public AMLTreeView()
        {
            AllowDrop = true;
            DataContextChanged += (s, e) =>
            {
                if (e.NewValue is AMLTreeViewModel tree)
                    tree.View = this;
            };
        }

        protected override DependencyObject GetContainerForItemOverride() => new AMLTreeViewItem();

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            AMLTreeViewItem.Show(element, item);
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            _pressedAt = e.GetPosition(this);
            _pressed = (e.OriginalSource as FrameworkElement)?.DataContext as AMLNodeViewModel;
            base.OnPreviewMouseLeftButtonDown(e);
        }

        /// <summary>A move with the button held on a node drags it.</summary>
        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            base.OnPreviewMouseMove(e);
            var moved = e.GetPosition(this) - _pressedAt;
            if (e.LeftButton == MouseButtonState.Pressed && _pressed is AMLNodeViewModel node
                && (Math.Abs(moved.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(moved.Y) > SystemParameters.MinimumVerticalDragDistance))
            {
                _pressed = null;
                DragDrop.DoDragDrop(this, new DataObject(typeof(AMLNodeViewModel), node), DragDropEffects.Copy | DragDropEffects.Move);
            }
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            e.Effects = Drop(e, false) ? DragDropEffects.Copy : DragDropEffects.None;
            e.Handled = true;
        }

        protected override void OnDrop(DragEventArgs e)
        {
            Drop(e, true);
            e.Handled = true;
        }

        /// <summary>Whether the dragged node may be dropped on the node under the mouse (else on the root); with execute, drops it.</summary>
        private bool Drop(DragEventArgs e, bool execute)
        {
            var tree = DataContext as AMLTreeViewModel;
            var source = e.Data.GetData(typeof(AMLNodeViewModel)) as AMLNodeViewModel;
            var target = (e.OriginalSource as FrameworkElement)?.DataContext as AMLNodeViewModel ?? tree?.Root;
            if (tree == null || source == null || !tree.DragDropCanExecute(tree, source, target))
                return false;
            if (execute)
                tree.DragDropExecute(tree, source, target);
            return true;
        }
    }

    /// <summary>An item of the tree; it and its own items tell their nodes that they show them.</summary>
    public class AMLTreeViewItem : TreeViewItem
    {
        internal static void Show(DependencyObject element, object item)
        {
            if (item is AMLNodeViewModel node)
                node.TreeViewItem = (TreeViewItem)element;
        }

        protected override DependencyObject GetContainerForItemOverride() => new AMLTreeViewItem();

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            Show(element, item);
        }
    }

    /// <summary>The search box above an AMLTreeView.</summary>
    public class AMLTreeViewSearch : Control
    {
    }
}
