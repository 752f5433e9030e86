using System;
using System.ComponentModel;

namespace OBMENO.Controls.TimelineControls
{
    /// <summary>
    /// Represents a row in the Timeline control - a line in the graphical timeline which holds items and ranges.
    /// </summary>
    public interface IDataRow
    {
        /// <summary>
        /// Returns the minimum date of any of its child item minimum dates
        /// </summary>
        DateTime? MinimumDate { get; }
        /// <summary>
        /// Returns the maximum date of any of its child item maximum dates
        /// </summary>
        DateTime? MaximumDate { get; }

        /// <summary>
        /// Always returns false at the moment, in a future version might be used as a way to resize rows dynamically.
        /// </summary>
        bool MultiLine { get; }

        /// <summary>
        /// Returns whether the row has the option to sort by specific column for lines that show multiple items at the same time (Inpatient rooms)
        /// </summary>
        bool HasLineNumberOrder { get; }

        /// <summary>
        /// Set the IsPinned flag to pin the row to the top, so it will show at the first row all the time.
        /// </summary>
        bool IsPinned { get; set; }

        /// <summary>
        /// Items of the row. Represents a thing in the timeline that has a start and end DateTime, and can be moved and resized by the user.
        /// </summary>
        IRowItems Items { get; }

        /// <summary>
        /// Ranges of the row. Represents a thing in the timeline that has a start and end DateTime, and cannot be moved or resized.
        /// </summary>
        IRowRanges Ranges { get; }

        /// <summary>
        /// Raised when any of the properties above change.
        /// </summary>
        event PropertyChangedEventHandler PropertyChanged;
    }
}
