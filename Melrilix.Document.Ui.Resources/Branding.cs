/*
 * Serves the product-branded UI texts. Each property looks up its key in the Branding resources
 * embedded in this class's own assembly, through one shared ResourceManager created on first use
 * of the class. The lookup runs on every read, in the current UI culture, so a culture change
 * shows on the next read. A key that no culture holds gives null rather than an exception.
 */
using System.Resources;

namespace Melrilix.Document.Ui.Resources
{
    /// <summary>
    /// Strongly typed access to the product-branded texts in Branding.resx.
    /// </summary>
    public static class Branding
    {
        private static readonly ResourceManager ResourceManager =
            new ResourceManager("Melrilix.Document.Ui.Resources.Branding", typeof(Branding).Assembly);

        public static string Common_MessageBoxTitle => ResourceManager.GetString("Common_MessageBoxTitle");

        public static string Common_ProductSuiteName => ResourceManager.GetString("Common_ProductSuiteName");

        /// <summary>
        /// The text is returned exactly as stored; nothing here fills in any placeholder it may
        /// hold.
        /// </summary>
        public static string Common_UnableToConnectParam1 => ResourceManager.GetString("Common_UnableToConnectParam1");

        public static string Common_UserNotLicensed => ResourceManager.GetString("Common_UserNotLicensed");

        public static string Config_WindowTitle => ResourceManager.GetString("Config_WindowTitle");

        public static string LoginDialog_WindowTitle => ResourceManager.GetString("LoginDialog_WindowTitle");

        public static string Ribbon_Menu_ConfigurationSubLabel1 => ResourceManager.GetString("Ribbon_Menu_ConfigurationSubLabel1");

        public static string Ribbon_Menu_ConfigurationSubLabel2 => ResourceManager.GetString("Ribbon_Menu_ConfigurationSubLabel2");

        public static string Ribbon_Menu_ConfigurationSuperTip => ResourceManager.GetString("Ribbon_Menu_ConfigurationSuperTip");

        public static string Ribbon_Menu_HelpSubLabel => ResourceManager.GetString("Ribbon_Menu_HelpSubLabel");

        public static string Ribbon_Menu_HelpTopicsSuperTip => ResourceManager.GetString("Ribbon_Menu_HelpTopicsSuperTip");
    }
}
