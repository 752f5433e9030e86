using System.Windows;
using Infragistics.Windows.DataPresenter;


namespace MELRILIX.CommonUIFramework.Controls.PaginationControl
{
    /// <summary>
    /// Represents the method which handles the exclude (checkbox) with multi-select grid -- 1232 -- verify removal of deleted item from selected items list
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="selectedItem">DataRecord.</param>
    public delegate void PageGridExcludeSelected(DataRecord currentDataRecord);
}
