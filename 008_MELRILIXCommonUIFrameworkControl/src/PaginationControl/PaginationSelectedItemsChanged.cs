using System.Windows;
using Melrilix.CommonUIFramework.Controls.Interface;
using System.Collections.Generic;

namespace MELRILIX.CommonUIFramework.Controls.PaginationControl
{
    /// <summary>
    /// Represents the method which handles the update of selected entity ids
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="SelectedEntities">List of PfxPaginationForMultiSelectSource.</param>
    public delegate void PaginationSelectedItemsChanged(List<PfxPaginationForMultiSelectSource> SelectedEntities);
}
