namespace MELRILIX.CommonUIFramework.Controls
{
    /// <summary>
    /// Enumeration which contains all the balloon icons. 
    /// </summary>
    public enum BalloonIcons
    {
        /// <summary>
        /// No Icon.
        /// </summary>
        None = 0,
        /// <summary>
        /// Warning Icon.
        /// </summary>
        Warning = 1,
        /// <summary>
        /// Information Icon.
        /// </summary>
        Asterisk = 2,
        /// <summary>
        /// Error Icon.
        /// </summary>
        Error = 3,
        /// <summary>
        /// Exclamation Icon.
        /// </summary>
        Exclamation = 4,
        /// <summary>
        /// Information Icon
        /// </summary>
        Information = 5,
        /// <summary>
        /// Question Icon
        /// </summary>
        Question = 6
    };
}
