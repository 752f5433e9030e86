/*
 * Routed event data holding a start time along with an item object, both fixed when the arguments
 * are constructed.
 */
using System;
using System.Windows;

namespace OBMENO.Controls.TimelineControls
{
	public class TimelineItemStartChangedEventArgs : RoutedEventArgs
	{
		private DateTime _Start;

		private object _item;

		public DateTime Start
		{
			get { return _Start; }
		}

		public object Item
		{
			get { return _item; }
		}

		public TimelineItemStartChangedEventArgs(DateTime start, object item, RoutedEvent routedEvent) : base(routedEvent)
		{
			_Start = start;
			_item = item;
		}
	}
}
