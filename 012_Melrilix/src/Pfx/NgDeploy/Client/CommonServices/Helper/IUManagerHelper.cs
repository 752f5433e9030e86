/*
 * Drives the update manager's client-side work. It decides whether the update manager or the
 * client setup needs updating, and it resolves and persists the account number. It runs an
 * unattended console download of product payloads, registers the machine and its installed
 * releases with the core service, and rewrites product control files and pod settings before setup
 * runs. Most behaviour depends on the IUInsatllType app setting, which is read once into
 * _IUClientType and again inside several methods. HandleAutoUpdate and HandleIUUpdate repeat their
 * availability check until it finishes without RetryRequiredException, then either download and
 * run setup or fall through to DoProductUpdateProcess, which stores the account number in
 * AccountNo for the later registration calls. Saving preferences, control files, pod data and
 * cache copies goes through UpdateWcfServiceClient, while office-node calls go through
 * CoreLocalSingleton or a ClientCoreServiceClient.
 */
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using MELRILIX.CommonUIFramework.Controls;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Documents;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.ClientCoreServiceProxy;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.UpdateWcfServiceProxy;
using Melrilix.Pfx.NGDeploy.Client.Common.Helper;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Melrilix.Pfx.NGDeploy.Shared.Helper.Msi;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper
{
    using ClientCoreServiceClient = Melrilix.Pfx.NgDeploy.Client.CommonServices.ClientCoreServiceProxy.ClientCoreServiceClient;
    /// <summary>
    /// Almost every member is static. The instance methods (RegisterOfficeNode,
    /// RegisterOfficeNodeRelease, RegisterDLMOfficeNodeRelease, UnregisterOfficeNodeRelease,
    /// CanUninstallProduct, SyncOfficeNodeRelease) read only static fields, so every instance
    /// behaves the same.
    /// </summary>
    public class IUManagerHelper
    {

        /// <summary>
        /// Supplies the localized error text shown by the instance registration methods and by
        /// CheckAccountNumberValid. CheckNewIUManagerAvailable and IsCentralOffice each declare a
        /// local instance with the same name, which hides this field inside those two methods.
        /// </summary>
        private static IULocalizationService localizationService = new IULocalizationService();
        #region Properties
        /// <summary>
        /// Built once at type initialization: the common application-data folder, then a fixed
        /// vendor folder, IUManagerFields.InstallCacheFolder and InstallCache. UpdateProductXML
        /// builds its own copy destination instead of reading this field.
        /// </summary>
        private static string _installCacheLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ELDETEC\\" + IUManagerFields.InstallCacheFolder + "\\InstallCache");
        public static bool IUMangerIsRunning { get; set; }
        /// <summary>
        /// Set to true by ApplicationShutDown just before the WPF application is asked to shut
        /// down, so other code can check whether that method has run.
        /// </summary>
        public static bool ISShutdown = false;
        public static bool ISEnvironmentChanged = false;
        /// <summary>
        /// Written by DoProductUpdateProcess on every run, including an empty string when no
        /// account number was found. RegisterDLMOfficeNodeRelease and the DLMDownLoadClient branch
        /// of SyncOfficeNodeRelease read it back as the account number.
        /// </summary>
        public static string AccountNo { get; set; }

        /// <summary>
        /// Read during static initialization. If the IUInsatllType setting is missing, ToString on
        /// null throws, and the first use of this class fails with a TypeInitializationException.
        /// The value is compared with "SAASClient" and "DLMDownLoadClient" throughout the class.
        /// </summary>
        private static string _IUClientType = System.Configuration.ConfigurationManager.AppSettings["IUInsatllType"].ToString();
        /// <summary>
        /// File name that LauchProduct joins to the MSI install location to find the executable it
        /// starts.
        /// </summary>
        private static string commonshellexe = "MELRILIX.CommonUIFramework.Shell.exe";
        public static bool IsSDKLicensed { get; set; }
        /// <summary>
        /// Name of the machine-level environment variable that both VariablesList file-name helpers
        /// read.
        /// </summary>
        private const string Variable_Name = "MELRILIX_INSTALL_ENVIRONMENTKEY";

        public static string ProductInstallLocation { get; set; }
        #endregion
        #region IU & client version updater methods

        /// <summary>
        /// Removes the update manager's isolated-storage data and, through RegistryHelper, its
        /// NGDeployUpdateManager registry entry.
        /// </summary>
        public static void ClearIUManagerAppSetting()
        {
            IsolatedStorageHelper.DeleteIsolatedStorage();
            RegistryHelper.DeleteFromRegistry("NGDeployUpdateManager");
        }

        /// <summary>
        /// Reads the app setting again on each call. "SAASClient" and "OpClient" map to the client
        /// type and "OpServer" to the server type. Any other value, including "DLMDownLoadClient"
        /// which other methods here handle, throws ApplicationException with the value in the
        /// message.
        /// </summary>
        public static IUManagerType GetIUManagerType()
        {
            string installType = System.Configuration.ConfigurationManager.AppSettings["IUInsatllType"].ToString();
            switch (installType)
            {
                case "SAASClient":
                case "OpClient":
                    return IUManagerType.IUManageClient;
                case "OpServer":
                    return IUManagerType.IUManageServer;
                default:
                    throw new ApplicationException(string.Format("{0} IUManager Type Not Supported", installType));
            }
        }

        /// <summary>
        /// Matching the well-known BuiltinAdministrators SID instead of a group name does not
        /// depend on the Windows display language. Under User Account Control, a process running
        /// with a non-elevated token gets false even when the user is a member of the group.
        /// </summary>
        public static bool IsAnAdministrator()
        {
            WindowsPrincipal principal =  new WindowsPrincipal(WindowsIdentity.GetCurrent());
            SecurityIdentifier administratorsGroup = new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null);
            return principal.IsInRole(administratorsGroup);
        }

        /// <summary>
        /// Only checks whether this process has a non-empty USERNAME environment variable. It does
        /// not query logon sessions, so it returns true whenever the variable is inherited.
        /// </summary>
        public static bool IsUserLoggedIn()
        {
            bool isUserLoggedIn = false;

            if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("USERNAME")))
            {
                isUserLoggedIn = true;
            }
            return isUserLoggedIn;
        }

        /// <summary>
        /// Resolves the account number for the current mode, stores it in AccountNo and, in
        /// auto-update mode, raises the tray helper's CheckUpdates flag. HandleAutoUpdate and
        /// HandleIUUpdate call it when no update is installed. Every exception, including the
        /// missing-account one raised here, is caught and only audit-logged, so callers never see a
        /// failure.
        /// </summary>
        public static void DoProductUpdateProcess()
        {
            try
            {
                string acctNumber = string.Empty;

                // Runs before IsolatedStorageHelper.IsClientMode is read. HandleAutoUpdate uses
                // the same order.
                IsolatedStorageHelper.SetOPIUManagerModes();

                // Server mode takes the account number from the on-premises server preferences.
                // Null preferences or an empty stored number leave acctNumber empty, which leads
                // to the throw below.
                if (!IsolatedStorageHelper.IsClientMode)
                {
                    OPPreferencesData opPreferenceData = OPServerPreferenceManger.GetPreferencesData();
                    if (opPreferenceData != null && !string.IsNullOrEmpty(opPreferenceData.AccountNumber))
                    {
                        acctNumber = opPreferenceData.AccountNumber;

                        // The account number the update manager was launched with overrides the
                        // stored one. Example: stored "1001" and launch value "2002" saves "2002"
                        // locally and logs "1001, 2002", because acctNumber still holds the old
                        // value when the log line is built.
                        if (IsAccountNumberChanged(acctNumber))
                        {
                            opPreferenceData.AccountNumber = IUManagerUpdateHelper.LanchAccountNumber ;
                            OPServerPreferenceManger.SavePreferencesDataToLocal(opPreferenceData);
                            LogHelper.LogHelperInstance.WriteTraceLog(string.Format("IUManagerHelper.DoProductUpdateProcess Change AccountNumber : {0}, {1}", acctNumber, opPreferenceData.AccountNumber));
                            acctNumber = opPreferenceData.AccountNumber;
                        }
                    }
                }
                else
                {
                    acctNumber = PreferenceManager.GetAccountNumber();
                }

                // Assigned before the emptiness check, so a run that finds no account still
                // overwrites AccountNo with an empty string.
                AccountNo = acctNumber;

                if (!string.IsNullOrEmpty(acctNumber))
                {
                    // With an account number but auto-update mode off, nothing further happens
                    // here.
                    if (SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode)
                        SystemTrayHelper.SystemTrayHelperInstance.CheckUpdates = true;
                }
                else
                {
                    // Caught by the handler below and written to the audit log only.
                    throw new ApplicationException("Account number not found");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteAuditLog("IUManagerHelper.DoProductUpdateProcess", ex.ToString());
            }
        }

        /// <summary>
        /// True only when both the launch account number and the given one are non-empty and differ
        /// under ordinal, case-sensitive comparison. Examples: launch "" with stored "1001" gives
        /// false, and launch "2002" with stored "1001" gives true.
        /// </summary>
        private static bool IsAccountNumberChanged(string accountNumber)
        {
            bool isAccountNumberChanged = false;

            if (!string.IsNullOrEmpty(IUManagerUpdateHelper.LanchAccountNumber) && !string.IsNullOrEmpty(accountNumber) && IUManagerUpdateHelper.LanchAccountNumber != accountNumber)
            {
                isAccountNumberChanged = true;
            }
            return isAccountNumberChanged;
        }

        /// <summary>
        /// Shows a Yes/No prompt when IUManagerUpdateHelper reports a newer update manager. On Yes,
        /// the setup is downloaded and run before the method returns. The result is true whenever
        /// an update was detected, whichever button was pressed, and false only when none is
        /// available.
        /// </summary>
        public static bool CheckNewIUManagerAvailable()
        {
            IULocalizationService localizationService = new IULocalizationService();
            bool retry = true;

            if (IUManagerUpdateHelper.IsNewIUManagerAvailable())
            {
                // Each Run starts with a newline, so the title begins on its own line in the
                // message box. The italic suffix and the detected-update text start with a space
                // and join the line before them.
                Inline strappnameSaas = new Run("\n" + localizationService.GetString("MELRILIX_IUM_Title"));
                Inline strappnameOnPrem = new Run("\n" + localizationService.GetString("PFXIU_UI_MELRILIX"));
                Inline strappnameEPOnPrem = new Run("\n" + localizationService.GetString("PFXIU_UI_ProSystem"));
                Inline strappnameOnPrem2 = new Italic(new Run(" " + localizationService.GetString("PFXIU_UI_fx")));
                Inline detectedUpdateText = new Run(" " + localizationService.GetString("PFXIUM_DetectedIUUpdate"));

                List<Inline> doclistUpdate = new List<Inline>();
                // The fr_CA culture always gets the two-part message, whatever the install type.
                // Other cultures choose by install type below.
                if (IULocalizationService.CultureName == IUCultureName.fr_CA)
                {
                    doclistUpdate.Add(strappnameOnPrem);
                    doclistUpdate.Add(detectedUpdateText);
                }
                else
                {
                    // SAASClient gets its own title. Every other install type gets the three-part
                    // text with an italic suffix.
                    if (System.Configuration.ConfigurationManager.AppSettings["IUInsatllType"].ToString() == "SAASClient")
                    {
                        doclistUpdate.Add(strappnameSaas);
                        doclistUpdate.Add(detectedUpdateText);
                    }
                    else
                    {
                        doclistUpdate.Add(strappnameEPOnPrem);
                        doclistUpdate.Add(strappnameOnPrem2);
                        doclistUpdate.Add(detectedUpdateText);
                    }
                }

                // The message box blocks until answered. StartDownloadIUSetup finishes first, and
                // the path it returns is passed to RunClientSetup.
                if (PFXMessageBoxN.Show(doclistUpdate, IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.YesNo, PFXMessageBoxImage.Question).resultType == PFXMessageBoxResult.Yes)
                {
                    IUManagerUpdateHelper.RunClientSetup(IUManagerUpdateHelper.StartDownloadIUSetup());
                }
                else
                {
                    retry = true;
                }

            }
            else
            {
                retry = false;
            }
            return retry;
        }

        /// <summary>
        /// Runs the availability check for the configured install type, first reconciling a changed
        /// launch account number or a changed pod. If an update is found it downloads the client
        /// setup and runs it in auto-update mode; otherwise it runs DoProductUpdateProcess.
        /// RetryRequiredException restarts the whole checking block, so preference reads, endpoint
        /// setup and the random delay all repeat. Any other exception leaves the method.
        /// </summary>
        public static void HandleAutoUpdate()
        {
            bool isAvailableForUpdate = false;
            bool isRetry = false;
            do
            {
                try
                {
                    // In notify mode the whole check is skipped, isAvailableForUpdate stays false
                    // and the method ends in DoProductUpdateProcess.
                    if (!SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateNotifyMode)
                    {
                        // For DLMDownLoadClient the check runs only when preferences exist and
                        // AutoInstall is true. No account or pod handling happens on this path.
                        if (System.Configuration.ConfigurationManager.AppSettings["IUInsatllType"].ToString() == "DLMDownLoadClient")
                        {
                            PreferenceManager preferenceManager = PreferenceManager.ReadPreferences();
                            if ((preferenceManager != null) && (preferenceManager.AutoInstall == true))
                            {
                                isAvailableForUpdate = IUManagerUpdateHelper.IsNewIUManagerAvailable();
                            }
                        }
                        else
                        {
                            IsolatedStorageHelper.SetOPIUManagerModes();

                            if (IsolatedStorageHelper.IsClientMode)
                            {
                                string acctNumber = PreferenceManager.GetAccountNumber();

                                // A launch account number that differs from the stored one is
                                // validated before being saved. In SAASClient mode the endpoint is
                                // first set for that account and the stored pod.
                                if (IsAccountNumberChanged(acctNumber))
                                {
                                    PreferenceManager preferenceManager = PreferenceManager.ReadPreferences();
                                    if (preferenceManager != null)
                                    {
                                        if (_IUClientType == "SAASClient")
                                        {
                                            PodHelper.PodHelperInstance.SetEndpoint(IUManagerUpdateHelper.LanchAccountNumber, preferenceManager.PODName);
                                        }
                                        // When the local save fails, the preferences are saved
                                        // again through the update service. The log line then
                                        // shows the old and the new account number.
                                        if (CheckAccountNumberValid(IUManagerUpdateHelper.LanchAccountNumber))
                                        {
                                            preferenceManager.AccountNumber = IUManagerUpdateHelper.LanchAccountNumber;
                                            if (!PreferenceManager.SavePreferences(preferenceManager))
                                            {
                                                LogHelper.LogHelperInstance.WriteTraceLog("IUManagerHelper.DoProductUpdateProcess ", "Unable to save preferences");
                                                SavePreferenceUsingService(preferenceManager);
                                            }
                                            LogHelper.LogHelperInstance.WriteTraceLog(string.Format("IUManagerHelper.DoProductUpdateProcess Change AccountNumber : {0}, {1}", acctNumber, preferenceManager.AccountNumber));
                                            acctNumber = preferenceManager.AccountNumber;
                                        }
                                        else
                                        {
                                            LogHelper.LogHelperInstance.WriteTraceLog(string.Format("IUManagerHelper.DoProductUpdateProcess Change AccountNumber is not valid : {0}, {1}", acctNumber, preferenceManager.AccountNumber));
                                            // For an invalid account, LauchProduct starts the
                                            // shell and shuts the application down if the product
                                            // is installed. Back here, the availability check
                                            // below still runs.
                                            LauchProduct();
                                        }
                                    }
                                }
                                else if (_IUClientType == "SAASClient")
                                {
                                    PreferenceManager preferenceManager = PreferenceManager.ReadPreferences();
                                    // preferenceManager can be null, so savedpod is null in that
                                    // case and currentPod stays empty.
                                    string savedpod = preferenceManager != null ? preferenceManager.PODName : null;
                                    LogHelper.LogHelperInstance.WriteTraceLog("IUManagerHelper.HandleAutoUpdate", "Saved pod :" + savedpod);
                                    string currentPod = string.Empty;
                                    if (preferenceManager != null)
                                    {
                                        // Waits a random 5 to 40 seconds in auto-update mode
                                        // before the endpoint lookup.
                                        SetDelayForAutoUpdate();
                                        PodHelper.PodHelperInstance.SetEndpoint(preferenceManager.AccountNumber, savedpod);
                                        currentPod = PodHelper.PodHelperInstance.PODName;
                                        LogHelper.LogHelperInstance.WriteTraceLog("IUManagerHelper.HandleAutoUpdate", "current Pod :" + currentPod);
                                    }

                                    // Example: saved "z001" and resolved "z002" sets IsPODChanged.
                                    // With no saved pod the difference is only logged, and the
                                    // flag stays unchanged.
                                    if (currentPod != savedpod)
                                    {
                                        LogHelper.LogHelperInstance.WriteTraceLog("IUManagerHelper.HandleAutoUpdate", "Pod changed");
                                        if (savedpod != null)
                                            IsPODChanged = true;
                                    }
                                }
                            }

                            // Runs for every install type except DLMDownLoadClient, after any
                            // account or pod handling above.
                            isAvailableForUpdate = IUManagerUpdateHelper.IsNewIUManagerAvailable();
                        }
                    }
                    // Cleared only after the whole block completes, so any RetryRequiredException
                    // thrown inside it repeats the loop, with no limit on the number of attempts.
                    isRetry = false;
                }
                catch (RetryRequiredException)
                {
                    isRetry = true;
                }
            }
            while (isRetry);

            if (isAvailableForUpdate)
            {
                // Uses the client setup download, whereas HandleIUUpdate downloads the update
                // manager setup.
                string downloadPath = IUManagerUpdateHelper.StartDownloadClientSetup();
                LogHelper.LogHelperInstance.WriteAuditLog("IUManagerHelper.HandleAutoUpdate", "<downloadpath>: " + downloadPath);
                IUManagerUpdateHelper.RunClientSetupInAutoUpdateMode(downloadPath);
            }
            else
            {
                DoProductUpdateProcess();
            }
        }

        /// <summary>
        /// Random.Next excludes its upper bound, so the delay is 5000 to 39999 milliseconds. The
        /// sleep blocks the calling thread and happens only in auto-update mode. A new Random is
        /// seeded on each call, and the value is drawn even when no sleep follows.
        /// </summary>
        public static void SetDelayForAutoUpdate()
        {
            Random rnd = new Random();
            int delay = rnd.Next(5000, 40000);
            if (SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode)
            {
                System.Threading.Thread.Sleep(delay);
            }
        }
        /// <summary>
        /// Only reports availability, with no download or prompt. It repeats the check for as long
        /// as RetryRequiredException is thrown, and any other exception reaches the caller.
        /// </summary>
        public static bool IUUpdateAvailable()
        {
            bool isAvailableForUpdate = false;
            bool isRetry = false;
            do
            {
                try
                {
                    isAvailableForUpdate = IUManagerUpdateHelper.IsNewIUManagerAvailable();
                    isRetry = false;
                }
                catch (RetryRequiredException)
                {
                    isRetry = true;
                }
            }
            while (isRetry);
            return isAvailableForUpdate;
        }

        /// <summary>
        /// Like HandleAutoUpdate, but it downloads and runs the update manager setup instead of the
        /// client setup, and it does no account or pod handling.
        /// </summary>
        public static void HandleIUUpdate()
        {
            bool isAvailableForUpdate = false;
            // While AutoUpdateSingleton.IsAutoUpdate is set, no check is made, and the method goes
            // straight to DoProductUpdateProcess.
            if (!AutoUpdateSingleton.IsAutoUpdate)
            {
                bool isRetry = false;
                do
                {
                    try
                    {
                        isAvailableForUpdate = IUManagerUpdateHelper.IsNewIUManagerAvailable();
                        isRetry = false;
                    }
                    catch (RetryRequiredException)
                    {
                        isRetry = true;
                    }
                }
                while (isRetry);
            }

            if (isAvailableForUpdate)
            {
                string downloadPath = IUManagerUpdateHelper.StartDownloadIUSetup();
                // The audit tag reads HandleAutoUpdate even though this is HandleIUUpdate, so
                // search logs by that tag.
                LogHelper.LogHelperInstance.WriteAuditLog("IUManagerHelper.HandleAutoUpdate", "<downloadpath>: " + downloadPath);
                IUManagerUpdateHelper.RunClientSetup(downloadPath);
            }
            else
            {
                DoProductUpdateProcess();
            }
        }

        /// <summary>
        /// Console-mode bulk download. It validates the path and tier switch, stores them in
        /// Application.Current.Properties, points the pod endpoint, refreshes the server product
        /// list, selects products and starts the download. A failed refresh or any exception shuts
        /// the application down with exit code 3.
        /// </summary>
        public static void HandleAutoDownload(string downLoadPath = null, string sdkInfo = null, string podName = null)
        {
            try
            {
                // Set first. UpdateProductXML and UpdatePOD read DownloadMode later to add
                // download-only steps and to use a fixed pod list.
                SystemTrayHelper.SystemTrayHelperInstance.DownloadMode = true;
                WPFConsoleManager.Show();
                Console.WriteLine("Validating user inputs.");

                // On invalid input the method returns with the console still open and the
                // application running. ValidatePathAndTierInfo has already written the reason.
                if (!ValidatePathAndTierInfo(downLoadPath, sdkInfo))
                {
                    return;
                }

                if (!string.IsNullOrWhiteSpace(downLoadPath))
                {
                    // Application properties are a dictionary, where Add throws on an existing
                    // key, so an existing entry is overwritten through the indexer instead.
                    if (System.Windows.Application.Current.Properties.Contains("SilentDownLoadPath"))
                    {
                        System.Windows.Application.Current.Properties["SilentDownLoadPath"] = downLoadPath;
                    }
                    else
                    {
                        System.Windows.Application.Current.Properties.Add("SilentDownLoadPath", downLoadPath);
                    }
                }

                if (!string.IsNullOrWhiteSpace(sdkInfo))
                {
                    if (System.Windows.Application.Current.Properties.Contains("SDKSwitch"))
                    {
                        System.Windows.Application.Current.Properties["SDKSwitch"] = sdkInfo;
                    }
                    else
                    {
                        System.Windows.Application.Current.Properties.Add("SDKSwitch", sdkInfo);
                    }
                }

                // The other SetEndpoint calls in this class pass an account number first and a pod
                // name second. This one passes podName first and an empty string second, and
                // podName is null when the caller gave none.
                PodHelper.PodHelperInstance.SetEndpoint(podName, "");

                Console.WriteLine("Getting all product list.");

                LogHelper.LogHelperInstance.WriteAuditLog("DownloadMode", "Console - Getting all product list");

                InstallProductService service = new InstallProductService();

                // A false result from Refresh skips the download and shuts down with exit code 3.
                // A true result with null InstallData does nothing further in this method.
                if (service.Refresh())
                {
                    if (service.InstallData != null)
                    {
                        int totalCnt;
                        // With a tier switch, products of type "SDK" are left out of the count.
                        // Example: 10 products of which 2 are "SDK" gives a total of 8.
                        if (!string.IsNullOrWhiteSpace(sdkInfo))
                        {
                            totalCnt = 0;
                            foreach (SystemProductInfo tprod in service.InstallData)
                            {
                                if (tprod.ProductType != "SDK")
                                {
                                    totalCnt++;
                                }
                            }
                        }
                        else
                        {
                            totalCnt = service.InstallData.Count;
                        }

                        Console.WriteLine("Total products found : " + totalCnt);
                        LogHelper.LogHelperInstance.WriteAuditLog("DownloadMode", "Total products found : " + totalCnt);

                        // Nothing to download: the application shuts down normally and the tray
                        // icon is removed.
                        if (totalCnt == 0)
                        {
                            IUManagerHelper.ApplicationShutDown();
                            SystemTrayHelper.SystemTrayHelperInstance.RemoveNotifyIcon();
                            return;
                        }

                        foreach (SystemProductInfo tprod in service.InstallData)
                        {
                            // These six short names are always deselected, whatever switch was
                            // given.
                            if (tprod.ShortName == "FinancialPrep" ||
                                tprod.ShortName == "PracticeManagement" ||
                                tprod.ShortName == "KnowledgeCoach" ||
                                tprod.ShortName == "Validate" ||
                                tprod.ShortName == "AutoCheck" ||
                                tprod.ShortName == "Engagement")
                            {
                                tprod.IsSelected = false;
                            }
                            else
                            {
                                // With the tier switch, non-SDK products are selected and SDK
                                // entries keep their current selection and status. Without it,
                                // every remaining product is marked InQueue and selected.
                                if (!string.IsNullOrWhiteSpace(sdkInfo))
                                {
                                    if (tprod.ProductType != "SDK")
                                    {
                                        tprod.IsSelected = true;
                                    }
                                }
                                else
                                {
                                    tprod.DownloadStatus = DownloadStatus.InQueue.ToString();
                                    tprod.IsSelected = true;
                                }
                            }
                        }
                        // Runs only after the selection pass, which decides what StartDownload
                        // fetches.
                        service.StartDownload();
                    }
                }
                else
                {
                    Console.WriteLine("An error occured while getting the server product list. Press any key to close the window.");
                    LogHelper.LogHelperInstance.WriteAuditLog("DownloadMode", "An error occured while getting the server product list.");
                    LogHelper.LogHelperInstance.WriteAuditLog("DownloadMode", "An error occured while performing the operation (REFRESH) with exit Code 3.");
                    System.Windows.Application.Current.Shutdown(3);
                    SystemTrayHelper.SystemTrayHelperInstance.RemoveNotifyIcon();
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by validation or the download start, ends
                // the run with exit code 3, the same code as a failed refresh.
                Console.WriteLine("An error occured while performing the operation. Press any key to close the window.");
                LogHelper.LogHelperInstance.WriteAuditLog("DownloadMode", "An error occured while performing the operation. " + ex.ToString());
                LogHelper.LogHelperInstance.WriteAuditLog("DownloadMode", "An error occured while performing the operation with exit Code 3.");
                System.Windows.Application.Current.Shutdown(3);
                SystemTrayHelper.SystemTrayHelperInstance.RemoveNotifyIcon();
            }   
        }

        /// <summary>
        /// Returns true when the path is acceptable and the tier switch is empty or "sdk" in any
        /// letter case. Each rejection writes its reason to the console.
        /// </summary>
        private static bool ValidatePathAndTierInfo(string downLoadPath = null, string sdkInfo = null)
        {
            bool retVal = false;
            // No path means the payload goes to the default location, and the path counts as
            // valid.
            if (string.IsNullOrWhiteSpace(downLoadPath))
            {
                Console.WriteLine("User has not provided a Download path. So payload will be downloaded in default location");
                retVal = true;
            }
            else
            {
                //Check Read & Write access for the provided directory path
                try
                {
                    // The write probe runs only for an existing directory, so a path that does not
                    // exist skips the probe and still counts as valid. Example: "D:\Payload"
                    // probes "D:\Payload\TestDir" and "D:\Payload\SilentDownloadTest.txt" and
                    // deletes both afterwards.
                    if (Directory.Exists(downLoadPath))
                    {
                        Directory.CreateDirectory(downLoadPath + "\\TestDir").Delete();
                        FileInfo fi = new FileInfo(downLoadPath + "\\SilentDownloadTest.txt");
                        using (FileStream fs = fi.Create())
                        {
                            // The bytes written only prove that the file can be written.
                            // UTF8Encoding.GetBytes never adds the byte-order mark, whatever the
                            // constructor flag.
                            byte[] text = new System.Text.UTF8Encoding(true).GetBytes("This is some text in the file.");
                            fs.Write(text, 0, text.Length);
                            fs.Close();
                        }
                        fi.Delete();
                    }
                    retVal = true;
                }
                catch (Exception ex)
                {
                    // Any failure in creating or deleting the probe directory or file rejects the
                    // path, and the tier switch is then not checked.
                    LogHelper.LogHelperInstance.WriteAuditLog("DownloadMode:ValidatePathAndTierInfo()", "User provided Download path (" + downLoadPath + ") is not valid or does not have proper access rights to create Directories/Files. " + ex.ToString());
                    Console.WriteLine("User provided Download path is not valid or does not have proper access rights to create Directories/Files. Please try again.");
                    retVal = false;
                }
            }

            if (retVal)
            {
                //Check if special Tier like SDK is provided
                //if anything else is provided, the input is not valid
                if (string.IsNullOrWhiteSpace(sdkInfo))
                {
                    Console.WriteLine("User has not provided any specific product Tier information. So entire payload will be downloaded");
                    retVal = true;
                }
                else if (sdkInfo.Equals("sdk", StringComparison.InvariantCultureIgnoreCase))
                {
                    retVal = true;
                }
                else
                {
                    // Any other non-empty switch value is rejected.
                    Console.WriteLine("User provided invalid product switch. (Example: SDK) Please try again.");
                    retVal = false;
                }
            }
            return retVal;

        }

        /// <summary>
        /// Does nothing when no WPF application object exists. Otherwise it sets ISShutdown before
        /// asking the application to shut down and removes the tray icon afterwards.
        /// </summary>
        public static void ApplicationShutDown()
        {
            if (System.Windows.Application.Current != null)
            {
                ISShutdown = true;
                System.Windows.Application.Current.Shutdown();
                SystemTrayHelper.SystemTrayHelperInstance.RemoveNotifyIcon();
            }
        }

        /// <summary>
        /// Acts only for SAASClient and passes isReset through to the update service. Every other
        /// install type does nothing.
        /// </summary>
        public static void SetProductInstallEnvironmentKey(bool isReset)
        {
            if (_IUClientType == "SAASClient")
            {
                try
                {
                    UpdateWcfServiceClient updateClient = new UpdateWcfServiceClient();
                    updateClient.SetProductInstallEnvironmentKey(isReset);
                    updateClient.Close();
                }
                catch (System.ServiceModel.CommunicationException ex)
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("IUManagerHelper.SetProductInstallEnvironmentKey-CommunicationException", ex.ToString());
                    IUManagerUpdateHelper.ShowRestartUpdateService();
                }
                catch (System.EntryPointNotFoundException ex)
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("IUManagerHelper.SetProductInstallEnvironmentKey-EntryPointNotFoundException", ex.ToString());
                    IUManagerUpdateHelper.ShowRestartUpdateService();
                }
            }
        }

        /// <summary>
        /// HandleAutoUpdate falls back to this when a local preference save fails. It returns the
        /// service's result, and false after any handled failure.
        /// </summary>
        public static bool SavePreferenceUsingService(PreferenceManager preferenceManager)
        {
            bool isPreferenceSaved = false;
            try
            {
                UpdateWcfServiceClient updateClient = new UpdateWcfServiceClient();
                isPreferenceSaved = updateClient.SavePreferences(preferenceManager);
                updateClient.Close();
                if (!isPreferenceSaved)
                    LogHelper.LogHelperInstance.WriteTraceLog("IUManagerHelper -SavePreferenceUsingService", "Unable to save preferences using nt service to save preferences");
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerHelper.SavePreferenceUsingService-CommunicationException", ex.ToString());
                IUManagerUpdateHelper.ShowRestartUpdateService();
            }
            catch (System.EntryPointNotFoundException ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerHelper.SavePreferenceUsingService-EntryPointNotFoundException", ex.ToString());
                IUManagerUpdateHelper.ShowRestartUpdateService();
            }
            return isPreferenceSaved;
        }

        #endregion

        #region Core Service Methods
                

        /// <summary>
        /// Overwrites the account number in the environment context before registering through
        /// CoreLocalSingleton. On any failure it logs, shows a blocking error box and returns
        /// false.
        /// </summary>
        public bool RegisterOfficeNode(int accountNumber, bool centralOfficeFlg)
        {
            try
            {
                EnvironmentContext context = EnvironmentData.GetEnvironmentData();
                context.AccountNumber = accountNumber;

                LogHelper.LogHelperInstance.WriteAuditLog("IUManagerHelper.RegisterOfficeNode", "Registering office node. " +
                    "<context.MachineId>:" + context.MachineId + " " +
                    "<context.MachineName>:" + context.MachineName + "" +
                    "<accountNumber>: " + accountNumber + " " +
                    "<centralOfficeFlg>: " + centralOfficeFlg);
                CoreLocalSingleton.Instance.RegisterOfficeNode(context, centralOfficeFlg);

                return true;
            }
            catch (Exception ex)
            { 
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerHelper.RegisterOfficeNode", ex);
                PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_Default_ERROR"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Error);
                return false;
            }
        }

        /// <summary>
        /// Unlike the other registration methods, a failure here is only logged, with no message
        /// box shown.
        /// </summary>
        public static bool UnregisterOfficeNode()
        {
            bool result = false;
            try
            {
                // DLMDownLoadClient reports success without contacting the core service.
                if (_IUClientType == "DLMDownLoadClient")
                    return true;
                EnvironmentContext context = EnvironmentData.GetEnvironmentData();

                LogHelper.LogHelperInstance.WriteAuditLog("IUManagerHelper.UnregisterOfficeNode", "Unregistering office node. " +
                    "<context.MachineId>:" + context.MachineId + " " +
                    "<context.MachineName>:" + context.MachineName + "");
                CoreLocalSingleton.Instance.UnRegisterOfficeNode(context);

                result = true;
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerHelper.UnregisterOfficeNode", ex);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Looks up release details for the product GUID through Utils, then sets the product key
        /// and install status before registering. A failure shows the default error box and returns
        /// false.
        /// </summary>
        public bool RegisterOfficeNodeRelease(Guid productGuid, IUProductKeyEnum iuProductKey, InstallStatusCodeEnum installStatusCode)
        {
            try
            {
                EnvironmentContext context = EnvironmentData.GetEnvironmentData();

                NodeReleaseInfo nodeReleaseInfo = Utils.GetNodeReleaseInfo(productGuid);
                nodeReleaseInfo.IUProductKey = iuProductKey;
                nodeReleaseInfo.InstallStatusCode = installStatusCode;

                LogHelper.LogHelperInstance.WriteAuditLog("IUManagerHelper.RegisterOfficeNodeRelease", "Registering office node release. " +
                    "<context.MachineId>:" + context.MachineId + " " +
                    "<iuProductKey>:" + iuProductKey.ToString() + "" +
                    "<nodeReleaseInfo.ProductVersion>" + nodeReleaseInfo.ProductVersion);
                CoreLocalSingleton.Instance.RegisterOfficeNodeRelease(context, nodeReleaseInfo);

                return true;
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerHelper.RegisterOfficeNodeRelease", ex);
                PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_Default_ERROR"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Error);
                return false;
            }
        }

        /// <summary>
        /// Talks to ClientCoreServiceClient directly instead of CoreLocalSingleton, and also sets
        /// the update manager version in the context.
        /// </summary>
        public bool RegisterDLMOfficeNodeRelease(NodeReleaseInfo nodeReleaseInfo)
        {
            try
            {
                
                using (ClientCoreServiceClient client = new ClientCoreServiceClient())
                {
                    EnvironmentContext context = EnvironmentData.GetEnvironmentData();

                    // AccountNo comes from the last DoProductUpdateProcess run. Example: "12345"
                    // becomes 12345, while "", "12a" or a value above Int32.MaxValue fails to
                    // parse and leaves the number from GetEnvironmentData.
                    string strAcctNumber = AccountNo;
                    context.IUVersion = IUInfo.IUComponentVersion;

                    int parsedAccountNumber;
                    if (Int32.TryParse(strAcctNumber, out parsedAccountNumber))
                    {
                        context.AccountNumber = parsedAccountNumber;
                    }
                    
                    // Close is called inside the using block, and Dispose runs again when the
                    // block ends. Any exception from either goes to the catch.
                    client.RegisterOfficeNodeRelease(context, nodeReleaseInfo);
                    client.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                // Failures are only logged here, with no message box, unlike
                // RegisterOfficeNodeRelease.
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerHelper.RegisterOfficeNodeRelease", ex);
                return false;
            }
        }

        public bool UnregisterOfficeNodeRelease(string productToken)
        {
            try
            {
                EnvironmentContext context = EnvironmentData.GetEnvironmentData();

                LogHelper.LogHelperInstance.WriteAuditLog("IUManagerHelper.UnregisterOfficeNodeRelease", "Unregistering office node release. " +
                    "<context.MachineId>:" + context.MachineId + " " +
                    "<productToken>:" + productToken);
                CoreLocalSingleton.Instance.UnregisterOfficeNodeRelease(context, productToken);

                return true;
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerHelper.UnregisterOfficeNodeRelease", ex);
                PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_Default_ERROR"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Error);
                return false;
            }
        }

        /// <summary>
        /// Any failure shows an error box and returns false, which callers cannot tell apart from a
        /// machine that is not the central office.
        /// </summary>
        public static bool IsCentralOffice()
        {
            IULocalizationService localizationService = new IULocalizationService(); 
            try
            {
                using (ClientCoreServiceClient client = new ClientCoreServiceClient())
                {
                    
                    EnvironmentContext context = EnvironmentData.GetEnvironmentData();
                    bool centralOfficeFlg = client.IsCentralOffice(context);

                    LogHelper.LogHelperInstance.WriteAuditLog("IUManagerHelper.IsCentralOffice", "<centralOfficeFlg>:" + (centralOfficeFlg ? "True" : "Fales"));
                    client.Close();
                    return centralOfficeFlg;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerHelper.IsCentralOffice", ex);
                PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_Default_ERROR"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Error);
                return false;
            }
        }

        /// <summary>
        /// A failure also returns false after an error box, so callers treat a service error as
        /// "cannot uninstall".
        /// </summary>
        public bool CanUninstallProduct(IUProductKeyEnum iuProductKey)
        {
            try
            {
                using (ClientCoreServiceClient client = new ClientCoreServiceClient())
                {
                    EnvironmentContext context = EnvironmentData.GetEnvironmentData();
                    bool result = client.CanUninstallProduct(iuProductKey, context);

                    LogHelper.LogHelperInstance.WriteAuditLog("IUManagerHelper.CanUninstallProduct", "<iuProductKey>:" + iuProductKey);
                    client.Close();
                    return result;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerHelper.CanUninstallProduct", ex);
                PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_Default_ERROR"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Error);
                return false;
            }
        }

        /// <summary>
        /// Collects release info for each product in the list that is installed on this machine,
        /// logs the count and, for DLMDownLoadClient, registers the office node. It returns true
        /// unless an exception occurs.
        /// </summary>
        public bool SyncOfficeNodeRelease(List<ProductInfo> productInfoList)
        {
            List<NodeReleaseInfo> nodeReleaseInfoList = new List<NodeReleaseInfo>();

            // The account number defaults to IUInfo.AccountNo, and DLMDownLoadClient replaces it
            // with AccountNo below.
            string accountNumber = IUInfo.AccountNo;
            try
            {
                EnvironmentContext context = EnvironmentData.GetEnvironmentData();

                // In DLM-client we will use the global accountNumber to fetch product info. It will be set when dlmclient queries itself
                // to find available update. 
               if (_IUClientType == "DLMDownLoadClient")
                {
                    accountNumber = AccountNo;
                    context.IUVersion = IUInfo.IUComponentVersion;
                }
                int parsedAccountNumber;
                if (Int32.TryParse(accountNumber, out parsedAccountNumber))
                {
                    context.AccountNumber = parsedAccountNumber;
                }

                context.IsAutoUpdateOn = IUInfo.IsAutoUpdateOn;

                // && binds tighter than ||, so the lookup runs when the list is null, or when it
                // is non-empty and the type is not DLMDownLoadClient. An empty list never triggers
                // it, and DLMDownLoadClient triggers it only for a null list.
                if (productInfoList == null || productInfoList.Count > 0 && _IUClientType != "DLMDownLoadClient")
                {
                    CoreLocalSingleton.Instance.GetProductInfoList(accountNumber, Guid.Empty);

                }

                // Example: three products of which two are installed gives two entries and a
                // logged count of 2.
                if (productInfoList != null && productInfoList.Count > 0)
                {
                    NodeReleaseInfo nodeReleaseInfo;
                    foreach (ProductInfo productInfo in productInfoList)
                    {
                        if (MsiHelper.IsProductInstalled(productInfo.ProductCode))
                        {
                            nodeReleaseInfo = Utils.GetNodeReleaseInfo(productInfo.ProductCode);
                            nodeReleaseInfo.IUProductKey = ProductTokenHelper.GetProductKey(productInfo.ProductToken);
                            nodeReleaseInfo.InstallStatusCode = InstallStatusCodeEnum.Success;

                            nodeReleaseInfoList.Add(nodeReleaseInfo);
                        }
                    }
                }

                LogHelper.LogHelperInstance.WriteAuditLog("IUManagerHelper.SyncOfficeNodeRelease",
                    "<context.MachineId>:" + context.MachineId + " " +
                    "<nodeReleaseInfoList.Count>:" + nodeReleaseInfoList.Count);
                // Registers the node as not central with the parsed account number. A failure
                // there shows an error box, but this method still returns true.
                if (_IUClientType == "DLMDownLoadClient")
                {
                    RegisterOfficeNode(context.AccountNumber, false);
                }
                return true;

            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerHelper.SyncOfficeNodeRelease", ex);
                return false;
            }
        }

        /// <summary>
        /// Passes Guid.Empty as the office id and returns true once the service call and Close
        /// finish without an exception.
        /// </summary>
        public static bool UpdateOfficeName(string officeName)
        {
            try
            {
                using (ClientCoreServiceClient client = new ClientCoreServiceClient())
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("IUManagerHelper.UpdateOfficeName", "<officeName>:" + officeName);
                    client.UpdateOfficeName(Guid.Empty, officeName);
                    client.Close();
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerHelper.UpdateOfficeName", ex);
                return false;
            }
        }

        /// <summary>
        /// Returns an empty string on failure, the same value as an office with a blank name.
        /// </summary>
        public static string GetOfficeName()
        {
            try
            {
                using (ClientCoreServiceClient client = new ClientCoreServiceClient())
                {
                    string officeName = client.GetOfficeName(Guid.Empty);
                    client.Close();
                    return officeName;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerHelper.GetOfficeName", ex);
                return String.Empty;
            }
        }

        /// <summary>
        /// Generates the product's control file through CommonBootStrapperManager, applies the Tax
        /// adjustment, and in download mode adds the pod configurator prerequisite, copies its
        /// files and appends five copy commands. It then saves the file through the update service.
        /// Exceptions are logged and not rethrown.
        /// </summary>
        public static bool UpdateProductXML(SystemProductInfo systemproductInfo, string productSetupFolderPath, string installCacheRootLocation, bool isDownLoad = false)
        {
            bool updatedProductXML = false;
            try
            {
                bool isObak = false;
                // An empty root is replaced by the literal [INSTALL_CACHE_LOCATION] placeholder.
                // Only for the "Tax" product with an empty root are the Correspondence packages
                // relocated below.
                if (string.IsNullOrEmpty(installCacheRootLocation))
                {
                    installCacheRootLocation = "[INSTALL_CACHE_LOCATION]";
                    if (systemproductInfo.ShortName == "Tax")
                    {
                        isObak = true;
                    }
                }
                Products modifiedProductXML = CommonBootStrapperManager.GenarateControlFile(systemproductInfo, productSetupFolderPath, installCacheRootLocation, systemproductInfo.ShortName);
                if (isObak)
                {
                    // Uses the value of the last local target folder mapping. Correspondence
                    // packages with a location are moved under placeholder root plus that folder,
                    // and every Correspondence package gets install order "5".
                    string cmsetupfolder = systemproductInfo.LocalTargetFolderMapping.LastOrDefault().Value;
                    modifiedProductXML.ProductList[0].PackageFileGroup.FindAll(package => !string.IsNullOrEmpty(package.Location) && package.ShortName == "Correspondence")
                        .ForEach(_ => { _.Location = Path.Combine(Path.Combine(installCacheRootLocation, cmsetupfolder), _.Location); });
                    modifiedProductXML.ProductList[0].PackageFileGroup.FindAll(package => package.ShortName == "Correspondence")
                        .ForEach(_ => { _.InstallOrder = "5"; });
                    
                }
                LogHelper.LogHelperInstance.WriteTraceLog("GenarateControlFile", " pre check Adding Prereq file");
                // Runs in console download mode or when the caller passes isDownLoad.
                if ((SystemTrayHelper.SystemTrayHelperInstance.DownloadMode || isDownLoad))
                {
                    LogHelper.LogHelperInstance.WriteTraceLog("GenarateControlFile", "Adding Prereq file");
                    PrerequisiteFile prereqfile = GetDownloadRequisiteFile();
                    // Placed after the existing prerequisites. For example, three existing entries
                    // give this one order 4.
                    prereqfile.Order = modifiedProductXML.ProductList[0].PrerequisiteFileGroup.Count + 1;
                    modifiedProductXML.ProductList[0].PrerequisiteFileGroup.Add(prereqfile);

                    LogHelper.LogHelperInstance.WriteTraceLog("GenarateControlFile", "Added Prereq file");
                    LogHelper.LogHelperInstance.WriteTraceLog("GenarateControlFile", "copying Prereq file");

                    Dictionary<string, string> copylist = new Dictionary<string, string>();
                    string currentAssemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase) + "\\";
                    currentAssemblyPath = currentAssemblyPath.Substring(6);
                    // The destination is a fixed folder under common application data, built here
                    // instead of read from _installCacheLocation.
                    string strInstallCachePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ELDETEC\\ProSystem fx Suite\\InstallCache");
                    LogHelper.LogHelperInstance.WriteTraceLog("availablePodsInfoXML path ", Path.Combine(currentAssemblyPath, availablePodsInfoXML));
                    copylist.Add(Path.Combine(currentAssemblyPath, availablePodsInfoXML), Path.Combine(strInstallCachePath, "Prerequisite", availablePodsInfoXML));
                    copylist.Add(Path.Combine(currentAssemblyPath, podConfigurator), Path.Combine(strInstallCachePath, "Prerequisite", podConfigurator));

                    // One copy command per pod name. These are the same five names that UpdatePOD
                    // uses in download mode.
                    ExecuteCommand executecommand = GetDownloadExecuteCommand("z001");
                    ExecuteCommand executecommand2 = GetDownloadExecuteCommand("z002");
                    ExecuteCommand executecommand3 = GetDownloadExecuteCommand("z003");
                    ExecuteCommand executecommand4 = GetDownloadExecuteCommand("z004");
                    ExecuteCommand executecommand5 = GetDownloadExecuteCommand("tyk001");
                    // The new commands follow the existing ones. For example, six existing
                    // commands give orders 7 through 11.
                    int currentcount = modifiedProductXML.ProductList[0].Finalize.ExecuteCommandGroup.ExecuteCommand.Count;
                    executecommand.Order = currentcount + 1;
                    executecommand2.Order = currentcount + 2;
                    executecommand3.Order = currentcount + 3;
                    executecommand4.Order = currentcount + 4;
                    executecommand5.Order = currentcount + 5;
                    modifiedProductXML.ProductList[0].Finalize.ExecuteCommandGroup.ExecuteCommand.Add(executecommand);
                    modifiedProductXML.ProductList[0].Finalize.ExecuteCommandGroup.ExecuteCommand.Add(executecommand2);
                    modifiedProductXML.ProductList[0].Finalize.ExecuteCommandGroup.ExecuteCommand.Add(executecommand3);
                    modifiedProductXML.ProductList[0].Finalize.ExecuteCommandGroup.ExecuteCommand.Add(executecommand4);
                    modifiedProductXML.ProductList[0].Finalize.ExecuteCommandGroup.ExecuteCommand.Add(executecommand5);
                    // Failures of this copy are not handled separately, so the outer catch only
                    // logs them and no restart prompt is shown.
                    UpdateWcfServiceClient updateClient = new UpdateWcfServiceClient();
                    updateClient.CopyLocalPacakgeToInstallCache(copylist);
                    updateClient.Close();
                    LogHelper.LogHelperInstance.WriteTraceLog("GenarateControlFile", "copied Prereq file");

                }

                // Saved under the product's short name in the setup folder.
                SaveGeneratedControlFile(modifiedProductXML, systemproductInfo.ShortName, productSetupFolderPath);
                
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerHelper.UpdateProductXML", ex.ToString());
            }
            return updatedProductXML;
        }

        /// <summary>
        /// Only CommunicationException is handled here, with a restart prompt. Any other failure
        /// reaches the caller's catch.
        /// </summary>
        private static void SaveGeneratedControlFile(Products modifiedProductXML, string nameOfXmlFile, string productSetupFolderPath)
        {
            try
            {
                UpdateWcfServiceClient updateClient = new UpdateWcfServiceClient();
                updateClient.SaveProductXMLToSetupLocation(modifiedProductXML, nameOfXmlFile, productSetupFolderPath);
                updateClient.Close();
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerHelper.SaveGeneratedControlFile-CommunicationException", ex.ToString());
                IUManagerUpdateHelper.ShowRestartUpdateService();
            }
        }

        /// <summary>
        /// Loads the product XML by name and expands install-cache paths, without saving. Nothing
        /// happens when the XML is missing or the root is blank.
        /// </summary>
        private static void GenarateControlFile(ProductInfo systemproductInfo, string productSetupFolderPath, string installCacheRootLocation, string nameofxmlfile)
        {
            try
            {
                Products modifiedProductXML = CommonBootStrapperManager.GetProductXML(nameofxmlfile);

                if (modifiedProductXML != null && !string.IsNullOrWhiteSpace(installCacheRootLocation))
                {
                    // Replaces the placeholder text inside prerequisite locations and arguments
                    // and inside package locations.
                    modifiedProductXML.ProductList[0].PrerequisiteFileGroup.FindAll(p => !string.IsNullOrEmpty(p.Location) && p.Location.Contains("[INSTALL_CACHE_LOCATION]"))
                        .ForEach(_ => { _.Location = _.Location.Replace("[INSTALL_CACHE_LOCATION]", installCacheRootLocation); });
                    modifiedProductXML.ProductList[0].PrerequisiteFileGroup.FindAll(p => !string.IsNullOrEmpty(p.Arguments) && p.Arguments.Contains("[INSTALL_CACHE_LOCATION]"))
                        .ForEach(_ => { _.Arguments = _.Arguments.Replace("[INSTALL_CACHE_LOCATION]", installCacheRootLocation); });
                    modifiedProductXML.ProductList[0].PackageFileGroup.FindAll(p => !string.IsNullOrEmpty(p.Location) && p.Location.Contains("[INSTALL_CACHE_LOCATION]"))
                        .ForEach(_ => { _.Location = _.Location.Replace("[INSTALL_CACHE_LOCATION]", installCacheRootLocation); });

                    // Prefixes each component's packages and copy sources with root plus the
                    // component's SetupFolderUri. Example: root "C:\Cache", folder "Tax" and
                    // location "a.msi" give "C:\Cache\Tax\a.msi". Path.Combine keeps an already
                    // rooted location unchanged.
                    foreach (ProductInfo productinfo in systemproductInfo.ProductComponentList)
                    {
                        modifiedProductXML.ProductList[0].PackageFileGroup.FindAll(package => !string.IsNullOrEmpty(package.Location) && package.ShortName == productinfo.ShortName)
                            .ForEach(_ => { _.Location = Path.Combine(Path.Combine(installCacheRootLocation, productinfo.SetupFolderUri), _.Location); });

                        modifiedProductXML.ProductList[0].Finalize.CopyFileGroup.FindAll(copypackage => !string.IsNullOrEmpty(copypackage.Source) && copypackage.ShortName == productinfo.ShortName)
                                .ForEach(_ => { _.Source = Path.Combine(Path.Combine(installCacheRootLocation, productinfo.SetupFolderUri), _.Source); });

                    }

                    // The product's own packages get root plus the product's SetupFolderUri, in
                    // the same way.
                    modifiedProductXML.ProductList[0].PackageFileGroup.FindAll(package => !string.IsNullOrEmpty(package.Location) && package.ShortName == systemproductInfo.ShortName)
                        .ForEach(_ => { _.Location = Path.Combine(Path.Combine(installCacheRootLocation, systemproductInfo.SetupFolderUri), _.Location); });

                    // ExecuteCommandGroup or its list may be absent in the XML, so both are
                    // checked before filtering.
                    if (modifiedProductXML.ProductList[0].Finalize.ExecuteCommandGroup != null
                     && modifiedProductXML.ProductList[0].Finalize.ExecuteCommandGroup.ExecuteCommand != null)
                    {
                        // The placeholder in command arguments becomes root plus SetupFolderUri,
                        // not the root alone. Example: "C:\Cache" and "Tax" give "C:\Cache\Tax".
                        modifiedProductXML.ProductList[0].Finalize.ExecuteCommandGroup.ExecuteCommand.FindAll(executeCommand => !string.IsNullOrEmpty(executeCommand.Arguments)
                         && executeCommand.Arguments.Contains("[INSTALL_CACHE_LOCATION]"))
                            .ForEach(_ => { _.Arguments = _.Arguments.Replace("[INSTALL_CACHE_LOCATION]", Path.Combine(installCacheRootLocation, systemproductInfo.SetupFolderUri)); });
                    }


                }
            }
            catch (NullReferenceException ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerHelper.GenarateControlFile", ex.ToString());
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerHelper.GenarateControlFile", ex.ToString());
            }
        }

        /// <summary>
        /// The five-argument call selects the repair overload, the one that takes a
        /// SystemProductInfo and a repair setup folder.
        /// </summary>
        public static bool UpdateProductXML(SystemProductInfo systemproductInfo, string targetPath, string sourcepath, string repairSetupUri)
        {
            bool isupdate = false;
            try
            {
                if (string.IsNullOrEmpty(sourcepath))
                    sourcepath = "[INSTALL_CACHE_LOCATION]";
                GenarateControlFile(systemproductInfo, targetPath, sourcepath, systemproductInfo.ShortName, repairSetupUri);

            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerHelper.UpdateProductXML", ex.ToString());
            }
            return isupdate;
        }


        /// <summary>
        /// Same path expansion as the other overload, except that command arguments use sourcepath
        /// plus repairSetupUri, and the result is saved to targetPath under nameofxmlfile.
        /// </summary>
        private static void GenarateControlFile(SystemProductInfo systemproductInfo, string targetPath, string sourcepath, string nameofxmlfile, string repairSetupUri)
        {
            try
            {
                Products modifiedProductXML = CommonBootStrapperManager.GetProductXML(nameofxmlfile);

                if (modifiedProductXML != null)
                {
                    modifiedProductXML.ProductList[0].PrerequisiteFileGroup.FindAll(p => !string.IsNullOrEmpty(p.Location) && p.Location.Contains("[INSTALL_CACHE_LOCATION]"))
                        .ForEach(_ => { _.Location = _.Location.Replace("[INSTALL_CACHE_LOCATION]", sourcepath); });
                    modifiedProductXML.ProductList[0].PrerequisiteFileGroup.FindAll(p => !string.IsNullOrEmpty(p.Arguments) && p.Arguments.Contains("[INSTALL_CACHE_LOCATION]"))
                        .ForEach(_ => { _.Arguments = _.Arguments.Replace("[INSTALL_CACHE_LOCATION]", sourcepath); });
                    modifiedProductXML.ProductList[0].PackageFileGroup.FindAll(p => !string.IsNullOrEmpty(p.Location) && p.Location.Contains("[INSTALL_CACHE_LOCATION]"))
                        .ForEach(_ => { _.Location = _.Location.Replace("[INSTALL_CACHE_LOCATION]", sourcepath); });

                    foreach (ProductInfo productinfo in systemproductInfo.ProductComponentList)
                    {
                        modifiedProductXML.ProductList[0].PackageFileGroup.FindAll(package => !string.IsNullOrEmpty(package.Location) && package.ShortName == productinfo.ShortName)
                            .ForEach(_ => { _.Location = Path.Combine(Path.Combine(sourcepath, productinfo.SetupFolderUri), _.Location); });

                        modifiedProductXML.ProductList[0].Finalize.CopyFileGroup.FindAll(copypackage => !string.IsNullOrEmpty(copypackage.Source) && copypackage.ShortName == productinfo.ShortName)
                                .ForEach(_ => { _.Source = Path.Combine(Path.Combine(sourcepath, productinfo.SetupFolderUri), _.Source); });

                    }

                    modifiedProductXML.ProductList[0].PackageFileGroup.FindAll(package => !string.IsNullOrEmpty(package.Location) && package.ShortName == systemproductInfo.ShortName)
                        .ForEach(_ => { _.Location = Path.Combine(Path.Combine(sourcepath, systemproductInfo.SetupFolderUri), _.Location); });

                    if (modifiedProductXML.ProductList[0].Finalize.ExecuteCommandGroup != null
                     && modifiedProductXML.ProductList[0].Finalize.ExecuteCommandGroup.ExecuteCommand != null)
                    {
                        // Example: sourcepath "C:\Cache" and repairSetupUri "Repair" turn the
                        // placeholder into "C:\Cache\Repair".
                        modifiedProductXML.ProductList[0].Finalize.ExecuteCommandGroup.ExecuteCommand.FindAll(executeCommand => !string.IsNullOrEmpty(executeCommand.Arguments)
                         && executeCommand.Arguments.Contains("[INSTALL_CACHE_LOCATION]"))
                            .ForEach(_ => { _.Arguments = _.Arguments.Replace("[INSTALL_CACHE_LOCATION]", Path.Combine(sourcepath, repairSetupUri)); });
                    }
                    UpdateWcfServiceClient updateClient = new UpdateWcfServiceClient();
                    updateClient.SaveProductXMLToSetupLocation(modifiedProductXML, nameofxmlfile, targetPath);
                    updateClient.Close();


                }
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerHelper.GenarateControlFile-CommunicationException", ex.ToString());
                IUManagerUpdateHelper.ShowRestartUpdateService();
            }
            catch (NullReferenceException ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerHelper.GenarateControlFile", ex.ToString());
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerHelper.GenarateControlFile", ex.ToString());
            }
        }

        /// <summary>
        /// Builds the prerequisite entry that runs PODConfigurator.exe from the install-cache
        /// Prerequisite folder, with no arguments.
        /// </summary>
        private static PrerequisiteFile GetDownloadRequisiteFile()
        {
            PrerequisiteFile prereqfile = new PrerequisiteFile();
            prereqfile.Name = "POD Configurations";

            // The quotes keep a path containing spaces as a single argument. The placeholder is
            // left in for later substitution.
            string filelocation = "\"[INSTALL_CACHE_LOCATION]\\Prerequisite\\PODConfigurator.exe\"";
            prereqfile.Location = filelocation;
            prereqfile.Arguments = "";
            List<InstallConditions> installconditionlist = new List<InstallConditions>();
            InstallConditions downloadInstall = new InstallConditions();

            List<InstallIf> installIfFileGroup = new List<InstallIf>();
            // Both conditions sit in one InstallConditions group and are added with Uninstall
            // first, then Repair.
            InstallIf installif = new InstallIf { Property = "Repair", Value = "False" };
            InstallIf installif2 = new InstallIf { Property = "Uninstall", Value = "False" };
            installIfFileGroup.Add(installif2);
            installIfFileGroup.Add(installif);

            downloadInstall.InstallIf = installIfFileGroup;
            installconditionlist.Add(downloadInstall);
            prereqfile.InstallConditionsList = installconditionlist;
            return prereqfile;
        }
        /// <summary>
        /// Builds a command that copies ProxyOverride.config into the named pod's configuration
        /// folder. Example: "z002" gives /d /c xcopy "[INSTALLDIRECTORY]\ProxyOverride.config"
        /// "[INSTALLDIRECTORY]\Configuration\z002".
        /// </summary>
        private static ExecuteCommand GetDownloadExecuteCommand(string pod)
        {
            ExecuteCommand executecommand = new ExecuteCommand();

            executecommand.Command = "cmd.exe";
            string proxyoverrride = "\"[INSTALLDIRECTORY]\\ProxyOverride.config\"";
            string poddir = "\"[INSTALLDIRECTORY]\\Configuration\\" + pod + "\"";
            // For cmd.exe, /c runs the command and exits, and /d skips AutoRun commands from the
            // registry.
            executecommand.Arguments = String.Format("/d /c xcopy {0} {1}", proxyoverrride, poddir);
            // Stored as the text "false", not as a boolean.
            executecommand.WaitForCompletion = "false";
            executecommand.ConditionsList = new List<Condition>();
            Condition conditionList = new Condition();
            // The command is conditioned on Uninstall being False and SetupSuccess being True, in
            // one group.
            ExecuteIf exefile = new ExecuteIf { Property = "Uninstall", Value = "False" };
            ExecuteIf exefile2 = new ExecuteIf { Property = "SetupSuccess", Value = "True" };
            conditionList.ExecuteIf = new List<ExecuteIf>();
            conditionList.ExecuteIf.Add(exefile);
            conditionList.ExecuteIf.Add(exefile2);
            executecommand.ConditionsList.Add(conditionList);
            return executecommand;
        }

        /// <summary>
        /// Adds the current process name to the environment context. UpdatePOD sends this context
        /// to the update service.
        /// </summary>
        public static EnvironmentContext GetEnviornmentContext()
        {
            EnvironmentContext context = EnvironmentData.GetEnvironmentData();
            System.Diagnostics.Process currentProcess = System.Diagnostics.Process.GetCurrentProcess();
            context.ProcessName = currentProcess.ProcessName;
            return context;
        }

        /// <summary>
        /// Resolves the pod name, then asks the update service to apply the pod token, pod name and
        /// pod list to the given files, and outside download mode saves the pod list. For any
        /// install type other than SAASClient it returns true without doing anything.
        /// </summary>
        public static bool UpdatePOD(List<string> filePathList, bool isRepair, bool isplugin = false)
        {
            bool isPodUpdated = false;
            if (_IUClientType != "SAASClient")
            {
                isPodUpdated = true;
                return isPodUpdated;
            }
            try
            {
                EnvironmentContext context = GetEnviornmentContext();

                AvailablePodsData availablePods = null;

                // Download mode uses a fixed list of five pod names instead of asking IUInfo for
                // all pods.
                if (SystemTrayHelper.SystemTrayHelperInstance.DownloadMode)
                {
                     availablePods = new AvailablePodsData();
                     availablePods.AvailablePodList = new List<AvailablePod>();
                     availablePods.AvailablePodList.Add(new AvailablePod() { PodName = "z001" });
                     availablePods.AvailablePodList.Add(new AvailablePod() { PodName = "z002" });
                     availablePods.AvailablePodList.Add(new AvailablePod() { PodName = "z003" });
                     availablePods.AvailablePodList.Add(new AvailablePod() { PodName = "z004" });
                     availablePods.AvailablePodList.Add(new AvailablePod() { PodName = "tyk001" });
                  
                }
                else
                {
                   availablePods = IUInfo.GetAllPods();
                }

                
                UpdateWcfServiceClient updateClient = new UpdateWcfServiceClient();
                string podName = PodHelper.PodHelperInstance.PODName;
                if (!isplugin)
                {
                    // CommonMSIGuid holds the same hex digits as commonshellprdguid, and Guid
                    // parsing ignores case, so both name one product code.
                    Guid productGuid = new Guid(CommonMSIGuid);
                    if (MsiHelper.IsProductInstalled(productGuid))
                    {
                        string installLocation = MsiHelper.GetStringFromProductInfo(productGuid, "InstallLocation");

                        if (!string.IsNullOrEmpty(installLocation))
                        {
                            podName = IUInfo.GetInstalledPodName(installLocation);
                            LogHelper.LogHelperInstance.WriteTraceLog("IUManagerHelper.UpdatePOD-Installed podname", podName);
                            // An installed pod name that is empty or equal to the pod token falls
                            // back to the current PodHelper name.
                            if (podName == PodHelper.PodHelperInstance.PODToken || string.IsNullOrEmpty(podName))
                            {
                                podName = PodHelper.PodHelperInstance.PODName;
                            }
                        }
                    }
                }

                // A name equal to the pod token at this point is replaced with the fixed name
                // z003.
                if (podName == PodHelper.PodHelperInstance.PODToken)
                {
                    LogHelper.LogHelperInstance.WriteTraceLog("IUManagerHelper.UpdatePOD-Installed podname before reset", podName);
                    podName = "z003";
                    LogHelper.LogHelperInstance.WriteTraceLog("IUManagerHelper.UpdatePOD-Installed podname after reset", podName);
                }

                // Still empty: the endpoint is set from saved preferences and the resulting
                // PodHelper name is used. With no preferences the name stays empty.
                if (string.IsNullOrEmpty(podName))
                {
                    PreferenceManager preferenceManager = PreferenceManager.ReadPreferences();
                    string savedpod = preferenceManager != null ? preferenceManager.PODName : null;
                    LogHelper.LogHelperInstance.WriteTraceLog("IUManagerHelper.UpdatePOD -resetting from preference", "Saved pod :" + savedpod);
                    string currentPod = string.Empty;
                    if (preferenceManager != null)
                    {
                        PodHelper.PodHelperInstance.SetEndpoint(preferenceManager.AccountNumber, savedpod);
                        podName = PodHelper.PodHelperInstance.PODName;
                        LogHelper.LogHelperInstance.WriteTraceLog("IUManagerHelper.UpdatePOD-resetting from preference", "current Pod :" + podName);
                    }
                }

                // A failure reported by the service leaves the result false, and no exception is
                // raised for it.
                isPodUpdated = updateClient.UpdatePod(filePathList, PodHelper.PodHelperInstance.PODToken, podName, isRepair, availablePods, context);
                updateClient.Close();

                // The pod list is saved only when it came from IUInfo and not from the fixed
                // download list.
                if (!SystemTrayHelper.SystemTrayHelperInstance.DownloadMode)
                {
                    SaveAvailablePodsData(availablePods);

                }

            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerHelper.UpdatePOD-CommunicationException", ex.ToString());
                IUManagerUpdateHelper.ShowRestartUpdateService();
            }
            return isPodUpdated;
        }

        /// <summary>
        /// Returns true for every install type except SAASClient. For SAASClient the service result
        /// is returned, and service exceptions reach the caller.
        /// </summary>
        public static bool SaveAvailablePodsData(AvailablePodsData availablePods)
        {
            bool isUpdated = false;
            if (_IUClientType != "SAASClient")
            {
                isUpdated = true;
                return isUpdated;
            }
            else
            {
                UpdateWcfServiceClient updateClient = new UpdateWcfServiceClient();
                isUpdated = updateClient.SaveAvailablePodsData(availablePods);
                updateClient.Close();
            }
            return isUpdated; ;
        }
        #endregion

        #region Handling Environment Chages in IUM
        /// <summary>
        /// Example: with the machine variable set to "QA" the name is "VariablesList_QA.xml". Unset
        /// or empty gives "VariablesList.xml".
        /// </summary>
        public static string GetEnvSpecificVariableListFileName()
        {
            string variablelist = "VariablesList.xml";
            string environmentkey = Environment.GetEnvironmentVariable(Variable_Name, EnvironmentVariableTarget.Machine);
            if (!string.IsNullOrEmpty(environmentkey))
            {
                variablelist = "VariablesList_" + environmentkey + ".xml";
            }
            return variablelist;
        }

        /// <summary>
        /// Example: "QA" gives "VariablesList_QAorg.xml". Unset or empty gives
        /// "VariablesListorg.xml".
        /// </summary>
        public static string GetOrgEnvSpecificVariableListFileName()
        {
            string variablelist = "VariablesList.xml";
            string environmentkey = Environment.GetEnvironmentVariable(Variable_Name, EnvironmentVariableTarget.Machine);
            if (!string.IsNullOrEmpty(environmentkey))
            {
                variablelist = "VariablesList_" + environmentkey + "org.xml";
            }
            else
            {
                variablelist = "VariablesListorg.xml";
            }
            return variablelist;
        }

        /// <summary>
        /// Set to true by HandleAutoUpdate when the resolved pod differs from a saved one. Within
        /// this class it is never set back to false.
        /// </summary>
        public static bool IsPODChanged = false;


        #endregion

        #region check connection to QI

        /// <summary>
        /// Probes the account by requesting its product list. Any exception counts as invalid and
        /// shows an error box. The return is true only when the call completes.
        /// </summary>
        public static bool CheckAccountNumberValid(string accountNumber)
        {
            bool bvalid = false;
            try
            {
                CoreLocalSingleton.Instance.GetProductList(accountNumber);
                bvalid = true;
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerHelper.SaveAccountNumber", ex);
                // The message is compared exactly. A match shows its own localized text and leaves
                // the application running, while any other error shows the default text and shuts
                // the application down.
                if (ex.Message.Equals("PFXIUM71002"))
                {
                    PFXMessageBoxN.Show(localizationService.GetString("PFXIUM71002"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Error);
                }
                else
                {
                    PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_Default_ERROR"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Error);
                    ApplicationShutDown();
                }
            }
            return bvalid;
        }

        /// <summary>
        /// Starts the shell executable from the MSI install location with
        /// IUManagerUpdateHelper.LanchProfile as arguments, then shuts this application down. If
        /// the product is not installed it only writes a trace line, and the application keeps
        /// running.
        /// </summary>
        public static void LauchProduct()
        {
            Guid productguid = new Guid(commonshellprdguid);
            if (MsiHelper.IsProductInstalled(productguid))
            {
                string productInstallLocation = MsiHelper.GetStringFromProductInfo(productguid, "InstallLocation");
                LogHelper.LogHelperInstance.WriteAuditLog("Handling LauchDashbaorad: Product Install location :", productInstallLocation);
                string commonshellpath = Path.Combine(productInstallLocation, commonshellexe);
                LogHelper.LogHelperInstance.WriteAuditLog("HandlingLauchDashbaorad: Common shell path :", commonshellpath);

                System.Diagnostics.Process commonshellprocess = new System.Diagnostics.Process();
                // Shell execute lets the process start through the Windows shell instead of a
                // direct process creation.
                commonshellprocess.StartInfo.UseShellExecute = true;
                commonshellprocess.StartInfo.FileName = commonshellpath; ;
                commonshellprocess.StartInfo.Arguments = IUManagerUpdateHelper.LanchProfile;
                commonshellprocess.Start();
                LogHelper.LogHelperInstance.WriteAuditLog("HandlingLauchDashbaorad: Common shell exe :", "is launched");
                IUManagerHelper.ApplicationShutDown();
            }
            else
            {
                LogHelper.LogHelperInstance.WriteTraceLog("IUManagerHelper LauchProduct", "Product is not installed");

            }
        }
        #endregion
        /// <summary>
        /// File names copied from the assembly folder into the install-cache Prerequisite folder in
        /// download mode. GetDownloadRequisiteFile repeats PODConfigurator.exe in its own
        /// hard-coded location string.
        /// </summary>
        private static string podConfigurator = "PODConfigurator.exe";
        private static string availablePodsInfoXML = "AvailablePodsInfo.xml";
        /// <summary>
        /// Parsed in UpdatePOD to look up the installed product's install location and pod name.
        /// </summary>
        private static string CommonMSIGuid = "e9d7c2e6-0d1a-41a6-a0ae-682acc721690";
        /// <summary>
        /// Parsed in LauchProduct to find the install location of the executable it starts.
        /// </summary>
        private const string commonshellprdguid = "E9D7C2E6-0D1A-41A6-A0AE-682ACC721690";
      }


}
