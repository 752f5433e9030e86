/*
 * Routed event data with the same shape as the copy arguments: a target row, a source row and a
 * list of data items, all exposed read-only.
 */
using System.Collections.Generic;
using System.Windows;

namespace OBMENO.Controls.TimelineControls
{
    public class TimelineMoveEventArgs : RoutedEventArgs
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
        /// Parameters come target first, then source, and the items list is kept by reference.
        /// </summary>
        public TimelineMoveEventArgs(object targetRow, object sourceRow, List<object> items, RoutedEvent routedEvent) : base(routedEvent)
        {
            _DataItems = items;
            _TargetRow = targetRow;
            _SourceRow = sourceRow;
        }
        
    }
}
