/*
 * Routed event data holding a time value and a row object, both set once through the constructor
 * and exposed read-only.
 */
using System;
using System.Windows;

namespace OBMENO.Controls.TimelineControls
{
	public class TimelineMousePositionEventArgs : RoutedEventArgs
	{
		private DateTime _MousePosition;
		private object _rowData;

		public DateTime MousePosition
		{
			get { return _MousePosition; }
		}

		public object RowData
		{
			get { return _rowData; }
		}

		public TimelineMousePositionEventArgs(DateTime mousePosition, object rowData, RoutedEvent routedEvent ) : base(routedEvent)
		{
			_MousePosition = mousePosition;
			_rowData = rowData;
		}
	}
}
