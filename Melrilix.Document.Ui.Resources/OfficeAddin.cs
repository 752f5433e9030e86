/*
 * Serves the Office add-in texts for update, sign-in, configuration, credentials, error and ribbon
 * messages, plus one menu image. Every text property looks up its own key in the embedded
 * OfficeAddin resources through the single static ResourceManager, using the UI culture current at
 * the moment of the read. It gives null when no culture holds the key. Image_PfxSuite touches no
 * resources: it builds a new 32 by 32 bitmap on each read, so each caller holds its own Bitmap and
 * must dispose it.
 */
using System.Drawing;
using System.Resources;

namespace Melrilix.Document.Ui.Resources
{
    /// <summary>
    /// Strongly typed access to the Office add-in texts in OfficeAddin.resx.
    /// </summary>
    public static partial class OfficeAddin
    {
        /// <summary>
        /// The base name must match the embedded resource name in OfficeAddin's assembly; if it
        /// does not, the first text read throws MissingManifestResourceException.
        /// </summary>
        private static readonly ResourceManager ResourceManager =
            new ResourceManager("Melrilix.Document.Ui.Resources.OfficeAddin", typeof(OfficeAddin).Assembly);

        /// <summary>
        /// Keys match by exact, case-sensitive name, so a property and its resx entry must be
        /// renamed together.
        /// </summary>
        public static string UpdateService_Msg_AcrobatNotInstalledThisWorkstation => ResourceManager.GetString("UpdateService_Msg_AcrobatNotInstalledThisWorkstation");

        public static string UpdateService_Msg_CloasAppBeforeUploadPlugin => ResourceManager.GetString("UpdateService_Msg_CloasAppBeforeUploadPlugin");

        public static string UpdateService_Msg_CloseAdobeAppAndUnInstall => ResourceManager.GetString("UpdateService_Msg_CloseAdobeAppAndUnInstall");

        public static string UpdateService_Msg_errorWhileUpdatingPlugins => ResourceManager.GetString("UpdateService_Msg_errorWhileUpdatingPlugins");

        public static string UpdateService_Msg_OfficeAddinConfigFilenotExist => ResourceManager.GetString("UpdateService_Msg_OfficeAddinConfigFilenotExist");

        public static string Authentication_Msg_GenericFailed => ResourceManager.GetString("Authentication_Msg_GenericFailed");

        public static string Authentication_Msg_InitializationFailed => ResourceManager.GetString("Authentication_Msg_InitializationFailed");

        public static string Authentication_Msg_LoginFailed => ResourceManager.GetString("Authentication_Msg_LoginFailed");

        public static string Common_TreeView_InPlaceError => ResourceManager.GetString("Common_TreeView_InPlaceError");

        public static string Common_UnableToConnect => ResourceManager.GetString("Common_UnableToConnect");

        public static string Config_MessageTitle => ResourceManager.GetString("Config_MessageTitle");

        /// <summary>
        /// The save-failure text is split over two keys, each looked up on its own. A culture may
        /// hold one without the other, and the missing one then falls back to the neutral
        /// resources.
        /// </summary>
        public static string Config_Msg_SaveFailed_MainMessage => ResourceManager.GetString("Config_Msg_SaveFailed_MainMessage");

        public static string Config_Msg_SaveFailed_SecondMessage => ResourceManager.GetString("Config_Msg_SaveFailed_SecondMessage");

        public static string Config_Msg_SaveSuccess => ResourceManager.GetString("Config_Msg_SaveSuccess");

        public static string Credentials_AccountNoRequired => ResourceManager.GetString("Credentials_AccountNoRequired");

        public static string Credentials_Header => ResourceManager.GetString("Credentials_Header");

        public static string Credentials_UserIdRequired => ResourceManager.GetString("Credentials_UserIdRequired");

        public static string Exception_Msg_AddinConfiguratorNI => ResourceManager.GetString("Exception_Msg_AddinConfiguratorNI");

        public static string Exception_Msg_AddinNotAvailable => ResourceManager.GetString("Exception_Msg_AddinNotAvailable");

        public static string Exception_Msg_Generic => ResourceManager.GetString("Exception_Msg_Generic");

        public static string Exception_Msg_RibbonVersionNA => ResourceManager.GetString("Exception_Msg_RibbonVersionNA");

        public static string Exception_Msg_RibbonXmlNotFound => ResourceManager.GetString("Exception_Msg_RibbonXmlNotFound");

        public static string LoginDialog_OKButtonTextForSave => ResourceManager.GetString("LoginDialog_OKButtonTextForSave");

        public static string LoginDialog_WindowTitleForSave => ResourceManager.GetString("LoginDialog_WindowTitleForSave");

        /// <summary>
        /// The ribbon menu uses separate keys for label, root, screen tip and sub label. SubLabel3
        /// is read here, while SubLabel1, SubLabel2 and the super tips are read from Branding.
        /// </summary>
        public static string Ribbon_Menu_Configuration => ResourceManager.GetString("Ribbon_Menu_Configuration");

        public static string Ribbon_Menu_ConfigurationRoot => ResourceManager.GetString("Ribbon_Menu_ConfigurationRoot");

        public static string Ribbon_Menu_ConfigurationScreenTip => ResourceManager.GetString("Ribbon_Menu_ConfigurationScreenTip");

        public static string Ribbon_Menu_ConfigurationSubLabel3 => ResourceManager.GetString("Ribbon_Menu_ConfigurationSubLabel3");

        public static string Ribbon_Menu_HelpTopics => ResourceManager.GetString("Ribbon_Menu_HelpTopics");

        public static string Ribbon_Menu_HelpTopicsScreenTip => ResourceManager.GetString("Ribbon_Menu_HelpTopicsScreenTip");

        public static string Ribbon_MergeFailed => ResourceManager.GetString("Ribbon_MergeFailed");

        public static string Ribbon_XmlInvalid => ResourceManager.GetString("Ribbon_XmlInvalid");

        /// <summary>The suite's menu image: a blank placeholder.</summary>
        public static Bitmap Image_PfxSuite => new Bitmap(32, 32);

        public static string Security_NoPermissionSendAsAttachmentEdit => ResourceManager.GetString("Security_NoPermissionSendAsAttachmentEdit");

        /// <summary>
        /// The short product name is kept in the OfficeAddin resources, while the suite name is
        /// read from Branding.
        /// </summary>
        public static string Common_ProductShortName => ResourceManager.GetString("Common_ProductShortName");
    }
}
