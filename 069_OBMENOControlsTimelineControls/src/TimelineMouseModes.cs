using System;

namespace OBMENO.Controls.TimelineControls
{
    /// <summary>
    /// Flags indicting current mouse mode of the TimelineTable
    /// </summary>
    public enum TimelineMouseModes
    {
        /// <summary>
        /// No action
        /// </summary>
        None,
        /// <summary>
        /// Moving the timeline to the left or right (indicating a scroll of time)
        /// </summary>
        MovingGrid,

        /// <summary>
        /// Selecting an item
        /// </summary>
        SelectItem,

        /// <summary>
        /// Selecting a row
        /// </summary>
        SelectRow,
        /// <summary>
        /// Selecting a range
        /// </summary>
        SelectRange,

        /// <summary>
        /// Moving a selected item
        /// </summary>
        MovingItem,

        /// <summary>
        /// Supposed to indicate the user is resizing the left side of an item
        /// </summary>
        SizeItemLeft,

        /// <summary>
        /// Supposed to indicate the user is resizing the right side of an item
        /// </summary>
        SizeItemRight
    }
}
