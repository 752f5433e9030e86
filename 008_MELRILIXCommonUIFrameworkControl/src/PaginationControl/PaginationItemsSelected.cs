using System.Collections.Generic;
using System.Windows;
using Melrilix.CommonUIFramework.Controls.Interface;

namespace MELRILIX.CommonUIFramework.Controls.PaginationControl
{
    /// <summary>
    /// Represents the method which handles PaginationItemSelected event raised by Pagination PFXDataGrid. Updated for multiselect... selection and item could be different in multi-select
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="selectedItem">PfxPaginationForMultiSelectSource.</param>
    public delegate void PaginationItemsSelected(List<PfxPaginationForMultiSelectSource> SelectedEntities, PfxPaginationForMultiSelectSource selectedItem);
}
