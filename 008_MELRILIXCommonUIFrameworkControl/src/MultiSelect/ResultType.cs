using System.Windows;

namespace MELRILIX.CommonUIFramework.Controls.MultiSelect
{
    /// <summary>
    /// ResultType returned by Multiselect
    /// </summary>
    public enum ResultType
    {
        /// <summary>
        /// no result, close button used
        /// </summary>
        None = 0,

        /// <summary>
        /// added selected items to current selections
        /// </summary>
        Add = 1,

        /// <summary>
        /// Replace current selection with selected items
        /// </summary>
        Replace = 2,

        /// <summary>
        /// User wants to export
        /// </summary>
        Export = 3
    }
}
