namespace Melrilix.Pfx.OfficeAddin
{
    using System;
    using Melrilix.Document.Ui.Resources;
    using Melrilix.Pfx.OfficeAddin.Types;

    /// <summary>
    /// Defines the PFX Office Add-In configuration attribute for specifying the add-in configuration.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class PfxAddinConfigurationAttribute : Attribute
    {
        private Type _addinImplementationType;

        /// <summary>
        /// Initializes a new instance of the PfxAddinConfigurationAttribute class.
        /// </summary>
        /// <param name="addinImplementationType">Implemented add-in configuration type</param>
        /// <param name="supportedApplicationType">Supported application type</param>
        public PfxAddinConfigurationAttribute(System.Type addinImplementationType, AppType supportedApplicationType)
        {
            // The setter runs as the attribute is built. A type that does not implement
            // IAddInConfigurator, including null, raises a NotSupportedException. AllowMultiple
            // allows one attribute per application type.
            AddinImplementationType = addinImplementationType;
            SupportedApplicationType = supportedApplicationType;
        }

        /// <summary>
        /// Gets the fully qualified name of the Add-In configurator type that was implemented to override
        /// the default PFX Add-In behavior.
        /// </summary>
        public Type AddinImplementationType
        {
            get { return _addinImplementationType; }
            // IsAssignableFrom returns false for null, so a null type is rejected as well.
            set
            {
                if (typeof(ConfigurationHelp.IAddInConfigurator).IsAssignableFrom(value))
                {
                    _addinImplementationType = value;
                }
                else
                {
                    throw new NotSupportedException(
                        OfficeAddin.Exception_Msg_AddinConfiguratorNI);
                }
            }
        }

        /// <summary>
        /// Gets the type of Office application that this addin supports.
        /// </summary>
        public AppType SupportedApplicationType
        {
            get;
            set;
        }
    }
}
