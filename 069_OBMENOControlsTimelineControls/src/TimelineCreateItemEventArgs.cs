/*
 * Routed event data holding a start time, an optional end that may be null, and a row object, all
 * fixed at construction and exposed read-only.
 */
using System;
using System.Windows;

namespace OBMENO.Controls.TimelineControls
{
	public class TimelineCreateItemEventArgs : RoutedEventArgs
	{
		private DateTime _Start;
		private DateTime? _end;
		private object _rowData;

		public DateTime Start
		{
			get { return _Start; }
		}

		public DateTime? End
		{
			get { return _end; }
		}

		public object RowData
		{
			get { return _rowData; }
		}

		public TimelineCreateItemEventArgs(DateTime start, DateTime? end, object rowData, RoutedEvent routedEvent ) : base(routedEvent)
		{
			_Start = start;
			_end = end;
			_rowData = rowData;
		}
	}
}
