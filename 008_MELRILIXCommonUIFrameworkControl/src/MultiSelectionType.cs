namespace MELRILIX.CommonUIFramework.Controls
{
    /// <summary>
    /// Shortcuts that designates how controls need to be combined to give the correct searches
    /// </summary>
    public enum MultiSelectionType
    {
        /// <summary>
        /// Date and Keyword selected.
        /// </summary>
        DateAndKeyword,
        /// <summary>
        /// Keyword and Date selected.
        /// </summary>
        KeywordAndDate,
        /// <summary>
        /// Dates Selected
        /// </summary>
        DateAndDate,
        /// <summary>
        /// Keyword Selected
        /// </summary>
        KeywordAndKeyword,
        /// <summary>
        /// No Selection, invalid
        /// </summary>
        None
    }
}
