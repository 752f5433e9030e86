using System.Windows;
using Melrilix.CommonUIFramework.Controls.Interface;
using System.Collections.Generic;

namespace MELRILIX.CommonUIFramework.Controls.PaginationControl
{
    /// <summary>
    /// Represents the method which handles row double click-1811 ::updated for multiselect
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="selectedItem">PfxPaginationForMultiSelectSource.</param>
    public delegate void PaginationRowMouseDoubleClicked(List<PfxPaginationForMultiSelectSource> SelectedEntities);
}
