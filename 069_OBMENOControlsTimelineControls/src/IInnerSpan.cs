using System;

namespace OBMENO.Controls.TimelineControls
{
    /// <summary>
    /// Represents a span of time. Used when we need an item (like treatments and therapies) to realize which span of time can actually be changed (so they will always be within the parent)
    /// </summary>
    public interface IInnerSpan 
    {
        /// <summary>
        /// Start of the span
        /// </summary>
        DateTime Start { get; set; }
        /// <summary>
        /// End of the span
        /// </summary>
        DateTime End { get; set; }
    }
}
