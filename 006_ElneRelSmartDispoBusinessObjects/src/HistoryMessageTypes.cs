namespace ElneRel.SmartDispo.BusinessObjects
{
    /// <summary>
    /// Severity rises with the value.
    /// </summary>
    public enum HistoryMessageTypes
    {
        /// <summary>
        /// Informative message, only for debug purposes
        /// </summary>
        hmtInformation = 0,
        /// <summary>
        /// Warning message, a hint that something is wrong or working slow
        /// </summary>
        hmtWarning = 1, 
        /// <summary>
        /// Error message, this error should be controlled and a response should be done
        /// </summary>
        hmtError = 2,
        /// <summary>
        /// Unhandled exception. Important information
        /// </summary>
        hmtException = 3,
    }
}
