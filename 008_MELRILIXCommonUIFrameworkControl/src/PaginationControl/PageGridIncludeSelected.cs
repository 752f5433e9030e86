using System.Windows;
using Infragistics.Windows.DataPresenter;

namespace MELRILIX.CommonUIFramework.Controls.PaginationControl
{
    /// <summary>
    /// Represents the method which handles the item checked with multi-select grid -- 1232 -- verify add item to the selected items list
    /// </summary>
    /// <param name="currentDataRecord">DataRecord.</param>
    public delegate void PageGridIncludeSelected(DataRecord currentDataRecord);
}
