using System;


namespace MELRILIX.CommonUIFramework.Controls.MultiSelection
{
    /// <summary>
    /// Single field MultiSelect lookup data item
    /// </summary>
    public interface ILookUpDataItem
    {
        /// <summary>
        /// Item is included
        /// </summary>
        bool IsIncluded { get; set; }

        /// <summary>
        /// Unique Id
        /// </summary>
        object ID { get; set; }

        /// <summary>
        /// Display name
        /// </summary>
        String DisplayName { get; set; }

        /// <summary>
        /// This is the search value associated with the current lookup item
        /// </summary>
        String SearchFieldValue { get; set; }

    }
}
