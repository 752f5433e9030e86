using System;
using System.Collections.Generic;

namespace OBMENO.Controls.TimelineControls
{
    /// <summary>
    /// A event to be raised if any item changes or added or removed
    /// </summary>
    /// <param name="item">Item that changed</param>
    public delegate void ItemChangedHandler(IDataItem item);

    /// <summary>
    /// Represents a list of items in a row
    /// </summary>
    public interface IRowItems
    {
        /// <summary>
        /// Returns all items that are in the given span. (Or more correctly - a span which has at least a part of it in the given span)
        /// </summary>
        /// <param name="start">Start span to check</param>
        /// <param name="end">End span to check</param>
        /// <returns>All items that have at least a part of them within the start and end time</returns>
        List<IDataItem> GetItems(DateTime start, DateTime end);

        /// <summary>
        /// Event to be raised when the list of items change (add or remove) or any item in the list changes
        /// </summary>
        event ItemChangedHandler ItemChanged;

    }
}
