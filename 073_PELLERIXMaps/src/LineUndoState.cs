/*
 * Holds the snapshots that undo and redo read. UndoState keeps old property values keyed by
 * UndoProperties. LineObjectUndoState adds Ranges and Points lists, and
 * RouteNetworkObjectUndoState adds Segments and Points lists. Each UndoObjectListState records one
 * list operation with its index, the object involved and, optionally, property values.
 */
using System.Collections.Generic;
using PELLERIX.Maps.GeoObjects;
using PELLERIX.Maps.ObjectLists;

namespace PELLERIX.Maps
{
    internal class UndoState
    {
        private Dictionary<UndoProperties, object> _properties;

        public UndoState(Dictionary<UndoProperties, object> properties) 
        {
            // The dictionary is kept by reference, not copied, so later changes to it show through
            // Properties.
            _properties = properties;
        }

        internal Dictionary<UndoProperties, object> Properties { get { return _properties; } }
    }

    internal class LineObjectUndoState : UndoState
    {
        public LineObjectUndoState(Dictionary<UndoProperties, object> properties, List<UndoObjectListState> ranges, List<UndoObjectListState> points) : base(properties)
        {
            Ranges = ranges;
            Points = points;
        }

        public List<UndoObjectListState> Ranges { get; private set; }
        public List<UndoObjectListState> Points { get; private set; }
    }

    internal class RouteNetworkObjectUndoState : UndoState
    {
        public RouteNetworkObjectUndoState(Dictionary<UndoProperties, object> properties, List<UndoObjectListState> segments, List<UndoObjectListState> points) : base(properties)
        {
            Segments = segments;
            Points = points;
        }

        public List<UndoObjectListState> Segments { get; private set; }
        public List<UndoObjectListState> Points { get; private set; }
    }

    internal class UndoObjectListState
    {
        /// <summary>
        /// properties defaults to null, so readers must allow for a missing dictionary.
        /// </summary>
        public UndoObjectListState(UndoObjectListOperation operation, int index, object obj, Dictionary<UndoProperties, object> properties = null)
        {
            Operation = operation;
            Index = index;
            Object = obj;
            Properties = properties;
        }

        public UndoObjectListOperation Operation { get; private set; }
        public int Index { get; private set; }
        public object Object { get; private set; }
        public Dictionary<UndoProperties, object> Properties { get; private set; }
    }
}
