namespace Melrilix.Pfx.OfficeAddin
{
    using Melrilix.Pfx.OfficeAddin.Types;
    using System;

    /// <summary>
    /// This class allows a file or module to expose the information about the Office Versions that it supports
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class, AllowMultiple = true)]
    public class SupportedOfficeVersionsAttribute : Attribute
    {
        /// <summary>
        /// The attribute allows multiple uses, so a class or assembly that supports several Office
        /// versions repeats it once per version.
        /// </summary>
        public SupportedOfficeVersionsAttribute(OfficeVersion version)
        {
            Version = version;
        }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        public OfficeVersion Version { get; set; }
    }
}
