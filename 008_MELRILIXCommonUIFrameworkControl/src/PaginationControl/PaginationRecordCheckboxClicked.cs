using System;
using System.Windows;

namespace MELRILIX.CommonUIFramework.Controls.PaginationControl
{
    /// <summary>
    /// Represents the method which handles PaginationItemSelected event raised by Pagination PFXDataGrid. Updated for multiselect.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="RoutedEventArgs">RoutedEventArgs.</param>
    public delegate void PaginationRecordCheckboxClicked(Object sender, RoutedEventArgs e);
}
