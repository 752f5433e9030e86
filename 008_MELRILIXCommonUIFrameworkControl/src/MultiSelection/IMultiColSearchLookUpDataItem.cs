using System.Collections.Generic;

namespace MELRILIX.CommonUIFramework.Controls.MultiSelection
{
    /// <summary>
    /// Multi field MultiSelect lookup data item
    /// </summary>
    public interface IMultiColSearchLookUpDataItem : ILookUpDataItem
    {
        /// <summary>
        /// List of key/value pairs that will be pushed in the lookup row's display column that include hidden columns to be used for searching
        /// The Key will be used as a column to be created in the grid if it doesn't already exist
        /// The Value will be used as its value in the grid.
        /// </summary>
        List<KeyValuePair<string, string>> SearchFieldValueList { get; set; }
    }
}
