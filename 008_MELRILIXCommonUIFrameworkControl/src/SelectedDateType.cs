using System.Windows;

namespace MELRILIX.CommonUIFramework.Controls
{
    /// <summary>
    /// Defines the type of DateType selected by User
    /// </summary>
    public enum SelectedDateType
    {
        /// <summary>
        /// User has selected a PreDefined Date from PreDefinedDate Combo
        /// </summary>
        Date = 0,

        /// <summary>
        /// User has selected a PreDefined Date from Keyword combo
        /// </summary>
        Keyword = 1
    }
}
