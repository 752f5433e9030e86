using System.Windows;
using Melrilix.CommonUIFramework.Controls.Interface;


namespace MELRILIX.CommonUIFramework.Controls.PaginationControl
{
    /// <summary>
    /// Represents the method which handles PageGridItemSelected event raised by Pagination PFXDataGrid. Added for pagination info being available in code-behind for flip and page buttons.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="selectedItem">PfxPaginationForMultiSelectSource.</param>
    public delegate void PageGridItemSelected(PfxPaginationForMultiSelectSource selectedItem);
}
