using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace OBMENO.Controls.TimelineControls
{
    /// <summary>
    /// Represents a item (like an event) in a timeline. Needs to be part of an IDataRow (which represents a line in a timeline)
    /// </summary>
    public interface IDataItem
    {
        /// <summary>
        /// Starting DateTime of the item
        /// </summary>
        DateTime Start { get; set; }
        /// <summary>
        /// Ending DateTime of the item
        /// </summary>
        DateTime? End { get; set; }
        
        /// <summary>
        /// Data of the item (independent of the TimelineTable). Will be shown in the table if the user defines a column pointing to the data (e.g. if you assign a class with a Name property and define BindingPath=Data.Name)
        /// </summary>
        object Data { get; }

        /// <summary>
        /// IsLocked : Highly recommend setting it to false until you understand all the implications.
        /// IsLocked denotes whether the item can be changed (in the UI by dragging/resizing). In a future version, this property will possibly be removed.
        /// </summary>
        bool IsLocked { get; }

        /// <summary>
        /// A soon to be used property to store the order, regardless of the DateTime.
        /// In the Lorvaza usecase, it is to show inner claims and invoices that need a specific order because if two are on the same time, can't be displayed in the right order.
        /// </summary>
        long LineNumberOrder { get; }

        /// <summary>
        /// Returns a list of spans (a pair of Start / End DateTime) within the data, that can be dragged or resized by the user to change.
        /// For example, for a treatments (which has beginning and end) in a therapy (which has a beginning and possibly an end), you MUST return from here the Start before the End of the treatment.
        /// </summary>
        /// <returns>The list of spans which will be dragged inside the item (if the item is a treatment, so it should be within the therapy).</returns>
        List<IInnerSpan> GetInnerSpans();

        /// <summary>
        /// Raised when any of the properties above change. IMPORTANT - CHANGES ON INNER CLAIMS/TREATMENTS NEED TO GENERATE THIS EVENT ON THE PARENT LEVEL (the relevant row level)
        /// </summary>
        event PropertyChangedEventHandler PropertyChanged;

    }
}
