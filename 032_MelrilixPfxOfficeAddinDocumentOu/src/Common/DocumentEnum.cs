namespace Melrilix.Pfx.OfficeAddin.Document.Outlook.Common
{
    /// <summary>
    /// Enum to store Actions of email on Server
    /// </summary>
    internal enum EmailAction
    {
        /// <summary>
        /// None
        /// </summary>
        None,

        /// <summary>
        /// Skip
        /// </summary>
        Skip,

        /// <summary>
        /// ManualSelectEntity
        /// </summary>
        ManualSelectEntity,

        /// <summary>
        /// AssociateEntity
        /// </summary>
        AssociateEntity,
    }

    /// <summary>
    /// Enum to contain source application name
    /// </summary>
    public enum SourceOperation
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown,

        /// <summary>
        /// Received Email
        /// </summary>
        Inbox,

        /// <summary>
        /// Sent Email
        /// </summary>
        Send,

        // Sent and saved Email
        SendAndSave
    }
}
