/*
 * Opens help pages, release notes and local folders through the shell. ShowHelp maps a numeric
 * help ID to a page path and resolves the configured HelpBaseURL against the current pod from
 * PodHelper. For pod "z001" with IsTykFeatureEnabled, the HelpBaseURL comes from the environment's
 * entry in PodHelper.ReadAllValuesForEnv. The page path is then appended after a '#'. Every public
 * route ends in LaunchBrowser, which gives the string to Process.Start with UseShellExecute so the
 * shell picks the handler.
 */
using MELRILIX.CommonUIFramework.Controls;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using System;
using System.Diagnostics;
using System.IO;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    public class ExternalLinkLauncher
    {
        #region Private Variables
        private static ExternalLinkLauncher _externalLinkLauncher = new ExternalLinkLauncher();

        /// <summary>
        /// Used only by OpenFolder, to look up the localized "folder not found" message.
        /// </summary>
        private IULocalizationService localizationService = new IULocalizationService();
        #endregion



        #region Public Methods
        /// <summary>
        /// Read once when the type initializes, and ShowHelp later overwrites it. Once the pod
        /// token has been replaced, the Contains check fails on later calls, so the resolved URL is
        /// kept for the rest of the process. If the HelpBaseURL key is missing, the indexer returns
        /// null and ToString throws during type initialization.
        /// </summary>
        static string _helpBaseUrlPath = System.Configuration.ConfigurationManager.AppSettings["HelpBaseURL"].ToString();

        private static string podz001 = "z001";

        public static ExternalLinkLauncher ExternalLinkLauncherInstance
        {
            get
            {
                if (_externalLinkLauncher != null)
                {
                    _externalLinkLauncher = new ExternalLinkLauncher();
                }
                return _externalLinkLauncher;
            }
        }
        #endregion
        #region Private Methods
        private ExternalLinkLauncher()
        {
        }

        public void ShowHelp(int helpID)
        {
            // An unknown ID yields an empty path, so the final URL ends in a bare "#".
            var linkPath = GetHelpContentWindow(helpID);

            // Resolution happens only while the base URL still contains PodHelper's token.
            if (_helpBaseUrlPath.Contains(PodHelper.PodHelperInstance.PODToken))
            {
                if (PodHelper.IsTykFeatureEnabled() && PodHelper.PodHelperInstance.PODName.Equals(podz001))
                {
                    var urlValues = PodHelper.ReadAllValuesForEnv(PodHelper.GetEnvironmentKey(PodHelper.PodHelperInstance.PODName));
                    // Uses a HelpBaseURL entry from the environment's values when one exists.
                    // Otherwise it falls back to the same token-to-pod replacement as the else
                    // branch.
                    _helpBaseUrlPath = urlValues.ContainsKey("HelpBaseURL") ? urlValues["HelpBaseURL"] : _helpBaseUrlPath.Replace(PodHelper.PodHelperInstance.PODToken, PodHelper.PodHelperInstance.PODName);
                }
                else
                {
                    _helpBaseUrlPath = _helpBaseUrlPath.Replace(PodHelper.PodHelperInstance.PODToken, PodHelper.PodHelperInstance.PODName);
                }
            }

            // Example: helpID 10003 produces "<base>#Preferences/SettingGeneralPreferences.htm".
            var fullPath = _helpBaseUrlPath + "#" + linkPath;

            LaunchBrowser(fullPath);
        }

        /// <summary>
        /// Only IDs 10001 to 10010 have pages; any other value returns an empty string.
        /// </summary>
        private string GetHelpContentWindow(int helpID)
        {
            var retPath = string.Empty;

            switch (helpID)
            {
                case 10001:
                    retPath = "Update/UpdateWindow.htm";
                    break;
                case 10002:
                    retPath = "Update/ApplyUpdates.htm";
                    break;
                case 10003:
                    retPath = "Preferences/SettingGeneralPreferences.htm";
                    break;
                case 10004:
                    retPath = "Preferences/PreferencesWindow.htm";
                    break;
                case 10005:
                    retPath = "Preferences/SettingOtherPreferences.htm";
                    break;
                case 10006:
                    retPath = "Install/InstallingProducts.htm";
                    break;
                case 10007:
                    retPath = "Server Tools/Service_Monitoring.htm";
                    break;
                case 10008:
                    retPath = "Update/Maintenance.htm";
                    break;
                case 10009:
                    retPath = "Update/Update_Monitoring.htm";
                    break;
                case 10010:
                    retPath = "Developer Tools/Developer Tools.htm";
                    break;

                default:
                    retPath = string.Empty;
                    break;
            }
            return retPath;
        }

        public void ShowReleaseNotes(string releaseNotesUrl)
        {
            // A null or empty URL is ignored silently, with no message to the user.
            if (!string.IsNullOrEmpty(releaseNotesUrl))
            {
                LaunchBrowser(releaseNotesUrl);
            }
        }


        public void OpenFolder(string folderpath)
        {
            // Only an existing directory is opened. A missing path or a path to a file shows the
            // localized information box instead.
            if (Directory.Exists(folderpath))
                LaunchBrowser(folderpath);
            else
                PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_FolderPathNotFound"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Information);
        }

        private void LaunchBrowser(string path)
        {
            // UseShellExecute lets Start open URLs and folders through their shell association
            // instead of requiring an executable path.
            var processObj = new Process() { StartInfo = { UseShellExecute = true, FileName = path} };
            processObj.Start();
        }
        #endregion
    }
}
