/*
 * Installs server products and reports on them: notifies selected email recipients, loads the
 * available product catalog into the InstallData and InstallDataInfo collections, runs a product's
 * setup executable, and refreshes each row's installed state from Windows Installer. Install runs
 * the hotfix check first, then starts setup through RunAs, then calls the single-product
 * UpdateInstallStatus, which registers the release and ends by calling the parameterless overload
 * to re-read every row. Silent installs branch away early, either to a hidden hotfix window and a
 * timer or to StartSientInstall on a background thread. Failures go to UpdateError, which sends an
 * error record to the core service. The methods share static flags such as IsInstallInProgress,
 * IsInProgress and _slientErrorMessage, and InstallData must be loaded before any status refresh
 * runs.
 */
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper;
using Melrilix.Pfx.NGDeploy.Shared.Helper.Msi;
using Melrilix.ProSystemFx.Security.Licensing.Proxy;
using Infrastructure.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ServiceModel;
using System.Windows;
using Microsoft.Practices.Prism.Modularity;
using System.Collections.ObjectModel;
using Melrilix.Pfx.NGDeploy.Shared.HotfixInterface;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.ClientCoreServiceProxy;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.RunAs;
using Microsoft.Win32;
using System.IO;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.UpdateWcfServiceProxy;
using Srvcs = Melrilix.Pfx.NgDeploy.Client.CommonServices.ClientCoreServiceProxy;
using MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification;
using System.Windows.Documents;
using System.Windows.Threading;
using MELRILIX.CommonUIFramework.Controls;
using System.Xaml;
using System.ServiceModel.Configuration;
using System.Security.Policy;
using LaunchDarkly.Sdk;
using LaunchDarkly.Sdk.Client;
using System.ServiceModel.Description;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Utility = Melrilix.Pfx.NGDeploy.Shared.HotfixInterface.Utility;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    /// <summary>
    /// Represents the InstallProductService class.
    /// </summary>
    public partial class InstallProductService : IInstallProductService
    {
        /// <summary>
        /// Sends the email.
        /// </summary>
        public void SendEmail()
        {
            // The try covers the whole method, so a failure anywhere lands in the catch and shows
            // the warning dialog. This includes reading preferences, parsing the account number,
            // or any single send. Recipients handled before the failure have already been sent
            // their message.
            try
            {
                OPPreferencesData prefListItems = OPServerPreferenceManger.GetPreferencesData();
                // With null preferences or an empty address list, no email is sent here and the
                // default-admin success text is shown instead.
                if (null != prefListItems && null != prefListItems.EmailAddressList && prefListItems.EmailAddressList.Count > 0)
                {
                    foreach (var item in prefListItems.EmailAddressList)
                    {
                        // Only entries that are selected and have a non-empty address are sent to.
                        // If none qualify, the loop sends nothing but the success dialog below
                        // still appears.
                        if (item.IsSelected && !String.IsNullOrEmpty(item.EmailAddress))
                        {
                            EmailDetail mail = new EmailDetail();
                            // Int64.Parse throws if AccountNo is null or not numeric, which sends
                            // control to the catch before any email for this entry.
                            mail.AccountNumber = Int64.Parse(IUManagerHelper.AccountNo);
                            // Each selected address gets its own EmailDetail with a single
                            // recipient, and its own service call.
                            mail.SendToAddress = new string[1] { item.EmailAddress };
                            mail.BodyText = "Remote Office";
                            UnauthenticatedNotificationServiceClient clientProxy = new UnauthenticatedNotificationServiceClient();
                            clientProxy.SendIUEmail(mail);
                        }
                    }
                    // Every piece after the first starts with a space, so the runs join into one
                    // sentence ending with the period added to the IU manager text.
                    Inline primaryProductMailText = new Run(localizationService.GetString("PFXIUM_RemoteSrvrEmailSuccess"));
                    Inline melrilixMailText = new Run(" " + localizationService.GetString("PFXIU_UI_MELRILIX"));
                    Inline prosystemText = new Run(" " + localizationService.GetString("PFXIU_UI_ProSystem"));
                    Inline fxItalic = new Italic(new Run(" " + localizationService.GetString("PFXIU_UI_fx")));
                    Inline iuMailText = new Run(" " + localizationService.GetString("PFXIUM_IUManager") + ".");
                    var operationCompleteText = new List<Inline>();
                    // The fr_CA text uses the company-name run in place of the product name and
                    // italic fx pieces, giving three runs instead of four.
                    if (IULocalizationService.CultureName == IUCultureName.fr_CA)
                    {
                        operationCompleteText.Add(primaryProductMailText);
                        operationCompleteText.Add(melrilixMailText);
                        operationCompleteText.Add(iuMailText);
                    }
                    else
                    {
                        operationCompleteText.Add(primaryProductMailText);
                        operationCompleteText.Add(prosystemText);
                        operationCompleteText.Add(fxItalic);
                        operationCompleteText.Add(iuMailText);
                    }
                    // Success is shown with the Information icon. The catch uses the same layout
                    // with the Warning icon.
                    PFXMessageBoxN.Show(operationCompleteText, IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Information);
                }
                else
                {
                    // This branch builds the same layout as above, but from the default-admin
                    // message key.
                    Inline message = new Run(localizationService.GetString("PFXIUM_DefaultAdminEmailSuccess"));
                    Inline melrilixMessage = new Run(" " + localizationService.GetString("PFXIU_UI_MELRILIX"));
                    Inline prosystemMessage = new Run(" " + localizationService.GetString("PFXIU_UI_ProSystem"));
                    Inline fxMessage = new Italic(new Run(" " + localizationService.GetString("PFXIU_UI_fx")));
                    Inline iuMessage = new Run(" " + localizationService.GetString("PFXIUM_IUManager") + ".");
                    var primaryProduct = new List<Inline>();
                    if (IULocalizationService.CultureName == IUCultureName.fr_CA)
                    {
                        primaryProduct.Add(message);
                        primaryProduct.Add(melrilixMessage);
                        primaryProduct.Add(iuMessage);
                    }
                    else
                    {
                        primaryProduct.Add(message);
                        primaryProduct.Add(prosystemMessage);
                        primaryProduct.Add(fxMessage);
                        primaryProduct.Add(iuMessage);
                    }
                    PFXMessageBoxN.Show(primaryProduct, IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Information);
                }
            }
            catch (Exception ex)
            {
                // The failure text is assembled with the same culture rule as the success paths.
                Inline melrilixMessage = new Run(" " + localizationService.GetString("PFXIU_UI_MELRILIX"));
                Inline message = new Run(localizationService.GetString("PFXIUM_REMOTE_EMAIL_FAIL"));
                Inline prosystemMessage = new Run(" " + localizationService.GetString("PFXIU_UI_ProSystem"));
                Inline fxMessage = new Italic(new Run(" " + localizationService.GetString("PFXIU_UI_fx")));
                Inline iuMessage = new Run(" " + localizationService.GetString("PFXIUM_IUManager") + ".");
                var primaryProduct = new List<Inline>();

                if (IULocalizationService.CultureName == IUCultureName.fr_CA)
                {
                    primaryProduct.Add(message);
                    primaryProduct.Add(melrilixMessage);
                    primaryProduct.Add(iuMessage);
                }
                else
                {
                    primaryProduct.Add(message);
                    primaryProduct.Add(prosystemMessage);
                    primaryProduct.Add(fxMessage);
                    primaryProduct.Add(iuMessage);
                }
                PFXMessageBoxN.Show(primaryProduct, IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Warning);
                // The error is logged only after the Show call returns.
                LogHelper.LogHelperInstance.WriteErrorLog("InstallProductService.SendEmail", ex);
            }
        }

        /// <summary>
        /// Updates the install status.
        /// </summary>
        private void UpdateInstallStatus()
        {
            // Re-reads every InstallData row from Windows Installer. InstallData must be non-null,
            // as set by GetAvailableServerProducts, or the foreach throws.
            foreach (SystemProductInfo systemProductInfo in InstallData)
            {
                if (MsiHelper.IsProductInstalled(systemProductInfo.ProductCode))
                {
                    systemProductInfo.InstalledStatus = localizationService.GetString("PFXIUM_Installed");
                    systemProductInfo.InstalledInSystem = true;
                    // The version comes from the installed product's VersionString property rather
                    // than from the catalog.
                    systemProductInfo.InstallVersion = MsiHelper.GetVersionFromProductInfo(systemProductInfo.ProductCode, "VersionString").ToString();
                    // The installed release group is copied from the catalog row, not read from
                    // the machine.
                    systemProductInfo.InstalledReleaseGroup = systemProductInfo.ReleaseGroup;
                    continue;
                }

                // Rows that are not installed get localized placeholder texts for status, version
                // and release group.
                systemProductInfo.InstalledStatus = localizationService.GetString("PFXIUM_NotInstalled");
                systemProductInfo.InstalledInSystem = false;
                systemProductInfo.InstallVersion = localizationService.GetString("PFXIUM_NotAvailable");
                systemProductInfo.InstalledReleaseGroup = localizationService.GetString("PFXIUM_NotAvailable");
            }

            // IsInProgress is cleared only after the loop finishes. An exception in any row leaves
            // it set.
            InstallProductService.IsInProgress = (false);
        }

        /// <summary>
        /// Updates the installed products.
        /// </summary>
        private bool UpdateInstallStatus(SystemProductInfo systemProductInfo, bool IsSilent)
        {
            // Checks one product with Windows Installer and, if it is installed, registers the
            // release as ServerInstallComplete. In silent mode it also sets the row's status
            // texts. It then refreshes all rows and returns the installer check result.
            bool isProductInstalled = false;
            try
            {
                isProductInstalled = MsiHelper.IsProductInstalled(systemProductInfo.ProductCode);
                // IsInstallInProgress is cleared as soon as the installer query returns, before
                // registration or the refresh.
                IsInstallInProgress = false;

                if (isProductInstalled)
                {
                    // Silent mode shows no wait cursor and reports the outcome through the row's
                    // DownloadStatus fields instead.
                    if (IsSilent)
                    {
                        IUManagerHelper helper = new IUManagerHelper();
                        LogHelper.LogHelperInstance.WriteTraceLog("UpdateInstallStatus", "Calling RegisterOfficeNodeRelease if IsSilent = true, with the systemProductInfo : " + systemProductInfo.Title);
                        helper.RegisterOfficeNodeRelease(systemProductInfo.ProductCode, systemProductInfo.ProductKey, InstallStatusCodeEnum.ServerInstallComplete);

                        // For both document server keys, _slientErrorMessage picks the outcome. 3
                        // gives Warning with the install error text, 2 gives Incomplete with a
                        // three-line upgrade error, and any other value gives UpgradeComplete. For
                        // example, code 2 shows Incomplete.
                        if (systemProductInfo.ProductKey.Equals(IUProductKeyEnum.DocumentServer) || systemProductInfo.ProductKey.Equals(IUProductKeyEnum.DocumentServerStandard))
                        {
                            //Added for Datamigration Check
                            LogHelper.LogHelperInstance.WriteAuditLog("UpdateInstallStatus- DataMigration:", InstallProductService._slientErrorMessage.ToString());
                            if (InstallProductService._slientErrorMessage == 3)
                            {
                                systemProductInfo.DownloadStatusText = localizationService.GetString("PFXIU_UI_Status_Warning");
                                systemProductInfo.DownloadStatus = localizationService.GetString("PFXIU_UI_Status_Warning");
                                systemProductInfo.ErrorMessage = localizationService.GetString("PFXIU_UI_InstallErrorMsg") + Environment.NewLine + localizationService.GetString("PFXIU_UI_InstallErrorMsgText1");
                            }
                            else if (InstallProductService._slientErrorMessage == 2)
                            {
                                systemProductInfo.DownloadStatusText = localizationService.GetString("PFXIU_UI_Status_Incomplete");
                                systemProductInfo.DownloadStatus = localizationService.GetString("PFXIU_UI_Status_Incomplete");
                                systemProductInfo.ErrorMessage = localizationService.GetString("PFXIU_UI_UpgradeErrorMsg") + Environment.NewLine + localizationService.GetString("PFXIU_UI_UpgradeErrorMsgText1") + Environment.NewLine + localizationService.GetString("PFXIU_UI_UpgradeErrorMsgText2");
                            }
                            else
                            {

                                systemProductInfo.DownloadStatusText = localizationService.GetString("PFXIU_UI_Status_UpgradeComplete");
                                systemProductInfo.DownloadStatus = localizationService.GetString("PFXIU_UI_Status_UpgradeComplete");
                            }
                        }
                        else
                        {
                            systemProductInfo.DownloadStatusText = localizationService.GetString("PFXIU_UI_Status_UpgradeComplete");
                            systemProductInfo.DownloadStatus = localizationService.GetString("PFXIU_UI_Status_UpgradeComplete");
                        }
                    }
                    else
                    {
                        // The wait cursor stays up only for the registration call and is released
                        // when the using block disposes it.
                        using (WaitCursorIndicator indicator = new WaitCursorIndicator(Application.Current.MainWindow))
                        {                            
                            IUManagerHelper helper = new IUManagerHelper();
                            LogHelper.LogHelperInstance.WriteTraceLog("UpdateInstallStatus", "Calling RegisterOfficeNodeRelease if IsSilent = false, with the systemProductInfo : " + systemProductInfo.Title);
                            helper.RegisterOfficeNodeRelease(systemProductInfo.ProductCode, systemProductInfo.ProductKey, InstallStatusCodeEnum.ServerInstallComplete);
                        }
                    }
                }
                else if (IsSilent == true)
                {
                    // A silent install that left the product absent marks the error as displayed.
                    // The error text ends with the raw _slientErrorMessage value appended directly
                    // after the ErrorCode string. In non-silent mode nothing is set on the row
                    // here.
                    IsSilentErrorDisplayed = true;
                    systemProductInfo.DownloadStatusText = localizationService.GetString("PFXIU_UI_Status_Incomplete");
                    systemProductInfo.DownloadStatus = localizationService.GetString("PFXIU_UI_Status_Incomplete");
                    systemProductInfo.ErrorMessage = localizationService.GetString("PFXIU_UI_InstallErrorMsg") + " - " + localizationService.GetString("PFXIU_UI_ErrorCode") + _slientErrorMessage.ToString();
                }

                // The full refresh runs on every path that does not throw, so one product's
                // install updates every row's status.
                UpdateInstallStatus();
            }
            catch (Exception ex)
            {
                // Logs with the product short name, records the silent error flag, then rethrows
                // with the original stack. The caller never gets a return value in this case.
                LogHelper.LogHelperInstance.WriteAuditLog("UpdateInstallStatus() Error", "Error in processing :" + systemProductInfo.ShortName + " . Details :" + ex.ToString());
                if (IsSilent == true)
                {
                    IsSilentErrorDisplayed = true;
                }
                throw;
            }
            return isProductInstalled;
        }
               
        public static void StartReboot()
        {
            // Forwards directly to Utility.Reboot.
            Utility.Reboot();
        }


        /// <summary>
        /// Gets the available server products.
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<SystemProductInfo> GetAvailableServerProducts()
        {
            // The four catches only log and, when IsErrorDisplayed is false, show an error. The
            // general catch may instead rethrow, per the exception policy.
            try
            {
                // The product list is fetched before the collections are touched. A failure here
                // leaves the previous contents in place.
                List<ProductInfo> productList = CoreLocalSingleton.Instance.GetAvailableProductList();

                // Both collections are created together and cleared together, so existing
                // instances, and anything bound to them, are kept on later calls.
                if (InstallData == null)
                {
                    InstallData = new ObservableCollection<SystemProductInfo>();
                    InstallDataInfo = new ObservableCollection<SystemProductInfo>();
                }
                else
                {
                    InstallData.Clear();
                    InstallDataInfo.Clear();
                }

                foreach (ProductInfo product in productList)
                {
                    SystemProductInfo systemproduct = new SystemProductInfo(product);
                    // Products whose title contains "DataMigration" (case-sensitive) are left out
                    // of InstallData but kept in InstallDataInfo. For example, three products with
                    // one such title give 2 and 3 rows.
                    if (!systemproduct.Title.Contains("DataMigration"))
                    {
                        InstallData.Add(systemproduct);
                    }
                    InstallDataInfo.Add(systemproduct);
                }

                // Reset only after a full successful load, so the next failure shows its error
                // dialog again.
                IsErrorDisplayed = false;
            }
            catch (EndpointNotFoundException exfound)
            {
                // EndpointNotFoundException derives from CommunicationException, so this catch
                // must come before the next one to be reached.
                LogHelper.LogHelperInstance.WriteErrorLog("InstallProductService.GetAvailableServerProducts.EndpointNotFoundException", exfound);
                if (!IsErrorDisplayed)
                {
                    ShowErrorMessage();
                }
            }
            catch (CommunicationException exCommunication)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("InstallProductService.GetAvailableServerProducts.CommunicationException", exCommunication);
                if (!IsErrorDisplayed)
                {
                    ShowErrorMessage();
                }
            }
            catch (TimeoutException ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("InstallProductService.GetAvailableServerProducts.TimeoutException", ex);

                if (!IsErrorDisplayed)
                {
                    ShowErrorMessage();
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("InstallProductService.GetAvailableServerProducts", exception);
                // Under Enterprise Library, HandleException returns true when the "UI Policy" asks
                // for a rethrow. The bare throw keeps the original stack.
                if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                {
                    throw;
                }

                if (!IsErrorDisplayed)
                {
                    ShowErrorMessage();
                }
            }

            // After a failure, this is the old collection, or an empty one if clearing had begun,
            // or null if none was ever created.
            return InstallData;
        }

        /// <summary>
        /// Does nothing when setupFilePathLocal is empty and returns isInstalled unchanged.
        /// Otherwise it runs hotfixes, runs setup, and records the result.
        /// </summary>
        private bool Install(SystemProductInfo systemProductInfo, bool doSilently, bool isInstalled, string setupFilePathLocal)
        {
            string windowsInstallOperation = "InstallProductService.Install";

            // Stays 0 unless RunApplication runs. UpdateError treats 0 as having no installer exit
            // code.
            int installStatus = 0;

            if (!String.IsNullOrEmpty(setupFilePathLocal))
            {
                LogHelper.LogHelperInstance.WriteAuditLog("InstallProductService.InstallProduct" + systemProductInfo.ShortName, "Running setup.exe <setupFilePathLocal>: " + setupFilePathLocal);

                // Set before the hotfix check and cleared by UpdateInstallStatus. It stays set on
                // the silent hotfix early return.
                InstallProductService.IsInstallInProgress = true;
                if (!doSilently)
                {
                    HotFixCheckProgressWindow.ShowInProgressWindow();
                }

                LogHelper.LogHelperInstance.WriteTraceLog("InstallProductService.InstallProduct", "Beginning of hotfix execution logic");
                // The context describes the pre-setup stage, product, OS type, processor
                // architecture and installed Office versions to the hotfix manager.
                HotfixExecutionContext hotfixExecutionContext = new HotfixExecutionContext();
                hotfixExecutionContext.CurrentActivity = CurrentActivity.BeforeSetupStart;
                hotfixExecutionContext.Product = systemProductInfo.ProductKey.ToString();
                hotfixExecutionContext.CurrentOSType = Utility.GetOSType().ToString();
                hotfixExecutionContext.ProcessorArchitecture = Utility.GetProcessorArchitecture();
                hotfixExecutionContext.InstalledOfficeVersions = Utility.GetInstalledMsOffice();
                string installedOfficeVersions = string.Empty;
                // Builds a comma-separated list for the trace log only. The string keeps a
                // trailing comma.
                foreach (KeyValuePair<OfficeType, bool> entry in hotfixExecutionContext.InstalledOfficeVersions)
                {
                    installedOfficeVersions += entry.ToString() + ",";
                }
                LogHelper.LogHelperInstance.WriteTraceLog("InstallProductService.InstallProduct", "<hotfixExecutionContext.CurrentOSType>: " + hotfixExecutionContext.CurrentOSType + ". " + "<installedOfficeVersions>: " + installedOfficeVersions + ". ProcessorArchitecture = " + hotfixExecutionContext.ProcessorArchitecture);

                HotFixManager hotFixManager = HotFixManager.GetHotFixManager();

                hotFixManager.SetHotfixInfoValidity(false);

                // The returned list is kept in a field, so the hotfix window and later steps can
                // use the same set.
                eligibleHotFixList = hotFixManager.InitiateHotfixExecutionFlow(hotfixExecutionContext);

                if (eligibleHotFixList.Any())
                {
                    LogHelper.LogHelperInstance.WriteTraceLog("InstallProductService.InstallProduct", "<eligibleHotFixList.Count>: " + eligibleHotFixList.Count().ToString());

                    // Silent mode with hotfixes returns true at once. The hidden hotfix window and
                    // _silentTimer continue the work, and setup is not started from here.
                    if (doSilently)
                    {
                        _isHotFixRunning = true;
                        new HotFixWindow(eligibleHotFixList, CurrentActivity.BeforeSetupStart, doSilently).Hide();
                        _silentTimer.Start();

                        return doSilently;
                    }
                    else
                    {
                        // The interactive path shows the hotfix message and then continues to run
                        // setup.
                        ShowHotFixMessage();
                    }
                }
                else
                {
                    // With no eligible hotfixes the progress window is closed. This also runs in
                    // silent mode, where it was never shown.
                    HotFixCheckProgressWindow.CloseInProgressWindow();
                    LogHelper.LogHelperInstance.WriteTraceLog("InstallProductService.InstallProduct", "eligibleHotFixList count - 0");
                }

                string arguments = String.Empty;
                if (MsiExecHelper.rebootRequired)
                {
                    // RebootRequired is set on this service for later use whenever the MSI helper
                    // reports a pending reboot.
                    RebootRequired = true;
                    arguments = "/hideLaunch";
                }

                RunAs.RunAs runAs = new RunAs.RunAs();
                // Preferences are read once here and used by the DataMigration branch after setup,
                // so changes made during setup are not reflected.
                var oPPreferencesData = OPServerPreferenceManger.GetPreferencesData();

                //Added for multiple products
                if (systemProductInfo.ProductKey == IUProductKeyEnum.DataMigration)
                {
                    if (!doSilently)
                    {
                        // On a primary server the argument is "/central Name.xml", otherwise
                        // "Name.xml". For example, ShortName "DM" gives "/central DM.xml".
                        if (null != oPPreferencesData && oPPreferencesData.ISPrimaryServer == true)
                        {
                            arguments = String.Format("/central {0}.xml", systemProductInfo.ShortName);
                            LogHelper.LogHelperInstance.WriteAuditLog("Arguments are: ", String.Format("\"{0}\"", arguments));
                            LogHelper.LogHelperInstance.WriteAuditLog("InstallProductService.InstallProduct", "With /central argument <setupFilePathLocal>: " + setupFilePathLocal);
                            installStatus = runAs.RunApplication(setupFilePathLocal, arguments);
                        }
                        else
                        {
                            arguments = systemProductInfo.ShortName + ".xml";
                            LogHelper.LogHelperInstance.WriteAuditLog("InstallProductService.InstallProduct", "With empty argument <setupFilePathLocal>: " + setupFilePathLocal);
                            installStatus = runAs.RunApplication(setupFilePathLocal, arguments);
                        }

                        // This branch checks Windows Installer before calling UpdateInstallStatus,
                        // so a failed setup goes straight to UpdateError with setup's exit code.
                        isInstalled = MsiHelper.IsProductInstalled(systemProductInfo.ProductCode);

                        if (isInstalled)
                        {
                            // Reassigned from the fresh installer check inside
                            // UpdateInstallStatus, which also registers the release.
                            isInstalled = UpdateInstallStatus(systemProductInfo, doSilently);



                            if (isInstalled)
                            {
                                InstallSourceManager.CreateInstallSource(_installedProductsInfoList);
                            }

                            // VariablesList.xml is read from the setup executable's folder and
                            // sent as the "DocumentClient" configuration. A null dictionary skips
                            // the service call.
                            DirectoryInfo setupExeDirectoryInfo = Directory.GetParent(setupFilePathLocal);
                            if (setupExeDirectoryInfo != null)
                            {
                                string varaiblesFilePath = Path.Combine(setupExeDirectoryInfo.FullName, "VariablesList.xml");

                                if (!string.IsNullOrEmpty(varaiblesFilePath))
                                {
                                    Dictionary<string, string> productVariableList = ReadProductVariableList(varaiblesFilePath);

                                    if (productVariableList != null)
                                    {
                                        Srvcs.ClientCoreServiceClient coreServicePotal = new Srvcs.ClientCoreServiceClient();

                                        if (coreServicePotal != null)
                                        {
                                            LogHelper.LogHelperInstance.WriteAuditLog("InstallProductService.InstallProduct", "Updating ServerProductConfiguration");
                                            coreServicePotal.UpdateServerProductConfiguration("DocumentClient", productVariableList, true);
                                            coreServicePotal.Close();
                                        }
                                    }
                                }
                            }

                            LogHelper.LogHelperInstance.WriteAuditLog("InstallProductService.InstallProduct", "<oPPreferencesData.ISPrimaryServer>: " + oPPreferencesData?.ISPrimaryServer + " <oPPreferencesData.FirstTimeServerInstall>: " + oPPreferencesData.FirstTimeServerInstall);
                            // The licensing dialog appears only on a primary server's first
                            // install. ISLicenseUpdateSucess is reset to false first, and its
                            // value after the modal dialog closes is what gets saved.
                            if (oPPreferencesData.ISPrimaryServer && oPPreferencesData.FirstTimeServerInstall)
                            {
                                ISLicenseUpdateSucess = false;
                                LogHelper.LogHelperInstance.WriteTraceLog("InstallProductService.InstallProduct", "LicensingUpdate Showwindow");
                                new LicensingUpdate(this, systemProductInfo.Title).ShowDialog();
                                
                            }
                            oPPreferencesData.LicensceInfoUpdated = ISLicenseUpdateSucess;
                            // FirstTimeServerInstall is cleared and saved locally, so the
                            // licensing dialog is not shown on later installs.
                            oPPreferencesData.FirstTimeServerInstall = false;
                            OPServerPreferenceManger.SavePreferencesDataToLocal(oPPreferencesData);
                        }
                        else
                        {
                            UpdateError(windowsInstallOperation, systemProductInfo, null, true, installStatus);
                        }
                    }
                    else
                    {
                        // Silent setup starts StartSientInstall on a thread-pool thread through
                        // the delegate's BeginInvoke. Install returns before that install
                        // finishes.
                        _isSlientInstallStarted = true;
                        new SilentInstallDelegate(StartSientInstall).BeginInvoke(null, null);
                    }
                }
                else
                {
                    if (!doSilently)
                    {
                        // In multi-product mode one shared XML file drives setup instead of the
                        // product's own file.
                        if (_isMultiProduct) {
                            arguments = "AllProductsXML.xml";
                        }
                        else
                        {
                            arguments =  systemProductInfo.ShortName + ".xml";
                        }
                        installStatus = runAs.RunApplication(setupFilePathLocal, arguments);

                        // Unlike the DataMigration branch, UpdateInstallStatus is called directly,
                        // and it registers the release only if the product turns out to be
                        // installed.
                        isInstalled = UpdateInstallStatus(systemProductInfo, doSilently);

                        if (isInstalled)
                        {
                            // Format "B" gives the braced GUID, uppercased. The entry is added
                            // only to a non-empty list that has neither this code nor this short
                            // name yet.
                            string productCode = systemProductInfo.ProductCode.ToString("B").ToUpper();
                            string shortName = systemProductInfo.ShortName;
                            if (_installedProductsInfoList != null && _installedProductsInfoList.Count > 0
                              && !_installedProductsInfoList.Keys.Contains(productCode) && !_installedProductsInfoList.Values.Contains(shortName))
                            {
                                _installedProductsInfoList.Add(productCode, shortName);
                            }

                            InstallSourceManager.CreateInstallSource(_installedProductsInfoList);

                            //Getting proxy override configuration for the products.
                            Dictionary<string, List<string>> proxyOverrideConfigList = Melrilix.Pfx.NGDeploy.Client.Common.ProxyResource.ProxyOverrideHelper.GenerateProxyOverrideConfig(systemProductInfo.ProductCode);

                            // Proxy override files are copied through the update WCF service only
                            // when at least one configuration was generated. Otherwise only the
                            // count is logged.
                            if (proxyOverrideConfigList.Count > 0)
                            {
                                UpdateWcfServiceClient updateWcfClient = new UpdateWcfServiceClient();
                                updateWcfClient.CopyProxyOverrideFiles(proxyOverrideConfigList);
                                updateWcfClient.Close();
                            }
                            else
                            {
                                LogHelper.LogHelperInstance.WriteTraceLog("InstallProductService.InstallProduct" + systemProductInfo.ShortName, "proxyOverrideConfigFile count: " + proxyOverrideConfigList.Count);
                            }

                            //below code to remove environment key set at the time of IU Manager product installation. 
                            IUManagerHelper.SetProductInstallEnvironmentKey(false);

                        }
                        else
                        {
                            // The failure is reported with setup's exit code, so UpdateError can
                            // look up the installer message.
                            UpdateError(windowsInstallOperation, systemProductInfo, null, true, installStatus);
                        }
                    }
                    else
                    {
                        _isSlientInstallStarted = true;
                        new SilentInstallDelegate(StartSientInstall).BeginInvoke(null, null);
                    }
                }
            }

            // This is the caller's value, the installer result, or true from the silent hotfix
            // return.
            return isInstalled;
        }

        /// <summary>
        /// Reports the error.
        /// </summary>
        /// <param name="operationContext">The operation context.</param>
        /// <param name="systemProductInfo">The system product info.</param>
        /// <param name="updateProductInfo">The update product info.</param>
        /// <param name="windowsInstallerOperation">if set to <c>true</c> [windows installer operation].</param>
        /// <param name="exitCode">The exit code.</param>
        /// <param name="exception">The exception.</param>
        public static void UpdateError(string operationContext, SystemProductInfo systemProductInfo = null, UpdateProductInfo updateProductInfo = null, bool windowsInstallerOperation = false, int exitCode = 0, string exception = null)
        {
            // Builds an error record for the core service. A nonzero exit code with
            // windowsInstallerOperation wins, then the exception text, then a generic message. For
            // example, true with exit code 0 and no exception gives "The Operation X has failed".
            EnvironmentContext environmentVariableList = EnvironmentData.GetEnvironmentData();
            InstallUpdateErrorInfo updateErrorInfo = new InstallUpdateErrorInfo();
            if (windowsInstallerOperation && exitCode != 0)
            {
                string exitMessage = MsiHelper.GetErrorMessage(exitCode);
                updateErrorInfo.ErrorDescription = string.Format("The Operation {0} has failed with ErrorMessage: {1}", operationContext, exitMessage);
            }
            else if (!String.IsNullOrEmpty(exception))
            {
                updateErrorInfo.ErrorDescription = string.Format("The Operation {0} has failed with exception: {1}", operationContext, exception);
            }
            else
            {
                updateErrorInfo.ErrorDescription = string.Format("The Operation {0} has failed", operationContext);
            }

            // Product details come from systemProductInfo when given, otherwise from
            // updateProductInfo. With neither, only a trace line is written.
            if (systemProductInfo != null)
            {
                updateErrorInfo.ProductToken = systemProductInfo.ProductToken;
                if (null != systemProductInfo.ProductVersion)
                {
                    updateErrorInfo.ProductVersion = systemProductInfo.ProductVersion.ToString();
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteTraceLog("systemProductInfo.ProductVersion is NULL");
                }
            }
            else if (updateProductInfo != null)
            {
                updateErrorInfo.ProductToken = updateProductInfo.ProductToken;
                updateErrorInfo.ProductVersion = updateProductInfo.ProductVersion.ToString();
            }
            else
            {
                LogHelper.LogHelperInstance.WriteTraceLog("systemProductInfo & updateProductInfo is NULL");
            }

            // Machine id comes from the environment data read at the start. The process type
            // repeats the operation context.
            updateErrorInfo.MachineId = environmentVariableList.MachineId;
            updateErrorInfo.ProcessType = operationContext;
            // The module name is the simple name of the assembly containing this code.
            updateErrorInfo.ModuleName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
            CoreLocalSingleton.Instance.ReportError(updateErrorInfo);
        }
        private void StartSientInstall()
        {
            // Uses the upgrade record and setup path stored in fields, so these must be set before
            // Install starts a silent install. The third argument is an empty string.
            SlientInstall(_selectedUpgradeRecord, _selectedUpgradeRecordSetupPath, string.Empty);            
        }
    }
}
