/*
 * Part of the install service that builds setup command lines, launches product setups and shows
 * the related dialogs and status updates. Silent work goes through an UpdateWcfServiceClient that
 * runs the process or copies files, while interactive launches use RunAs and return its exit code.
 * Install and repair paths resolve the product's folder from the MSI "InstallLocation" property
 * and run the "Setup.exe" found there. Both repair paths first copy variable XML files from the
 * install cache into that folder and then call UpdatePOD. Shared fields such as InstallData,
 * _IUClientType and the SystemTrayHelper modes decide which dialog or shutdown path runs.
 */
using MELRILIX.CommonUIFramework.Controls;
using MELRILIX.Pfx.IUSharedCustomAction;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.ClientServices;
using Melrilix.Pfx.NGDeploy.Shared.Helper.Msi;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.RunAs;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.UpdateWcfServiceProxy;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NGDeploy.Shared.HotfixInterface;
using Infrastructure.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Management;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    public partial class InstallProductService : IInstallProductService
    {
        /// <summary>
        /// Runs a product's setup without UI through the update service, then records completion in
        /// _isSlientInstallCompleted so other code can see that the run has finished.
        /// </summary>
        private void SlientInstall(SystemProductInfo systemProductInfo, string setupFilePathLocal, string argument)
        {
            // Reset before each run so the exit code logged at the end is not left over from an
            // earlier install.
            _slientErrorMessage = 0;

            systemProductInfo.DownloadStatusText = localizationService.GetString("PFXIUM_Installing", null) + "...";
            systemProductInfo.DownloadStatus = localizationService.GetString("PFXIUM_Installing", null);

            // Client-side folder is the default; only the documents component switches to the
            // server folder below.
            string targetInstallPath = GetTargetInstallPath("Client");
            // Both indexing components get the plain form, e.g. ShortName "Tax" and folder
            // "C:\App" give /q "Tax.xml" TARGETDIR="C:\App".
            if (systemProductInfo.ProductKey == IUProductKeyEnum.PFXSCANINDEXINGCOMPONENT || systemProductInfo.ProductKey == IUProductKeyEnum.PFXPDFINDEXINGCOMPONENT)
            {
                argument = string.Format("/q \"{0}.xml\" TARGETDIR=\"{1}\"", systemProductInfo.ShortName, targetInstallPath);
            }
            else if (systemProductInfo.ProductKey == IUProductKeyEnum.PFXDOCUMENTSCOMPONENT)
            {
                targetInstallPath = GetTargetInstallPath("Server");

                // When no preferences can be read, the argument passed in by the caller is kept
                // unchanged for this component.
                OPPreferencesData opPreferncesData = OPServerPreferenceManger.GetPreferencesData();

                if (opPreferncesData != null)
                {

                    if (!opPreferncesData.ISPrimaryServer)
                    {
                        User objUser = new User();
                        StringBuilder strUserNameRet = new StringBuilder();
                        StringBuilder pwd = new StringBuilder();
                        string documentServiceAccontKeyId = "F20877D3-4157-4EC8-B879-DB1093656D86";
                        objUser.RetrieveSavedUserCredentials(documentServiceAccontKeyId, ref strUserNameRet, ref pwd);
                        argument = string.Format("/q DOCUMENT_SERVICEACCOUNTID=\"{0}\" DOCUMENT_SERVICEACCOUNTPWD=\"{1}\" \"{2}.xml\" TARGETDIR=\"{3}\"", strUserNameRet, pwd, systemProductInfo.ShortName, targetInstallPath);

                    }
                    else
                    {
                        argument = string.Format("/q DOCUMENT_SERVICEACCOUNTID=\"{0}\\{1}\" DOCUMENT_SERVICEACCOUNTPWD=\"{2}\" \"{3}.xml\" TARGETDIR=\"{4}\"", opPreferncesData.Domain, opPreferncesData.UserName, opPreferncesData.Password, systemProductInfo.ShortName, targetInstallPath);

                    }
                }
            }
            else if (_isMultiProduct)
            {
                // In multi-product mode every product shares one answer file instead of a
                // per-product one.
                argument = string.Format("/q \"AllProductsXML.xml\" TARGETDIR=\"{1}\"", systemProductInfo.ShortName, targetInstallPath);
            }
            else
            {
                argument = string.Format("/q \"{0}.xml\" TARGETDIR=\"{1}\"", systemProductInfo.ShortName, targetInstallPath);
            }

            // The proxy is closed right after the call, so each install opens a fresh connection.
            UpdateWcfServiceClient service = new UpdateWcfServiceClient();
            service.RunApllication(setupFilePathLocal, argument, IUManagerHelper.GetEnviornmentContext());
            service.Close();
            LogHelper.LogHelperInstance.WriteAuditLog("SlientInstall :" + systemProductInfo.ShortName + " Exit code is :", _slientErrorMessage.ToString());
            _isSlientInstallCompleted = true;
        }

        /// <summary>
        /// Returns the parent folder of the recorded upgrade location, e.g. "C:\Prog\App\" gives
        /// "C:\Prog\App", while "C:\Prog\App" gives "C:\Prog".
        /// </summary>
        private string GetTargetInstallPath(string installType)
        {
            string targetInstallPath = string.Empty;

            // Only the "OpServer" client type tells client and server folders apart and checks for
            // an empty location. Failure there is logged and the empty string is returned.
            if (_IUClientType == "OpServer")
            {
                if (installType == "Client")
                {
                    if (!string.IsNullOrEmpty(UpgradeInstallLocation))
                    {
                        targetInstallPath = Path.GetDirectoryName(UpgradeInstallLocation);
                    }
                    else
                    {
                        LogHelper.LogHelperInstance.WriteServerTraceLog("InstallProductService-GetTargetInstallPath", "UpgradeInstallLocation is empty");
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(UpgradeServerInstallLocation))
                    {
                        targetInstallPath = Path.GetDirectoryName(UpgradeServerInstallLocation);
                    }
                    else
                    {
                        LogHelper.LogHelperInstance.WriteServerTraceLog("InstallProductService-GetTargetInstallPath", "UpgradeServerInstallLocation is empty");
                    }
                }
            }
            else
            {
                // Every other client type uses UpgradeInstallLocation directly, with no empty
                // check.
                targetInstallPath = Path.GetDirectoryName(UpgradeInstallLocation);
            }

            return targetInstallPath;
        }

        /// <summary>
        /// Maps each installed product's code, in braced upper-case "B" form, to its short name.
        /// Products MSI does not report as installed are left out.
        /// </summary>
        private Dictionary<string, string> LoadInstalledProductDetails(List<ProductInfo> productInfoList)
        {
            Dictionary<string, string> installedProductList = new Dictionary<string, string>();

            foreach (ProductInfo productInfoItem in productInfoList)
            {
                bool isInstalled = MsiHelper.IsProductInstalled(productInfoItem.ProductCode);

                if (isInstalled)
                {
                    // Dictionary.Add throws if the same product code appears twice in the input
                    // list.
                    installedProductList.Add(productInfoItem.ProductCode.ToString("B").ToUpper(), productInfoItem.ShortName);
                }
            }

            return installedProductList;
        }

        /// <summary>
        /// Set the installation Location for later use
        /// </summary>
        private void SetInstallLocation(ObservableCollection<SystemProductInfo> InstallDataInfo)
        {
            // The first installed TIER1 product with a non-empty MSI install location wins, and
            // the loop stops there.
            foreach (SystemProductInfo item in InstallDataInfo)
            {
                if (item.InstalledInSystem && item.ProductTier == ProductTier.TIER1)
                {
                    String installLocation = string.Empty;
                    installLocation = MsiHelper.GetStringFromProductInfo(item.ProductCode, "InstallLocation");
                    if (!string.IsNullOrEmpty(installLocation))
                    {
                        IUManagerHelper.ProductInstallLocation = installLocation;
                        LogHelper.LogHelperInstance.WriteAuditLog("InstallProductService-SetInstallLocation()", string.Format("The tier1 installLocation is {0}", installLocation));
                        break;
                    }
                }
            }

            // When nothing matches, an existing ProductInstallLocation value is left as it is, and
            // the message is logged only if that value is empty.
            if (string.IsNullOrEmpty(IUManagerHelper.ProductInstallLocation))
            {
                LogHelper.LogHelperInstance.WriteAuditLog("InstallProductService-SetInstallLocation()", "No tier1 product is installed or could not find the install location");
            }
        }

        /// <summary>
        /// Handles a failure to reach the server. Returns false only when the user picks Button2,
        /// after Refresh(). Every other path returns true, marking the error as final.
        /// </summary>
        private bool ShowErrorMessage()
        {
            // The progress window is closed and pending install items are cleared before any
            // prompt or shutdown.
            HotFixCheckProgressWindow.CloseInProgressWindow();
            if (InstallData != null)
            {
                InstallData.Clear();
            }
            // A DLM download client in auto-update mode shows no dialog. It flags the tray, waits
            // 3 seconds before removing the icon, and shuts down.
            if (SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode && _IUClientType == "DLMDownLoadClient")
            {
                SystemTrayHelper.SystemTrayHelperInstance.UnableToConnect = true;
                Thread.Sleep(3000);
                SystemTrayHelper.SystemTrayHelperInstance.RemoveNotifyIcon();
                IUManagerHelper.ApplicationShutDown();
                return true;
            }
            // Download mode writes to the console instead of opening a message box.
            if (SystemTrayHelper.SystemTrayHelperInstance.DownloadMode)
            {
                System.Console.WriteLine("An error occured while downloading the product.");
                IsErrorDisplayed = true;
                return true;
            }
            else
            {
                List<PFXMessageBoxCustomButtons> customButtons = new List<PFXMessageBoxCustomButtons>();
                PFXMessageBoxCustomButtons rtryButton = new PFXMessageBoxCustomButtons(localizationService.GetString("PFXIUMRetry", null), true, false);
                PFXMessageBoxCustomButtons cancelButton = new PFXMessageBoxCustomButtons(localizationService.GetString("PFXIUMCancel", null), false, false);

                customButtons.Add(rtryButton);
                customButtons.Add(cancelButton);

                List<Inline> inlineCollection = new List<Inline>();
                Inline inline1 = new Run(localizationService.GetString("PXMIUM_NoConnectSrvr", null) + Environment.NewLine);
                inline1.FontSize = 18.0;
                // Colour bytes are parsed from hexadecimal strings with base 16.
                inline1.Foreground = new SolidColorBrush(Color.FromRgb(Convert.ToByte("00", 16), Convert.ToByte("33", 16), Convert.ToByte("99", 16)));
                Inline inline2 = new Run(localizationService.GetString("PFXIUM_RetryCancelSkip", null));
                inlineCollection.Add(inline1);
                inlineCollection.Add(inline2);

                IPFXMessageBoxResult customSelectedButton = PFXMessageBoxN.Show(inlineCollection, IUManagerFields.IUM_ApplicationTitle, customButtons, PFXMessageBoxImage.Warning);
                if (customSelectedButton.customSelectedButton == PFXMessageBoxSelectedCustomButton.Button2)
                {
                    Refresh();
                    return false;
                }
                else
                {
                    IsErrorDisplayed = true;
                    // After the error is accepted, a changed POD also ends the application.
                    if (IUManagerHelper.IsPODChanged)
                    {
                        IUManagerHelper.ApplicationShutDown();
                    }
                    return true;
                }
            }
        }

        /// <summary>
        /// Per-product failure prompt. Button2 reselects the product and runs InstallProduct again
        /// with the same silent flag. Any other choice marks the product incomplete.
        /// </summary>
        private void ShowErrorMessage(SystemProductInfo systemProductInfo,bool IsSilent)
        {
            List<PFXMessageBoxCustomButtons> customButtons = new List<PFXMessageBoxCustomButtons>();
            PFXMessageBoxCustomButtons rtryButton = new PFXMessageBoxCustomButtons(localizationService.GetString("PFXIUMRetry", null), true, false);
            PFXMessageBoxCustomButtons cancelButton = new PFXMessageBoxCustomButtons(localizationService.GetString("PFXIUMCancel", null), false, false);

            customButtons.Add(rtryButton);
            customButtons.Add(cancelButton);

            List<Inline> inlineCollection = new List<Inline>();
            Inline inline1 = new Run(localizationService.GetString("PXMIUM_NoConnectSrvr", null) + Environment.NewLine);
            inline1.FontSize = 18.0;
            inline1.Foreground = new SolidColorBrush(Color.FromRgb(Convert.ToByte("00", 16), Convert.ToByte("33", 16), Convert.ToByte("99", 16)));
            Inline inline2 = new Run(localizationService.GetString("PFXIUM_RetryCancelSkip", null));
            inlineCollection.Add(inline1);
            inlineCollection.Add(inline2);

            IPFXMessageBoxResult customSelectedButton = PFXMessageBoxN.Show(inlineCollection, IUManagerFields.IUM_ApplicationTitle, customButtons, PFXMessageBoxImage.Warning);
            if (customSelectedButton.customSelectedButton == PFXMessageBoxSelectedCustomButton.Button2)
            {
                // Single throws unless exactly one InstallData item has this short name.
                this.InstallData.Single(a => a.ShortName == systemProductInfo.ShortName).IsSelected = true;
                InstallProduct(IsSilent);
            }
            else
            {
                systemProductInfo.DownloadStatusText = localizationService.GetString("PFXIU_UI_Status_Incomplete", null);
                systemProductInfo.DownloadStatus = localizationService.GetString("PFXIU_UI_Status_Incomplete", null);
                IsErrorDisplayed = true;
            }
        }

        /// <summary>
        /// Only acts for a DLM download client in auto-update mode. It flags completion, waits 3
        /// seconds, shows the notification dialog if preferences allow it, then shuts the
        /// application down.
        /// </summary>
        private void ShowDLMAutoDownloadRelease()
        {
            if (_IUClientType == "DLMDownLoadClient" && SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode)
            {
                SystemTrayHelper.SystemTrayHelperInstance.DownloadComplete = true;
                Thread.Sleep(3000);
                PreferenceManager preference = PreferenceManager.ReadPreferences();
                if (preference != null && preference.NotifyTaxAutomaticdownload)
                {
                    DownloadNotification download = new DownloadNotification();

                    download.ShowDialog();
                }
                IUManagerHelper.ApplicationShutDown();
            }
        }

        /// <summary>
        /// Builds and shows the hotfix prompt from eligibleHotFixList, and opens HotFixWindow when
        /// the user picks Button2.
        /// </summary>
        private static void ShowHotFixMessage()
        {

            //Message box setup
            List<PFXMessageBoxCustomButtons> customButtons = new List<PFXMessageBoxCustomButtons>();

            PFXMessageBoxCustomButtons installButton = new PFXMessageBoxCustomButtons(localizationService.GetString("PFXIUM_Install", null), true, false);
            PFXMessageBoxCustomButtons cancelButton = new PFXMessageBoxCustomButtons(localizationService.GetString("PFXIUMCancel", null), false, false);

            customButtons.Add(installButton);
            customButtons.Add(cancelButton);

            Inline hotFixInlineProduct = new Run(localizationService.GetString("PFXIUM_HOTFIX_Notification_Header_Text1", null));

            Inline hotFixInlinePfxIu = new Run(" "+localizationService.GetString("PFXIU_UI_MELRILIXSuite", null) + ",");
            Inline hotFixInlinePfxIu1 = new Run(" " + localizationService.GetString("MELRILIX_IUM_Title", null) + ",");
            Inline hotFixInlinePfxIu2 = new Run(" " + localizationService.GetString("PFXIU_UI_ProSystem", null));
            // This part of the product name is the only run shown in italics.
            Inline hotFixInlinePfxIu3 = new Italic(new Run(" " + localizationService.GetString("PFXIU_UI_fx", null)));
            Inline hotFixInlinePfxIu4 = new Run(" " + localizationService.GetString("PFXIUM_Suite", null) + ",");
            Inline hotFixInlineFinal = new Run(" " + localizationService.GetString("PFXIUM_HOTFIX_Notification_Header", null) + ".\n\n");

            List<Inline> hotFixInlineCollection = new List<Inline>();

            string hotFix1Text = localizationService.GetString("PFXIUM_HOTFIX_Notification_Body_U1", null) + ".\n";
            string hotFix2Text = localizationService.GetString("PFXIUM_HOTFIX_Notification_Body_U2", null) + ".\n";
            string hotFix3Text = localizationService.GetString("PFXIUM_HOTFIX_Notification_Body_U3", null) + ".\n";
            string hotFix4Text = localizationService.GetString("PFXIUM_HOTFIX_Notification_Body_U4", null) + ".\n";
            Inline hotFixInlineFinal2 = new Run(Environment.NewLine + localizationService.GetString("PFXIUM_HOTFIX_Notification_Notify", null));

            // The header product text depends on culture first and client type second. en_AU takes
            // precedence over the "SAASClient" check.
            IUCultureName language = IULocalizationService.CultureName;

            //When the IUM-U header is IU for certain languages
            if (language == IUCultureName.en_AU)
            {
                hotFixInlineCollection.Add(hotFixInlineProduct);
                hotFixInlineCollection.Add(hotFixInlinePfxIu);
                hotFixInlineCollection.Add(hotFixInlineFinal);
            }
            else if (_IUClientType == "SAASClient")
            {
                hotFixInlineCollection.Add(hotFixInlineProduct);
                hotFixInlineCollection.Add(hotFixInlinePfxIu1);
                hotFixInlineCollection.Add(hotFixInlineFinal);
            }
            else
            {
                hotFixInlineCollection.Add(hotFixInlineProduct);
                hotFixInlineCollection.Add(hotFixInlinePfxIu2);
                hotFixInlineCollection.Add(hotFixInlinePfxIu3);
                hotFixInlineCollection.Add(hotFixInlinePfxIu4);
                hotFixInlineCollection.Add(hotFixInlineFinal);
            }

            // Numbers come from the list index, so names outside the four known ones add no line
            // but still use up a number. For example, [mshotfix, other, vstohotfix] gives items
            // "1." and "3.".
            for (int i = 0; i < eligibleHotFixList.Count(); i++)
            {
                switch (eligibleHotFixList.ElementAt(i).Name.ToLowerInvariant())
                {
                    case "mshotfix":
                        hotFixInlineCollection.Add(new Run((i + 1).ToString() + ". " + hotFix1Text));
                        break;
                    case "piahotfix":
                        hotFixInlineCollection.Add(new Run((i + 1).ToString() + ". " + hotFix2Text));
                        break;
                    case "docpiahotfix":
                        hotFixInlineCollection.Add(new Run((i + 1).ToString() + ". " + hotFix3Text));
                        break;
                    case "vstohotfix":
                        hotFixInlineCollection.Add(new Run((i + 1).ToString() + ". " + hotFix4Text));
                        break;
                }
            }

            hotFixInlineCollection.Add(hotFixInlineFinal2);

            // The progress window is closed before the modal prompt so both are not on screen at
            // once.
            HotFixCheckProgressWindow.CloseInProgressWindow();

            IPFXMessageBoxResult customSelectedButton = PFXMessageBoxN.Show(hotFixInlineCollection, IUManagerFields.IUM_ApplicationTitle, customButtons, PFXMessageBoxImage.Asterisk);
            if (customSelectedButton.customSelectedButton == PFXMessageBoxSelectedCustomButton.Button2)
            {
                HotFixWindow hotfixWindow = new HotFixWindow(eligibleHotFixList, CurrentActivity.DownloadingHotfixAsAdministrator);
                hotfixWindow.ShowDialog();
            }
        }

        /// <summary>
        /// Free space on a logical disk (device id such as "C:") in GiB, rounded to two places. For
        /// example, 1610612736 bytes gives 1.5. Anything under 1 GiB returns 0.0.
        /// </summary>
        private double GetFreeSpace(string path)
        {
            double totalFreeSpace = 0.0;
            ManagementObject dsk = new ManagementObject(String.Format("win32_logicaldisk.deviceid=\"{0}\"", path));
            dsk.Get();
            ulong freeSpace = (System.UInt64)dsk["FreeSpace"];
            if (freeSpace >= Math.Pow(1024, 3))
            {
                totalFreeSpace = Math.Round(freeSpace / (Math.Pow(1024, 3)), 2);
            }
            return totalFreeSpace;
        }

        /// <summary>
        /// Reruns the installed copy of Setup.exe. The exit code comes only from the interactive
        /// RunAs path; the silent path through the service leaves it at 0.
        /// </summary>
        private static int LaunchSetup(SystemProductInfo systemProductInfo, string argument, bool isSilent)
        {
            string methodName = "InstallProductService.LaunchSetup";
            int errorCode = 0;
            string setupPath = string.Empty;

            string productInstalledLocation = MsiHelper.GetStringFromProductInfo(systemProductInfo.ProductCode, "InstallLocation");

            LogHelper.LogHelperInstance.WriteTraceLog("LaunchSetup: The product installed folder is :", productInstalledLocation);
            // The install folder comes from the MSI product record, so the product must be
            // registered with MSI for Setup.exe to be found.
            setupPath = Path.Combine(productInstalledLocation, "Setup.exe");
            if (File.Exists(setupPath))
            {
                if (isSilent)
                {
                    UpdateWcfServiceClient service = new UpdateWcfServiceClient();
                    service.RunApllication(setupPath, argument, IUManagerHelper.GetEnviornmentContext());
                    service.Close();
                }
                else
                {
                    RunAs.RunAs runAsService = new RunAs.RunAs();
                    errorCode = runAsService.RunApplication(setupPath, argument);
                }
            }
            else
            {
                // A missing Setup.exe shows a message and records the error on the product, and 0
                // is still returned.
                PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_INSTALLED_LOCATION_MISSING", null), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Asterisk);
                UpdateError(methodName, systemProductInfo, null, false, 0, localizationService.GetString("PFXIUM_INSTALLED_LOCATION_MISSING", null));
            }
            return errorCode;
        }

        /// <summary>
        /// Interactive repair: refreshes variable XML files from the install cache, updates the POD
        /// list, then runs the installed Setup.exe through RunAs and returns its exit code.
        /// </summary>
        private static int LaunchSetupForRepair(SystemProductInfo systemProductInfo, string argument)
        {
            string setupPath = string.Empty;
            int errorCode = 0;
            Dictionary<string, string> sourceDestinationDictionary = new Dictionary<string, string>();

            // The cache source folder is _installCacheLocation joined with the product's
            // SetupFolderUri.
            string installSourceFolder = Path.Combine(_installCacheLocation, systemProductInfo.SetupFolderUri);

            string productInstalledLocation = MsiHelper.GetStringFromProductInfo(systemProductInfo.ProductCode, "InstallLocation");
            if ((!string.IsNullOrEmpty(productInstalledLocation)) && (!string.IsNullOrEmpty(installSourceFolder)))
            {
                // Directory.GetFiles throws if the cache folder does not exist, so a missing
                // folder is treated as holding no files.
                foreach (string filename in Directory.Exists(installSourceFolder) ? Directory.GetFiles(installSourceFolder) : new string[0])
                {
                    FileInfo fileInfo = new FileInfo(filename);
                    // Only ".xml" files whose lower-cased name contains "variable" are copied;
                    // each source file maps to the same file name in the install folder.
                    if ((fileInfo.Extension == ".xml") && (fileInfo.Name.ToLower().Contains(@"variable")))
                    {
                        string sourceVaribaleFile = Path.Combine(installSourceFolder, fileInfo.Name);
                        string destinationVaribaleFile = Path.Combine(productInstalledLocation, fileInfo.Name);
                        sourceDestinationDictionary.Add(sourceVaribaleFile, destinationVaribaleFile);
                    }
                }

                // The copy is sent to the service only when at least one matching file was found.
                if (sourceDestinationDictionary.Count > 0)
                {
                    UpdateWcfServiceClient service = new UpdateWcfServiceClient();
                    service.CopyLocalPacakgeToInstallCache(sourceDestinationDictionary);
                    service.Close();
                }
                List<string> domainVaribalelist = new List<string>();

                string envSpecificVaribaleListFileName = IUManagerHelper.GetEnvSpecificVariableListFileName();

                //Building destination file path
                string destinationVaribaleFile2 = Path.Combine(productInstalledLocation, envSpecificVaribaleListFileName);
                if (!domainVaribalelist.Contains(destinationVaribaleFile2))
                {
                    domainVaribalelist.Add(destinationVaribaleFile2);
                }

                // The third UpdatePOD argument is true only for "ADSComponent" and "DocumentDSP".
                if ((systemProductInfo.ShortName == "ADSComponent") || (systemProductInfo.ShortName == "DocumentDSP"))
                {
                    IUManagerHelper.UpdatePOD(domainVaribalelist, true, true);
                }
                else
                {
                    IUManagerHelper.UpdatePOD(domainVaribalelist, true, false);
                }
            }

            // Setup.exe is looked up even when the install location was empty, in which case the
            // path is just "Setup.exe".
            LogHelper.LogHelperInstance.WriteTraceLog("LaunchSetup: The product installed folder is :", productInstalledLocation);
            setupPath = Path.Combine(productInstalledLocation, "Setup.exe");
            if (File.Exists(setupPath))
            {
                RunAs.RunAs runAsService = new RunAs.RunAs();
                errorCode = runAsService.RunApplication(setupPath, argument);
            }
            else
            {
                PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_INSTALLED_LOCATION_MISSING", null), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Asterisk);
            }
            return errorCode;
        }

        /// <summary>
        /// Silent repair entry point. Unlike the interactive version, it skips the copy and POD
        /// steps when the cache folder is missing, and runs Setup.exe through the service. It
        /// always returns 0.
        /// </summary>
        public static int LaunchSetupForSilentRepair(SystemProductInfo systemProductInfo, string argument)
        {
            string setupPath = string.Empty;
            int errorCode = 0;
            Dictionary<string, string> sourceDestinationDictionary = new Dictionary<string, string>();

            string installSourceFolder = Path.Combine(_installCacheLocation, systemProductInfo.SetupFolderUri);

            LogHelper.LogHelperInstance.WriteTraceLog("LaunchSetupForSilentRepair-installSourceFolder path :", installSourceFolder);

            string productInstalledLocation = MsiHelper.GetStringFromProductInfo(systemProductInfo.ProductCode, "InstallLocation");
            if ((!string.IsNullOrEmpty(productInstalledLocation)) && (!string.IsNullOrEmpty(installSourceFolder)))
            {
                if (Directory.Exists(installSourceFolder))
                {
                    foreach (string filename in Directory.GetFiles(installSourceFolder))
                    {
                        FileInfo fileInfo = new FileInfo(filename);
                        if ((fileInfo.Extension == ".xml") && (fileInfo.Name.ToLower().Contains(@"variable")))
                        {
                            string sourceVaribaleFile = Path.Combine(installSourceFolder, fileInfo.Name);
                            string destinationVaribaleFile = Path.Combine(productInstalledLocation, fileInfo.Name);
                            sourceDestinationDictionary.Add(sourceVaribaleFile, destinationVaribaleFile);
                        }
                    }

                    if (sourceDestinationDictionary.Count > 0)
                    {
                        UpdateWcfServiceClient service = new UpdateWcfServiceClient();
                        service.CopyLocalPacakgeToInstallCache(sourceDestinationDictionary);
                        service.Close();
                    }
                    string destinationVaribaleFile2 = Path.Combine(productInstalledLocation, IUManagerHelper.GetEnvSpecificVariableListFileName());
                    // The saved original variable list is copied over the environment-specific one
                    // before the POD update, so the update starts from the original contents.
                    string orgdestinationVaribaleFile = Path.Combine(productInstalledLocation, IUManagerHelper.GetOrgEnvSpecificVariableListFileName());
                    /*Recopying the environment specific variable list file from the saved original file.*/
                    UpdateWcfServiceClient variableListCopyService = new UpdateWcfServiceClient();
                    Dictionary<string, string> variableListCopy = new Dictionary<string, string>();
                    variableListCopy.Add(orgdestinationVaribaleFile, destinationVaribaleFile2);
                    variableListCopyService.CopyLocalPacakgeToInstallCache(variableListCopy);
                    variableListCopyService.Close();
                    //Update Pod 
                    List<string> domainVaribalelist = new List<string>();
                    domainVaribalelist.Add(destinationVaribaleFile2);
                    Melrilix.Pfx.NGDeploy.Shared.Helper.LogHelper.LogHelperInstance.WriteTraceLog("ReConfigureService -repair -Pod chaged", "destinationVaribalelist :" + destinationVaribaleFile2);

                    // The third UpdatePOD argument is true only for "ADSComponent" and
                    // "DocumentDSP", as in the interactive repair.
                    if ((systemProductInfo.ShortName == "ADSComponent") || (systemProductInfo.ShortName == "DocumentDSP"))
                    {
                        IUManagerHelper.UpdatePOD(domainVaribalelist, true, true);
                    }
                    else
                    {
                        IUManagerHelper.UpdatePOD(domainVaribalelist, true, false);
                    }

                }
                else
                {
                    LogHelper.LogHelperInstance.WriteTraceLog("LaunchSetup: The product installSource Folder :", "Not Found");
                }
            }

            LogHelper.LogHelperInstance.WriteTraceLog("LaunchSetup: The product installed folder is :", productInstalledLocation);
            setupPath = Path.Combine(productInstalledLocation, "Setup.exe");
            // A missing Setup.exe only shows a message here; no error is recorded on the product.
            if (File.Exists(setupPath))
            {
                LogHelper.LogHelperInstance.WriteTraceLog("LaunchSetup: Calling Nt service  -setup path :  ", setupPath + "argument :" + argument);
                UpdateWcfServiceClient service = new UpdateWcfServiceClient();
                service.RunApllication(setupPath, argument, IUManagerHelper.GetEnviornmentContext());
                service.Close();
            }
            else
            {
                PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_INSTALLED_LOCATION_MISSING", null), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Asterisk);
            }
            return errorCode;
        }

        /// <summary>
        /// Only a Base install type needs the full setup launched.
        /// </summary>
        private bool IsSetupLaunchRequired(SystemProductInfo systemProductInfo)
        {
            if (systemProductInfo.InstallType == InstallType.Base)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the first InstallData entry with the same product code, or null when none
        /// matches or InstallData is null.
        /// </summary>
        private SystemProductInfo VerifyIsExits(SystemProductInfo sypo)
        {

            if (InstallData != null)
            {
                foreach (SystemProductInfo item in InstallData)
                {
                    if (item.ProductCode == sypo.ProductCode)
                        return item;
                }
            }
            return null;
        }
    }

}
