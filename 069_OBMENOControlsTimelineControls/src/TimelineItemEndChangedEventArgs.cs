/*
 * Routed event data holding an item object and an end time, both set only through the constructor
 * and exposed read-only.
 */
using System;
using System.Windows;

namespace OBMENO.Controls.TimelineControls
{
	public class TimelineItemEndChangedEventArgs : RoutedEventArgs
	{
		private DateTime _End;

		private object _item;

		public DateTime End
		{
			get { return _End; }
		}

		public object Item
		{
			get { return _item; }
		}

		public TimelineItemEndChangedEventArgs(DateTime end, object item, RoutedEvent routedEvent) : base(routedEvent)
		{
			_End = end;
			_item = item;
		}
	}
}
