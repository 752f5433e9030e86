using System.Configuration;

namespace Melrilix.Pfx.OfficeAddin.PluginUpdaterService.Properties
{
    /// <summary>
    /// The service's application settings (applicationSettings section of its .exe.config).
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Address of the plug-in download web service; the add-in framework's install writes it.
        /// </summary>
        [ApplicationScopedSetting]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("http://localhost/OfficePlugIn.asmx")]
        public string Melrilix_Pfx_OfficeAddin_PluginUpdaterService_OfficePluginProxy_OfficePlugIn
        {
            get { return (string)this["Melrilix_Pfx_OfficeAddin_PluginUpdaterService_OfficePluginProxy_OfficePlugIn"]; }
        }
    }
}
