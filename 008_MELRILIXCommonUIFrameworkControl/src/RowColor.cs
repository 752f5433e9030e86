using System.Windows;

namespace MELRILIX.CommonUIFramework.Controls
{
    #region Enums
    /// <summary>
    /// enum for predefined row color of DataGrid row
    /// </summary>
    public enum RowColor
    {
        /// <summary>
        /// blue rows - for levels
        /// </summary>
        Blue = 0,

        /// <summary>
        /// light grey rows - for levels
        /// </summary>
        LightGray = 1,

        /// <summary>
        /// medium grey rows - for levels
        /// </summary>
        MediumGray = 2,

        /// <summary>
        /// dark grey rows - for levels
        /// </summary>
        DarkGray = 3
    }
    #endregion //Enums
}
