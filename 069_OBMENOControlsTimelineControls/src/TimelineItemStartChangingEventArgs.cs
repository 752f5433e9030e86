/*
 * Routed event data holding an item and a writable AllowChanging flag that starts true; any
 * handler may set it to false.
 */
using System.Windows;

namespace OBMENO.Controls.TimelineControls
{
	public class TimelineItemStartChangingEventArgs : RoutedEventArgs
	{
		public bool AllowChanging { get; set; } = true;

		private object _item;

		public object Item
		{
			get { return _item; }
		}

		public TimelineItemStartChangingEventArgs(object item, RoutedEvent routedEvent) : base(routedEvent)
		{
			_item = item;
		}
	}
}
