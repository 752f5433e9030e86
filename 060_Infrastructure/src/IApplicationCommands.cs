/*
 * Contract for opening and closing shell views, given a view type with a title, a ready element
 * with a title, or a tree-view item.
 */
namespace Infrastructure
{
    using System.Windows;
    using System.Windows.Controls;

    public interface IApplicationCommands
    {
        void CloseView(object view);

        void OpenView(string title, System.Type viewType);

        void OpenView(string title, UIElement viewToOpen);

        void OpenView(TreeViewItem treeviewItem);
    }
}
