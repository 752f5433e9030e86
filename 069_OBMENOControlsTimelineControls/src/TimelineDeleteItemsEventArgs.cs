/*
 * Routed event data holding a list of items; the list reference is stored as given rather than
 * copied.
 */
using System.Collections.Generic;
using System.Windows;

namespace OBMENO.Controls.TimelineControls
{
	public class TimelineDeleteItemsEventArgs : RoutedEventArgs
	{
		private List<object> _items;

		public List<object> Items
		{
			get { return _items; }
		}

		public TimelineDeleteItemsEventArgs(List<object> items, RoutedEvent routedEvent ) : base(routedEvent)
		{
			_items = items;
		}
	}
}
