namespace Melrilix.Pfx.OfficeAddin.Tracker
{
    /// <summary>
    /// For track the various details
    /// </summary>
    public class TrackDetail
    {
        /// <summary>
        /// To get or set the Application Type
        /// </summary>
        public Melrilix.Pfx.OfficeAddin.Types.AppType ApplicationType { get; set; }

        /// <summary>
        /// To get or set application version
        /// </summary>
        public string ApplicationVersion { get; set; }

        /// <summary>
        /// To get or set the addin friendly name.
        /// </summary>
        public string AddinDisplayName { get; set; }

        /// <summary>
        /// To get or set the addin key
        /// </summary>
        public string AddinKey { get; set; }
    }
}
