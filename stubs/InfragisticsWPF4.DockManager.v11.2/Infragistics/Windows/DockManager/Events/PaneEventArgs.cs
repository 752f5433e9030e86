// Stand-in for the Infragistics WPF v11.2 dock manager's event arguments (Infragistics.Windows.DockManager.Events),
// which no served package provides.
using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Windows.DockManager.Events
{
    public class PaneClosingEventArgs : RoutedEventArgs
    {
        public bool Cancel { get; set; }
    }

    public class PaneClosedEventArgs : RoutedEventArgs
    {
    }

    /// <summary>The options menu of a pane, whose items a handler may change.</summary>
    public class PaneOptionsMenuOpeningEventArgs : RoutedEventArgs
    {
        private readonly ContextMenu _menu;

        public PaneOptionsMenuOpeningEventArgs(ContextMenu menu)
        {
            _menu = menu;
        }

        public ItemCollection Items
        {
            get { return _menu.Items; }
        }
    }

    /// <summary>The files menu of a tab group, whose items a handler may change.</summary>
    public class FilesMenuOpeningEventArgs : RoutedEventArgs
    {
        private readonly ContextMenu _menu;

        public FilesMenuOpeningEventArgs(ContextMenu menu)
        {
            _menu = menu;
        }

        public ItemCollection Items
        {
            get { return _menu.Items; }
        }
    }

    public class PaneDragOverEventArgs : RoutedEventArgs
    {
        public bool IsValidDragAction { get; set; }
    }
}
