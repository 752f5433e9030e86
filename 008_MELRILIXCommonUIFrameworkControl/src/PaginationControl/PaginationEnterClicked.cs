using System.Windows;
using Melrilix.CommonUIFramework.Controls.Interface;
using System.Collections.Generic;

namespace MELRILIX.CommonUIFramework.Controls.PaginationControl
{
    /// <summary>
    /// Represents the method which handles the enter button with multi-select grid -- 1232 -- verify addition of deleted items to selected list
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="selectedItem">PfxPaginationForMultiSelectSource.</param>
    public delegate void PaginationEnterClicked(List<PfxPaginationForMultiSelectSource> SelectedEntities);
}
