using System.Resources;

namespace Melrilix.Document.Ui.Resources
{
    /// <summary>
    /// Strongly typed access to the Office add-in texts in OfficeAddin.resx.
    /// </summary>
    public static partial class OfficeAddin
    {
        private static readonly ResourceManager ResourceManager =
            new ResourceManager("Melrilix.Document.Ui.Resources.OfficeAddin", typeof(OfficeAddin).Assembly);

        public static string UpdateService_Msg_AcrobatNotInstalledThisWorkstation => ResourceManager.GetString("UpdateService_Msg_AcrobatNotInstalledThisWorkstation");

        public static string UpdateService_Msg_CloasAppBeforeUploadPlugin => ResourceManager.GetString("UpdateService_Msg_CloasAppBeforeUploadPlugin");

        public static string UpdateService_Msg_CloseAdobeAppAndUnInstall => ResourceManager.GetString("UpdateService_Msg_CloseAdobeAppAndUnInstall");

        public static string UpdateService_Msg_errorWhileUpdatingPlugins => ResourceManager.GetString("UpdateService_Msg_errorWhileUpdatingPlugins");

        public static string UpdateService_Msg_OfficeAddinConfigFilenotExist => ResourceManager.GetString("UpdateService_Msg_OfficeAddinConfigFilenotExist");
    }
}
