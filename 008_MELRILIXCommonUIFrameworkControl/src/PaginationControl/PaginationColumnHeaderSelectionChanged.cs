using System.Collections.Generic;
using System.Windows;
using Melrilix.CommonUIFramework.Controls.Interface;

namespace MELRILIX.CommonUIFramework.Controls.PaginationControl
{
    /// <summary>
    /// Represents the method which handles PaginationColumnHeaderSelectionChanged event raised by PFXDataGrid for Column Sort.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">RoutedEventArgs.</param>
    public delegate void PaginationColumnHeaderSelectionChanged(List<PfxPaginationForMultiSelectSource> SelectedEntities);
}
