using System;
using System.Windows;
using System.ComponentModel;
using Melrilix.CommonUIFramework.Controls.Interface;

namespace MELRILIX.CommonUIFramework.Controls.PaginationControl
{
    /// <summary>
    /// Calling Action for Column Sort
    /// </summary>
    /// <param name="gridDataParameter"></param>
    /// <param name="strColumnHeader"></param>
    /// <param name="strColumnLabel"></param>
    /// <param name="_sortOrder"></param>
    public delegate void GridPageChangeColumnSortedEvent(GridDataParameter gridDataParameter, String strColumnHeader, String strColumnLabel, ListSortDirection _sortOrder);
}
