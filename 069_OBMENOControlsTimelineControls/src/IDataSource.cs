using System.Collections.Generic;
using System.ComponentModel;

namespace OBMENO.Controls.TimelineControls
{
    /// <summary>
    /// A delete to be raised if any IDataRow in the row source has been added or removed.
    /// </summary>
    public delegate void RowsChangedHandler();

    /// <summary>
    /// Represnts a single data source for the TimelineTable. Contains one (or more) rows
    /// </summary>
    public interface IDataSource
    {
        /// <summary>
        /// Returns a new list of rows according to user settings
        /// </summary>
        /// <param name="offset">Indicates the starting index in the source row list to retrieve</param>
        /// <param name="count">The maximum amount of rows from the source to retrieve</param>
        /// <returns>Zero or more rows</returns>
        List<IDataRow> GetRows(int? offset = null, int? count = null);
        /// <summary>
        /// Event to raise when a property of the row source changes
        /// </summary>       
        event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Event to raise when a Row in the row source is added or removed
        /// </summary>
        event RowsChangedHandler RowsChanged;
    }
}
