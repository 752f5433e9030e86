namespace Melrilix.Pfx.OfficeAddin.Core.Library.Config
{
    using System.Configuration;

    /// <summary>
    /// A configuration element that represents a single Office Add-In.
    /// </summary>
    public class AddinItem : ConfigurationElement
    {
        /// <summary>
        /// Gets the assembly key for the add-in
        /// </summary>
        [ConfigurationProperty("key", IsRequired = true, IsKey = true)]
        public string Key
        {
            // Unique key for this item within its collection. The string indexer of
            // AddinItemCollection looks items up by this key.
            get { return (string)this["key"]; }
        }

        /// <summary>
        /// Gets the name of the host assembly in which to look for the Add-In implementation
        /// </summary>
        [ConfigurationProperty("assembly", IsRequired = true)]
        public string Assembly
        {
            get { return (string)this["assembly"]; }
        }

        /// <summary>
        /// Gets the version(s) of office supported
        /// </summary>
        [ConfigurationProperty("supportedversion", IsRequired = true)]
        public string SupportedVersion
        {
            // Kept as the raw configured string and not parsed here.
            get { return (string)this["supportedversion"]; }
        }
    }
}
