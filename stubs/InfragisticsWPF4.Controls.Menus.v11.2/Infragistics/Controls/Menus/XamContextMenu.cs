// Stand-in for the Infragistics WPF context menu (Infragistics.Controls.Menus, InfragisticsWPF4.Controls.Menus.v11.2),
// which no served package provides: a menu (it draws nothing) attached to an element through
// ContextMenuService.Manager, with a cancellable Opening event and ItemClicked.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Infragistics.Controls.Menus
{
    public class XamContextMenu : ItemsControl
    {
        public PlacementMode Placement { get; set; }

        /// <summary>The element the menu opens for.</summary>
        public UIElement PlacementTargetResolved { get; internal set; }

        public bool IsOpen { get; private set; }

        public event EventHandler<OpeningEventArgs> Opening;

        public event EventHandler<ItemClickedEventArgs> ItemClicked;

        /// <summary>Opens the menu for a target, with the elements under the pointer; an Opening handler may cancel.</summary>
        public bool Open(UIElement target, IEnumerable<UIElement> clickedElements)
        {
            PlacementTargetResolved = target;
            OpeningEventArgs e = new OpeningEventArgs(clickedElements);
            Opening?.Invoke(this, e);
            IsOpen = !e.Cancel;
            return IsOpen;
        }

        public void OnItemClicked(XamMenuItem item)
        {
            IsOpen = false;
            ItemClicked?.Invoke(this, new ItemClickedEventArgs { Item = item });
            item.OnClick();
        }
    }

    public class XamMenuItem : HeaderedItemsControl
    {
        public event EventHandler Click;

        internal void OnClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }

    public class OpeningEventArgs : EventArgs
    {
        private readonly List<UIElement> _clicked;

        public OpeningEventArgs(IEnumerable<UIElement> clickedElements)
        {
            _clicked = clickedElements == null ? new List<UIElement>() : clickedElements.ToList();
        }

        public bool Cancel { get; set; }

        /// <summary>The elements of the given type that were under the pointer.</summary>
        public IEnumerable<T> GetClickedElements<T>()
        {
            return _clicked.OfType<T>();
        }
    }

    public class ItemClickedEventArgs : EventArgs
    {
        public XamMenuItem Item { get; internal set; }
    }

    /// <summary>Holds the context menu of an element.</summary>
    public class ContextMenuManager : DependencyObject
    {
        public XamContextMenu ContextMenu { get; set; }
    }

    public static class ContextMenuService
    {
        public static readonly DependencyProperty ManagerProperty = DependencyProperty.RegisterAttached(
            "Manager", typeof(ContextMenuManager), typeof(ContextMenuService), new PropertyMetadata(null));

        public static ContextMenuManager GetManager(DependencyObject element)
        {
            return (ContextMenuManager)element.GetValue(ManagerProperty);
        }

        public static void SetManager(DependencyObject element, ContextMenuManager value)
        {
            element.SetValue(ManagerProperty, value);
        }
    }
}
