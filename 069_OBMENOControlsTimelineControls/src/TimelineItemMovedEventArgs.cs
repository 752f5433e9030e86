/*
 * Routed event data holding a start time, an end time and an item object, all set once by the
 * constructor.
 */
using System;
using System.Windows;

namespace OBMENO.Controls.TimelineControls
{
	public class TimelineItemMovedEventArgs : RoutedEventArgs
	{
		private DateTime _Start;
		private DateTime _end;
		private object _item;

		public DateTime Start
		{
			get { return _Start; }
		}

		public DateTime End
		{
			get { return _end; }
		}

		public object Item
		{
			get { return _item; }
		}

		public TimelineItemMovedEventArgs(DateTime start, DateTime end, object item, RoutedEvent routedEvent) : base(routedEvent)
		{
			_Start = start;
			_end = end;
			_item = item;
		}
	}
}
