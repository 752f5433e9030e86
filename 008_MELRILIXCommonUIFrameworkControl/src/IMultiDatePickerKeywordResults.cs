using System.Linq;

namespace MELRILIX.CommonUIFramework.Controls
{
    /// <summary>
    /// interface to listen to results from the MultiDatePicker control.
    /// </summary>
    public interface IMultiDatePickerKeywordResults
    {
        /// <summary>
        /// Gets or sets the start value user input
        /// </summary>
        string StartValue
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the end date value.
        /// </summary>
        string EndValue
        {
            get;
            set;
        }
        /// <summary>
        /// All listeners need to know what the selection type was for the multi date picker logic works
        /// </summary>
        MultiSelectionType SelectionType
        {
            // Tells listeners how StartValue and EndValue are combined, as dates or keywords; None
            // marks an invalid selection.
            get;
            set;
        }
    }
}
