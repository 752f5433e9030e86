namespace Melrilix.Pfx.OfficeAddin.Types
{
    /// <summary>
    /// This class wraps the ribbon XML and the information associated with the ribbon
    /// </summary>
    public class RibbonDetail
    {
        /// <summary>
        /// Gets or sets the type of the ribbon.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public RibbonType Type { get; set; }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        public OfficeVersion Version { get; set; }

        /// <summary>
        /// Gets or sets the XML.
        /// </summary>
        /// <value>
        /// The XML.
        /// </value>
        public string Xml { get; set; }
    }
}
