/*
 * Routed event data holding a single item object, fixed at construction.
 */
using System.Windows;

namespace OBMENO.Controls.TimelineControls
{
	public class TimelineEditItemEventArgs : RoutedEventArgs
	{
		private object _item;

		public object Item
		{
			get { return _item; }
		}


		public TimelineEditItemEventArgs(object item, RoutedEvent routedEvent) : base(routedEvent)
		{
			_item = item;
		}
	}
}
