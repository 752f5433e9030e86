using System;
using System.Windows;

namespace MELRILIX.CommonUIFramework.Controls
{
    /// <summary>
    /// Enum for defining the data grid context menu item type.
    /// </summary>
    public enum GridContextMenuItem
    {
        /// <summary>
        /// ExportMenuItem
        /// </summary>
        ExportMenuItem = 0,

        /// <summary>
        /// ColumnExportMenuItem
        /// </summary>
        ColumnExportMenuItem = 1,

        /// <summary>
        /// PrintMenuItem
        /// </summary>
        PrintMenuItem = 2,

        /// <summary>
        /// PreviewMenuItem
        /// </summary>
        PreviewMenuItem = 3,

        /// <summary>
        /// FindMenuItem
        /// </summary>
        FindMenuItem = 4,

        /// <summary>
        /// SortMenuItem
        /// </summary>
        SortMenuItem = 5,

        /// <summary>
        /// SortMenuItemAscending
        /// </summary>
        SortMenuItemAscending = 6,

        /// <summary>
        /// SortMenuItemDescending
        /// </summary>
        SortMenuItemDescending = 7,

        /// <summary>
        /// GroupbyFieldMenuItem
        /// </summary>
        GroupbyFieldMenuItem = 8,

        /// <summary>
        /// UnGroupFieldMenuItem
        /// </summary>
        UnGroupFieldMenuItem = 9,

        /// <summary>
        /// UnGroupAllMenuItem
        /// </summary>
        UnGroupAllMenuItem = 10,

        /// <summary>
        /// ColumnSelectionMenuItem
        /// </summary>
        ColumnSelectionMenuItem = 11,

        /// <summary>
        /// Hide Columns
        /// </summary>
        HideColumnMenuItem = 12,

        /// <summary>
        /// Unhide Columns
        /// </summary>
        UnHideColumnMenuItem = 13
    }
}
