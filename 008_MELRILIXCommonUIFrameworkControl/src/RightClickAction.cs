using System.Windows;

namespace MELRILIX.CommonUIFramework.Controls
{
    /// <summary>
    /// Enumeration possible right click actions in DataGrid
    /// </summary>
    public enum RightClickAction
    {
        /// <summary>
        /// Selects a record on right click
        /// </summary>
        SelectRecord = 0,

        /// <summary>
        /// Selects a cell on right click
        /// </summary>
        SelectCell = 1,

        /// <summary>
        /// Does not select either record or cell
        /// </summary>
        None = 2
    }
}
