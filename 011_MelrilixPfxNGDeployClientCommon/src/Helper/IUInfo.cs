/*
 * Keeps static, lazily filled facts about the local install: the deployment platform, component
 * type and product code chosen by the IUInsatllType app setting, plus the installed MSI version,
 * account number and auto-update flag read from preferences. Each getter calls SetIUComponentData
 * until it has run once, and later reads return the cached fields. Setting AccountNo or
 * IsAutoUpdateOn before any getter runs does not stop that first load, which then overwrites the
 * value. The remaining methods look up pod names through the directory service client, with fixed
 * fallbacks when the lookup fails.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using MELRILIX.Synelio.AccountRouting.DirectoryServiceClient;
using System.IO;
using Melrilix.Pfx.NGDeploy.Shared.Helper.Msi;
using MELRILIX.Synelio.AccountRouting.DirectoryServiceClient.Entities;

namespace Melrilix.Pfx.NGDeploy.Client.Common.Helper
{
    public class IUInfo
    {
        private static DeploymentPlatform _deploymentPlatform;

        private static IUComponentType _iuComponentType;

        private static string _iuComponentGuid;

        private static Version _iuComponentVersion;

        private static string _accountNo;

        /// <summary>
        /// The flag is set only at the very end of SetIUComponentData. If that method throws, every
        /// later getter tries the load again.
        /// </summary>
        private static bool _isIUComponentDataSet = false;

        private static bool _isAutoUpdateOn = false;

        /// <summary>
        /// The config file next to this executable under an install location is what supplies the
        /// Env_ID read by GetInstalledPodName.
        /// </summary>
        static string commonshellexe = "MELRILIX.CommonUIFramework.Shell.exe";

        public static DeploymentPlatform DeploymentPlatform
        {
            get
            {
                if (!_isIUComponentDataSet)
                {
                    SetIUComponentData();
                }
                return _deploymentPlatform;
            }
        }

        public static IUComponentType IUComponentType
        {
            get
            {
                if (!_isIUComponentDataSet)
                {
                    SetIUComponentData();
                }
                return _iuComponentType;
            }
        }

        public static String IUComponentGuid
        {
            get
            {
                if (!_isIUComponentDataSet)
                {
                    SetIUComponentData();
                }
                return _iuComponentGuid;
            }
        }

        public static Version IUComponentVersion
        {
            get
            {
                if (!_isIUComponentDataSet)
                {
                    SetIUComponentData();
                }
                return _iuComponentVersion;
            }
        }

        public static String AccountNo
        {
            get
            {
                if (!_isIUComponentDataSet)
                {
                    SetIUComponentData();
                }
                return _accountNo;
            }

            set
            {
                _accountNo = value;
            }
        }

        public static bool IsAutoUpdateOn
        {
            get
            {
                if (!_isIUComponentDataSet)
                {
                    SetIUComponentData();
                }
                return _isAutoUpdateOn;
            }
            set
            {
                _isAutoUpdateOn = value;
            }
        }

        // Method to set the IUComponent type and the relevant IU component version
        public static void SetIUComponentData()
        {
            // The key must be present. A missing key throws on ToString before the switch, and any
            // unlisted value throws in the default case.
            var LogonType = ConfigurationManager.AppSettings["IUInsatllType"].ToString();
            switch (LogonType)
            {
                case "SAASClient":
                    _deploymentPlatform = DeploymentPlatform.SaaS;
                    _iuComponentType = IUComponentType.IUAddin;
                    _iuComponentGuid = "940D9CB1-5EEC-4D0C-B472-98BEAD67AB34";
                    break;
                case "OpClient":
                    _deploymentPlatform = DeploymentPlatform.OnPremise;
                    _iuComponentType = IUComponentType.IUAddin;
                    _iuComponentGuid = "E0BF9989-9060-48CB-815E-77729BE09F7F";
                    break;
                case "OpServer":
                    _deploymentPlatform = DeploymentPlatform.OnPremise;
                    _iuComponentType = IUComponentType.IUServer;
                    _iuComponentGuid = "BBF3650E-D3A8-4376-A6AF-BCCD73ADCA5E";
                    break;
                case "DLMDownLoadClient":
                    _deploymentPlatform = DeploymentPlatform.DLMDownload;
                    _iuComponentType = IUComponentType.IUAddin;
                    _iuComponentGuid = "76d5b7c6-c094-440d-b233-a951b784ecb2";
                    break;
                default:
                    throw new ApplicationException(
                       "IUInsatllType key is defined in ClientAgent config file.");
            }

            var productGuid = new Guid(_iuComponentGuid);

            // If the product is not installed, the version field keeps its previous value, which
            // is null on the first load.
            if (MsiHelper.IsProductInstalled(productGuid))
            {
                _iuComponentVersion = MsiHelper.GetVersionFromProductInfo(productGuid, "VersionString");
            }

            // A server install takes the account number from the server preferences and always
            // turns auto-update off.
            if (_iuComponentType == IUComponentType.IUServer)
            {
                OPPreferencesData preferenceData = OPServerPreferenceManger.GetPreferencesData();
                if (preferenceData != null)
                {
                    _accountNo = preferenceData.AccountNumber;
                }

                _isAutoUpdateOn = false;

                preferenceData = null;
            }
            else
            {
                PreferenceManager preferenceManager = PreferenceManager.ReadPreferences();
                if (preferenceManager != null)
                {
                    _accountNo = preferenceManager.AccountNumber;

                    // Auto-update counts as on only when both AutoCheckUpdate and AutoInstall are
                    // set. If ReadPreferences returns null, the account number and flag keep their
                    // earlier values.
                    if (preferenceManager.AutoCheckUpdate && preferenceManager.AutoInstall)
                    {
                        _isAutoUpdateOn = true;
                    }
                    else
                    {
                        _isAutoUpdateOn = false;
                    }

                    preferenceManager = null;
                }
            }
            _isIUComponentDataSet = true;
        }

        public static string GetInstalledPodName(string installLocation)
        {
            string installedPodName = string.Empty;
            try
            {
                 // A missing config file or a missing Env_ID entry throws inside the try block.
                 // The catch logs it and the empty string is returned.
                 installedPodName = ConfigurationManager.OpenExeConfiguration(Path.Combine(installLocation, commonshellexe)).AppSettings.Settings["Env_ID"].Value;
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUInfo-GetInstalledPODName exception", ex);
            }
            LogHelper.LogHelperInstance.WriteTraceLog("IUInfo-GetInstalledPODName return installedPodName :", installedPodName);
            return installedPodName;
        }

        public static string GetPodName(string accountNumber, string currentPodName)
        {          
            string pod = string.Empty;
            try
            {
                // Failures are handled only by the catch. The caller's current pod name takes
                // precedence over the literal fallback, for example "z005" is kept while an empty
                // name yields "z003".
                pod = DirectoryServiceHelper.Instance.GetPodAssignmentForAccount(accountNumber, false, null);  
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUInfo:GetPodName", ex);
                pod = !string.IsNullOrEmpty(currentPodName) ? currentPodName : "z003";
            }
            LogHelper.LogHelperInstance.WriteTraceLog("IUInfo-GetPodName return PodName :", pod);
            return pod;
        }

        public static AvailablePodsData GetAllPods()
        {
            AvailablePodsData availablePodData = new AvailablePodsData();
            availablePodData.AvailablePodList = new List<AvailablePod>();

            List<PodBasicResponse> pods = null;
            try
            {
                 pods = DirectoryServiceHelper.Instance.GetAllPods(true, true, null, null);
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUInfo:GetAllPods", ex);
            }

            // A failed or empty service lookup leaves the single entry "z001" as the starting
            // list.
            if (pods != null && pods.Count > 0)
            {
                foreach (PodBasicResponse pod in pods)
                {
                    availablePodData.AvailablePodList.Add(new AvailablePod { PodName = pod.PodId });
                }
            }
            else 
            {
                availablePodData.AvailablePodList.Add(new AvailablePod { PodName = "z001" });
            }

            // These checks ignore case. For example, a service result of ["z001", "Z003"] gains
            // only "z002" and "z004" here, because "Z003" lowercases to "z003".
            if (availablePodData.AvailablePodList.Where(a => a.PodName.ToLower() == "z002").Count() <= 0)
            {
                availablePodData.AvailablePodList.Add(new AvailablePod { PodName = "z002" });
            }
            if (availablePodData.AvailablePodList.Where(a => a.PodName.ToLower() == "z003").Count() <= 0)
            {
                availablePodData.AvailablePodList.Add(new AvailablePod { PodName = "z003" });
            }
            if (availablePodData.AvailablePodList.Where(a => a.PodName.ToLower() == "z004").Count() <= 0)
            {
                availablePodData.AvailablePodList.Add(new AvailablePod { PodName = "z004" });
            }

            if (availablePodData.AvailablePodList.Where(a => a.PodName.ToLower() == "z001").Count() >= 0)
            {
                availablePodData.AvailablePodList.Add(new AvailablePod { PodName = "tyk001" });
            }
            return availablePodData;
        }
    }
}
