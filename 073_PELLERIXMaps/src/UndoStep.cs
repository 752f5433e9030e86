/*
 * Groups the GeoObjects affected by one undoable action with the list operation applied to them,
 * stamped in UTC when created.
 */
using System;
using System.Collections.Generic;
using PELLERIX.Maps.GeoObjects;

namespace PELLERIX.Maps
{
    /// <summary>
    /// Repräsentiert einen Undo-Step
    /// </summary>
    internal class UndoStep
    {
        public DateTime Created { get; } = DateTime.UtcNow;

        /// <summary>
        /// The list is kept by reference, not copied.
        /// </summary>
        private List<GeoObject> _objects;
        public List<GeoObject> Objects { get { return _objects; } }
        public UndoObjectListOperation Operation { get; private set; }

        public UndoStep(List<GeoObject> objects, UndoObjectListOperation operation)
        {
            _objects = objects;
            Operation = operation;
        }
    }
}
