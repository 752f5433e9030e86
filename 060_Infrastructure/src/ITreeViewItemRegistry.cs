/*
 * Contract that registers a tree-view item together with the view type it stands for.
 */
namespace Infrastructure
{
    using System;
    using System.Windows.Controls;

    public interface ITreeViewItemRegistry
    {
        void RegisterTreeViewItem(TreeViewItem menuItemName, Type viewType);
    }
}
