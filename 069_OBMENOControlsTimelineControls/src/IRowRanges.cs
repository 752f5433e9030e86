using System;
using System.Collections.Generic;

namespace OBMENO.Controls.TimelineControls
{
    /// <summary>
    /// A delegate to be raised when any range has changed
    /// </summary>
    /// <param name="range">Range that changed</param>
    public delegate void RangeChangedHandler(IDataRange range);
    /// <summary>
    /// Represents a list of ranges within a row
    /// </summary>
    public interface IRowRanges
    {
        /// <summary>
        /// Returns all items that are in the given span. (Or more correctly - a span which has at least a part of it in the given span)
        /// </summary>
        /// <param name="start">Start span to check</param>
        /// <param name="end">End span to check</param>
        /// <returns>All ranges that have at least a part of them within the start and end time</returns>
        List<IDataRange> GetRanges(DateTime start, DateTime end);
        /// <summary>
        /// Event to be raised when the list of items change (add or remove) or any item in the list changes
        /// </summary>
        event RangeChangedHandler RangeChanged;
    }
}
