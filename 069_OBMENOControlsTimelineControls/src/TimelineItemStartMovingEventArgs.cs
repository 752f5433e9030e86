/*
 * Routed event data holding an item and a writable AllowMoving flag that starts true; any handler
 * may set it to false.
 */
using System.Windows;

namespace OBMENO.Controls.TimelineControls
{
	public class TimelineItemStartMovingEventArgs : RoutedEventArgs
	{
		public bool AllowMoving { get; set; } = true;

		private object _item;

		public object Item
		{
			get { return _item; }
		}

		public TimelineItemStartMovingEventArgs(object item, RoutedEvent routedEvent ) : base(routedEvent)
		{
			_item = item;
		}
	}
}
