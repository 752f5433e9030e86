/*
 * Routed event data for copying between rows: a target row object, a source row object and a list
 * of data items, stored as given and exposed read-only.
 */
using System.Collections.Generic;
using System.Windows;

namespace OBMENO.Controls.TimelineControls
{
	public class TimelineCopyEventArgs : RoutedEventArgs
	{
		private List<object> _DataItems;
		private object _TargetRow;
		private object _SourceRow;

		public List<object> DataItems
		{
			get { return _DataItems; }
		}

		public object TargetRow
		{
			get { return _TargetRow; }
		}

		public object SourceRow
		{
			get { return _SourceRow; }
		}

		/// <summary>
		/// The target row comes before the source row in the parameter list.
		/// </summary>
		public TimelineCopyEventArgs(object targetRow, object sourceRow, List<object> items, RoutedEvent routedEvent ) : base(routedEvent)
		{
			_DataItems = items;
			_TargetRow = targetRow;
			_SourceRow = sourceRow;
		}
		
	}
}
