// Stand-in for the Infragistics WPF v11.2 tab control (Infragistics.Windows.Controls, InfragisticsWPF4.v11.2),
// which no served package provides: a WPF TabControl whose TabItemEx items raise a cancellable Closing event.
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.Controls.Events;

namespace Infragistics.Windows.Controls
{
    public class XamTabControl : TabControl
    {
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new TabItemEx();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is TabItemEx;
        }
    }

    public class TabItemEx : TabItem
    {
        public static readonly RoutedEvent ClosingEvent = EventManager.RegisterRoutedEvent(
            "Closing", RoutingStrategy.Bubble, typeof(TabClosingEventHandler), typeof(TabItemEx));

        /// <summary>
        /// Nothing in this stub raises Closing, and no tab has a close button, unlike Infragistics'
        /// TabItemEx, where closing a tab raises it and a true Cancel keeps the tab.
        /// </summary>
        public event TabClosingEventHandler Closing
        {
            add { AddHandler(ClosingEvent, value); }
            remove { RemoveHandler(ClosingEvent, value); }
        }

        public static void AddClosingHandler(DependencyObject element, TabClosingEventHandler handler)
        {
            ((UIElement)element).AddHandler(ClosingEvent, handler);
        }

        public static void RemoveClosingHandler(DependencyObject element, TabClosingEventHandler handler)
        {
            ((UIElement)element).RemoveHandler(ClosingEvent, handler);
        }
    }

    /// <summary>The arrow a column header shows for its sort direction.</summary>
    public class SortIndicator : Control
    {
        public System.ComponentModel.ListSortDirection SortStatus { get; set; }
    }

    public delegate void TabClosingEventHandler(object sender, TabClosingEventArgs e);
}

namespace Infragistics.Windows.Controls.Events
{
    public class TabClosingEventArgs : RoutedEventArgs
    {
        public TabClosingEventArgs()
            : base(Infragistics.Windows.Controls.TabItemEx.ClosingEvent)
        {
        }

        public bool Cancel { get; set; }
    }
}
