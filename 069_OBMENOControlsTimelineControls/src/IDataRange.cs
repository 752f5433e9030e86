using System;
using System.ComponentModel;

namespace OBMENO.Controls.TimelineControls
{
    /// <summary>
    /// Represents a range in a timeline (like a pre-auth that has only a Start and End DateTime). Must have a Start and End (to make a decent UI)
    /// </summary>
    public interface IDataRange
    {
        /// <summary>
        /// Start DateTime
        /// </summary>
        DateTime Start { get; set; }
        /// <summary>
        /// End DateTime
        /// </summary>
        DateTime End { get; set; }

        /// <summary>
        /// Any object you want to show in the table (needs a binding property and class property like the DataItem)
        /// </summary>
        object Data { get; }

        /// <summary>
        /// Event to be fired when any property of this interface is changed (including any change in Data)
        /// </summary>
        event PropertyChangedEventHandler PropertyChanged;
    }
}
