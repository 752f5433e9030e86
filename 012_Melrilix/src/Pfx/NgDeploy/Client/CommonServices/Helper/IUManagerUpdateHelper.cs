/*
 * Runs the update manager's startup checks against remote services and then downloads and launches
 * the setup program. The checks are whether a newer build of the running component is published,
 * whether the account is licensed for the deployment product, and whether office or
 * hosted-platform maintenance blocks use. Inner network methods turn a proxy-authentication
 * failure into RetryRequiredException, and the public wrappers loop until the inner call returns.
 * Other connectivity failures either shut the application down in unattended mode or show a
 * Retry/Cancel dialog. CheckforMaintenance fills the static maintenance status and message fields,
 * so it must run before IsIUMaintenanceActive reads the message. Launching a setup ends with an
 * application shutdown.
 */
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Net;
using System.ServiceModel;
using System.Text;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Common.Helper;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.ClientCoreServiceProxy;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.UpdateWcfServiceProxy;
using Melrilix.ProSystemFx.Security.Sso;
using MELRILIX.CommonUIFramework.Controls;
using Melrilix.Prosystemfx.Osd.DataContracts;
using Melrilix.Pfx.NGDeploy.Shared.Helper.AutoUpdate;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.ServerMaintenanceServiceProxy;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.SMNotificationServiceProxy;
using Application = System.Windows.Application;
namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper
{
    using ClientCoreServiceClient = Melrilix.Pfx.NgDeploy.Client.CommonServices.ClientCoreServiceProxy.ClientCoreServiceClient;
    /// <summary>
    /// All members are static and share the class-level fields, so values such as the last
    /// maintenance reply stay in place for the life of the process.
    /// </summary>
    public class IUManagerUpdateHelper
    {

        #region Private Members
        /// <summary>
        /// One shared source of the localized strings used by every dialog this class builds.
        /// </summary>
        private static IULocalizationService localizationService = new IULocalizationService();
        /// <summary>
        /// Status part of the last office maintenance reply. CheckforMaintenance writes it and may
        /// overwrite it with Ready after the central-server check.
        /// </summary>
        private static string _officeMaintenanceStatus = string.Empty;
        /// <summary>
        /// Message part of the same reply. IsIUMaintenanceActive splits it into two display lines,
        /// so it only holds a meaningful value after CheckforMaintenance has run.
        /// </summary>
        private static string _officeMaintenanceMessage = string.Empty;

        /// <summary>
        /// Created on the first LaunchShellAutoUpdate call and reused after that.
        /// CloseShellAutoUpdate closes this same instance.
        /// </summary>
        private static ShellAutoupdates _shellautoupdate;
        /// <summary>
        /// When non-empty, RunClientSetupInAutoUpdateMode sends shellautoupdate followed by this
        /// value instead of plain autoupdate.
        /// </summary>
        public static string LanchProfile = string.Empty;
        public static string LanchAccountNumber = string.Empty;
        /// <summary>
        /// Read from application settings once, when the class is first used. The hyperlink handler
        /// opens it only when it is non-empty.
        /// </summary>
        private static string restartSerivelink = System.Configuration.ConfigurationManager.AppSettings["RestartServiceLink"].ToString();

        /// <summary>
        /// Name of the per-user environment variable that IsInternalUser reads. The next constant
        /// is the value it must match, compared without regard to case.
        /// </summary>
        private const string MelrilixFxEnvVariable = "ServerMaintenance";
        private const string MelrilixFxEnvValue = "350Z";

        #endregion
        #region "Check Is Update Available"
        /// <summary>
        /// Returns true only when the version reported for the installed component type differs
        /// from the running IUInfo version. Equal versions and an empty reply both give false.
        /// Proxy-authentication failures become RetryRequiredException, which
        /// IsNewIUManagerAvailable loops on. Other connectivity failures shut the manager down in
        /// auto-run mode or show the retry dialog, and the method then returns false.
        /// </summary>
        private static bool CheckIUManagerUpdateAvailable()
        {
            try
            {
                // Only CloudSaas deployments send a plain request to the repository URL before the
                // version query, so that a network or proxy failure shows up first.
                if (IUInfo.DeploymentPlatform == DeploymentPlatform.CloudSaas)
                {

                    // A missing or empty setting skips the reachability request entirely.
                    String RepositoryCloudUrl = ConfigurationManager.AppSettings["RepositoryCloudUrl"];
                    if (!string.IsNullOrEmpty(RepositoryCloudUrl))
                    {
                        // The result of the request is judged only by whether the round trip
                        // succeeds. The response body is never read.
                        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(RepositoryCloudUrl);
                        HttpWebResponse resp = null;
                        request.Headers.Clear();

                        // GetResponse throws WebException on a failed connection or an error
                        // status, which sends control to the WebException handler below.
                        resp = (HttpWebResponse)request.GetResponse();
                        if (resp != null) { resp.Close(); }

                    }
                }

                // Version reported for the running component type. A null or empty value takes the
                // else branch, which writes an audit entry and returns false.
                string IUComponentVersion = CoreLocalSingleton.Instance.GetIUComponentVersion(IUInfo.IUComponentType);
                if (!String.IsNullOrEmpty(IUComponentVersion))
                {
                    Version availableVersion = new Version(IUComponentVersion);
                    if (availableVersion.Equals(IUInfo.IUComponentVersion))
                    {
                        return false;
                    }
                    // Both versions go into the audit log before true is returned, so each
                    // reported update leaves a trace.
                    LogHelper.LogHelperInstance.WriteAuditLog("IUManagerUpdateHelper.CheckIUManagerUpdateAvailable", IUInfo.IUComponentType.ToString() + " InstalledVersion :" + IUInfo.IUComponentVersion.ToString() + " AvailableVersion :" + IUComponentVersion);
                    return true;
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("IUManagerUpdateHelper.CheckIUManagerUpdateAvailable", "Getting null or empty for " + IUInfo.IUComponentType.ToString() + " Version from GatewayWebService.");
                    return false;
                }
            }

            catch (CommunicationException communicationException)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateHelper.CheckIUManagerUpdateAvailable-CommunicationException", communicationException.ToString());
                // A true result means the user handled the proxy credential prompt. The whole
                // check is then repeated through the caller's loop instead of being treated as
                // lost connectivity.
                if (ProxyCredentialsPrompt.TryProxyAuthentication(communicationException))
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateHelper.CheckIUManagerUpdateAvailable-CommunicationException - Inside Proxy Exception ", communicationException.ToString());
                    throw new RetryRequiredException("Proxy authentication required", communicationException);
                }
                // Unattended runs have nobody to answer a dialog, so the manager exits instead.
                if (AutoRunSingleton.IsAutoRun)
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("IUManagerUpdateHelper.CheckIUManagerUpdateAvailable", "No Connectivity -AutoRun Mode");
                    IUManagerUpdateHelper.ExitUpdateManager();
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("IUManagerUpdateHelper.CheckIUManagerUpdateAvailable", "No Connectivity -Normal Mode");
                    // The dialog needs a running WPF application, and Application.Current is null
                    // without one.
                    if (Application.Current != null)
                        ShowErrorMessage();
                }
            }
            catch (WebException webException)
            {
               
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateHelper.CheckIUManagerUpdateAvailable-WebException", webException.ToString());
                // Same handling as the WCF failure above, applied to the plain HTTP request to the
                // repository URL.
                if (ProxyCredentialsPrompt.TryProxyAuthentication(webException))
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateHelper.CheckIUManagerUpdateAvailable-WebException - Inside Proxy Proxy Exception ", webException.ToString());
                    throw new RetryRequiredException("Proxy authentication required", webException);
                }
                if (AutoRunSingleton.IsAutoRun)
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("IUManagerUpdateHelper.CheckIUManagerUpdateAvailable", "No Connectivity -AutoRun Mode");
                    IUManagerUpdateHelper.ExitUpdateManager();
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("IUManagerUpdateHelper.CheckIUManagerUpdateAvailable", "No Connectivity -Normal Mode");
                    if (Application.Current != null)
                        ShowErrorMessage();
                }
            }
            // Reached only after a connectivity failure that did not call for a retry.
            return false;
        }
        #endregion

        #region Is SDK Licensed Account

        /// <summary>
        /// Decides licensing by whether any product in the list has the NgDeploy category. The
        /// server component uses the full list of available products; other components use the list
        /// for the given account. A null list or no match gives false. Connectivity failures follow
        /// the same retry, exit or dialog path as CheckIUManagerUpdateAvailable.
        /// </summary>
        private static bool IsSDKLicensed(String accountNumber)
        {
            try
            {

                using (ClientCoreServiceClient _proxy = new ClientCoreServiceClient())
                {

                    List<ProductInfo> products = null;
                    if (IUInfo.IUComponentType == IUComponentType.IUServer)
                    {
                        //For server, showing all available products, which we were showing for accounts.
                        products = CoreLocalSingleton.Instance.GetAvailableProductList();
                    }
                    else
                    {
                        // Product list for the given account number, fetched through the core
                        // singleton.
                        products = CoreLocalSingleton.Instance.GetProductList(accountNumber);
                    }

                    _proxy.Close();
                    if (products != null)
                    {
                        // The check succeeds as soon as one product matches. For example, a list
                        // of three products with one NgDeploy entry returns true, and an empty
                        // list returns false.
                        if (products.FindAll(
                                systemProductInfo => systemProductInfo.ProductCategory == ProductCategory.NgDeploy).Count > 0)
                            return true;
                        else
                            return false;
                    }
                }
            }
            catch (CommunicationException communicationException)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateHelper.IsSDKLicensed-CommunicationException", communicationException.ToString());
                if (ProxyCredentialsPrompt.TryProxyAuthentication(communicationException))
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateHelper.IsSDKLicensed-CommunicationException - Inside Proxy Exception ", communicationException.ToString());
                    throw new RetryRequiredException("Proxy authentication required", communicationException);
                }
                if (AutoRunSingleton.IsAutoRun)
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("IUManagerUpdateHelper.IsSDKLicensed", "No Connectivity -AutoRun Mode");
                    IUManagerUpdateHelper.ExitUpdateManager();
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("IUManagerUpdateHelper.IsSDKLicensed", "No Connectivity -Normal Mode");
                    if (Application.Current != null)
                        ShowErrorMessage();
                }
            }
            catch (WebException webException)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateHelper.IsSDKLicensed-WebException", webException.ToString());
                if (ProxyCredentialsPrompt.TryProxyAuthentication(webException))
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateHelper.IsSDKLicensed-WebException - Inside Proxy Proxy Exception ", webException.ToString());
                    throw new RetryRequiredException("Proxy authentication required", webException);
                }
                if (AutoRunSingleton.IsAutoRun)
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("IUManagerUpdateHelper.IsSDKLicensed", "No Connectivity -AutoRun Mode");
                    IUManagerUpdateHelper.ExitUpdateManager();
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("IUManagerUpdateHelper.IsSDKLicensed", "No Connectivity -Normal Mode");
                    if (Application.Current != null)
                        ShowErrorMessage();
                }
            }
            // Reached on a null product list or after a connectivity failure that was handled
            // without a retry.
            return false;
        }

        /// <summary>
        /// Public entry point that uses the account number held by IUManagerHelper. It repeats the
        /// private check each time that check raises RetryRequiredException, which happens after
        /// the user has dealt with a proxy credential prompt. Any other failure is logged and
        /// reported in the default error dialog, and the method returns false.
        /// </summary>
        public static bool IsSDKLicensed()
        {
            try
            {
                Boolean retryRequired = false;
                do
                {
                    try
                    {
                        // Returning from inside the loop ends it. The loop only continues when the
                        // catch below sets the flag.
                        return IUManagerUpdateHelper.IsSDKLicensed(IUManagerHelper.AccountNo);
                    }
                    catch (RetryRequiredException)
                    {
                        retryRequired = true;
                    }
                } while (retryRequired);
            }
            catch (CommunicationException communicationException)
            {
                // This handler sits outside the retry loop, so a retry exception thrown here goes
                // to the caller instead of repeating the check.
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateHelper.IsSDKLicensed-CommunicationException", communicationException);
                if (ProxyCredentialsPrompt.TryProxyAuthentication(communicationException))
                {
                    throw new RetryRequiredException("Proxy authentication required", communicationException);
                }
                ShowErrorMessage();
            }

            catch (Exception exception)
            {
                // Unexpected failures, including a RetryRequiredException from the handler above,
                // never reach this catch, which handles exceptions from the try block only.
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateHelper.IsSDKLicensed", exception);
                PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_Default_ERROR"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Error);

            }
            return false;
        }
        #endregion

        /// <summary>
        /// Removes the tray icon first and then asks IUManagerHelper to shut the application down.
        /// ShowErrorMessage and ShowMaintenanceErrorMessage use the same order.
        /// </summary>
        private static void ExitUpdateManager()
        {
            SystemTrayHelper.SystemTrayHelperInstance.RemoveNotifyIcon();
            IUManagerHelper.ApplicationShutDown();
        }

        /// <summary>
        /// Checks whether a newer IU Manager version is available.
        /// </summary>
        public static  bool IsNewIUManagerAvailable()
        {
            // Loops until CheckIUManagerUpdateAvailable finishes without RetryRequiredException.
            // Each pass first applies the auto-update delay from IUManagerHelper, so a retry waits
            // again before the next network call. Unexpected exceptions are logged. For cloud
            // deployments in tray auto-update mode they only set UnableToConnect; otherwise they
            // are shown in a dialog.
            try
            {
                Boolean retryRequired = false;
                do
                {
                    try
                    {
                        // Cleared at the start of every pass, so only a retry exception raised
                        // during this pass keeps the loop going.
                        retryRequired = false;
                        //Give delay for auto update in IU Manager
                        IUManagerHelper.SetDelayForAutoUpdate();

                        //then check the update
                        return IUManagerUpdateHelper.CheckIUManagerUpdateAvailable();
                    }
                    catch (RetryRequiredException)
                    {
                        retryRequired = true;
                    }
                } while (retryRequired);
            }
            catch (CommunicationException communicationException)
            {
                // This handler is outside the loop, so a retry requested here is thrown to the
                // caller.
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateHelper.IsNewIUManagerAvailable-CommunicationException", communicationException);
                if (ProxyCredentialsPrompt.TryProxyAuthentication(communicationException))
                {
                    throw new RetryRequiredException("Proxy authentication required", communicationException);
                }
                ShowErrorMessage();
            }
            catch (Exception exception)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateHelper.IsNewIUManagerAvailable", exception);
                // Tray auto-update runs without a window in front of the user, so the failure is
                // recorded as a flag instead of a message box.
                if (IUInfo.DeploymentPlatform == DeploymentPlatform.Cloud && SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode)
                {
                    SystemTrayHelper.SystemTrayHelperInstance.UnableToConnect = true;
                }
                else
                {
                    PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_Default_ERROR"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Error);
                }

            }
            return false;
        }

        /// <summary>
        /// Chooses between a silent exit and a Retry/Cancel dialog after a lost connection. In
        /// cloud tray auto-update mode it sets UnableToConnect, waits three seconds, removes the
        /// icon and shuts down. Otherwise it shows the dialog. When the dialog reports Button2, it
        /// runs IsNewIUManagerAvailable again, which can come back here on another failure. Any
        /// other selection removes the icon and shuts down.
        /// </summary>
        private static void ShowErrorMessage()
        {
            // No need to show error message if autoupdate is active in task bar. In updatewindow it work as force update.
            if (IUInfo.DeploymentPlatform == DeploymentPlatform.Cloud && SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode)
            {
                SystemTrayHelper.SystemTrayHelperInstance.UnableToConnect = true;
                // Blocks the calling thread for three seconds between raising the flag and
                // removing the icon.
                System.Threading.Thread.Sleep(3000);
                SystemTrayHelper.SystemTrayHelperInstance.RemoveNotifyIcon();
                IUManagerHelper.ApplicationShutDown();
            }
            else
            {

                // Retry is added to the list first and Cancel second. The two buttons differ in
                // their second constructor flag.
                List<PFXMessageBoxCustomButtons> customButtons = new List<PFXMessageBoxCustomButtons>();
                PFXMessageBoxCustomButtons retryButton = new PFXMessageBoxCustomButtons(localizationService.GetString("PFXIUMRetry"), true, false);
                PFXMessageBoxCustomButtons cancelButton = new PFXMessageBoxCustomButtons(localizationService.GetString("PFXIUMCancel"), false, false);
                customButtons.Add(retryButton);
                customButtons.Add(cancelButton);
                List<Inline> inlines = new List<Inline>();
                // The first run is a larger heading line ending in a newline; the second run holds
                // the explanation of the choices.
                System.Windows.Documents.Inline line1 = new System.Windows.Documents.Run(localizationService.GetString("PXMIUM_NoConnectSrvr") + System.Environment.NewLine);
                line1.FontSize = 18;
                // The colour is built from three hexadecimal byte strings. The same heading style
                // is repeated in the maintenance dialogs below.
                line1.Foreground = new SolidColorBrush(Color.FromRgb(Convert.ToByte("00", 16), Convert.ToByte("33", 16), Convert.ToByte("99", 16)));
                System.Windows.Documents.Inline line2 = new System.Windows.Documents.Run(localizationService.GetString("PFXIUM_RetryCancelSkip"));

                inlines.Add(line1);
                inlines.Add(line2);
                // The dialog blocks until a button is chosen, and only the custom selection it
                // returns is inspected.
                if (PFXMessageBoxN.Show(inlines, IUManagerFields.IUM_ApplicationTitle, customButtons, PFXMessageBoxImage.Error).customSelectedButton == PFXMessageBoxSelectedCustomButton.Button2)
                {
                    //Check fr IUM Update
                    IsNewIUManagerAvailable();
                }
                else
                {
                    SystemTrayHelper.SystemTrayHelperInstance.RemoveNotifyIcon();
                    IUManagerHelper.ApplicationShutDown();
                }
            }
        }

        /// <summary>
        /// Downloads the client setup program through the file-streaming service into
        /// temp\IUManager\ClientSetup on the system drive. It returns the local path once the
        /// transfer is done, creating the target folder when it is missing. Any failure is logged,
        /// reported in a dialog and rethrown, so callers must handle it.
        /// </summary>
        public static string StartDownloadClientSetup()
        {

            try
            {
                // ExpandEnvironmentVariables replaces %SystemDrive% with the drive root. With C:
                // this gives C:\temp\IUManager\ClientSetup\ClientSetup.exe.
                string fileLocation = System.Environment.ExpandEnvironmentVariables("%SystemDrive%")
                  		+ "\\temp\\IUManager\\ClientSetup\\ClientSetup.exe";

                // The folder part of that path, for example C:\temp\IUManager\ClientSetup, is
                // created when missing before the download writes into it.
                string filePath = Path.GetDirectoryName(fileLocation);

                if (!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }

                //Download latest installer from service
                FileStreamingClient downloadclient = new FileStreamingClient(new ServiceProxy(), FileStreamingUtility.GetPageSize());
                // Queues the remote file from the service's IUManagerClientSetup folder to the
                // local path, using the configured page size. The loop below waits for the client
                // status to become Ready.
                downloadclient.QueueFileDownload(fileLocation, @"IUManagerClientSetup\ClientSetup.exe",
                                                 string.Empty, FileStreamingUtility.GetPageSize(), true);
                // Polls once a second and blocks the calling thread. The client is disposed only
                // after it reports Ready.
                do
                {
                    System.Threading.Thread.Sleep(1000);
                } while (downloadclient.Status != FileStreamingClientStatusEnum.Ready);

                downloadclient.Dispose();

                return fileLocation;

            }
            catch (Exception exception)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateHelper.StartDownloadClientSetup", exception);
                PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_DownloadException"),
                                                       IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK,
                                                       PFXMessageBoxImage.Error);
                // Rethrows after the dialog, so the caller never receives a path for a failed
                // download.
                throw;
            }
        }


        /// <summary>
        /// Picks the setup package by component type, downloads it into the NGDeploy folder under
        /// the user's temp path and waits for the transfer to finish. Unlike
        /// StartDownloadClientSetup, failures are not rethrown: they are logged, a dialog is shown
        /// and the path set so far is returned. That path is empty when the component type was
        /// unsupported, because the exception is thrown before it is set.
        /// </summary>
        public static string StartDownloadIUSetup()
        {
            string fileLocation = string.Empty;
            // Created before the try block, so the same client serves whichever case the switch
            // picks.
            FileStreamingClient downloadclient = new FileStreamingClient(new ServiceProxy(), FileStreamingUtility.GetPageSize());
            try
            {
                switch (IUInfo.IUComponentType)
                {
                    case IUComponentType.Client:
                        // Path.Combine appends the relative part to the temp folder, giving
                        // %TEMP%\NGDeploy\IUManagerClientSetup\ClientSetup.exe.
                        fileLocation = Path.Combine(Path.GetTempPath(), @"NGDeploy\IUManagerClientSetup\ClientSetup.exe");
                        downloadclient.QueueFileDownload(fileLocation, @"IUManagerClientSetup\ClientSetup.exe",
                                                         string.Empty, FileStreamingUtility.GetPageSize(), true);
                        break;
                    case IUComponentType.IUServer:
                        // The server package has its own folder, both locally and on the service,
                        // but keeps the ClientSetup.exe file name.
                        fileLocation = Path.Combine(Path.GetTempPath(), @"NGDeploy\IUManagerServerSetup\ClientSetup.exe");
                        downloadclient.QueueFileDownload(fileLocation, @"IUManagerServerSetup\ClientSetup.exe",
                                                         string.Empty, FileStreamingUtility.GetPageSize(), true);
                        break;
                    default:
                        // Any other component type is rejected with a localized message, which the
                        // catch below logs and reports.
                        throw new ApplicationException(string.Format(localizationService.GetString("PFXIUM_TypeNotSupported"), IUInfo.IUComponentType.ToString()));
                }

                // Same one-second polling as in StartDownloadClientSetup; control returns only
                // once the client is Ready.
                do
                {
                    System.Threading.Thread.Sleep(1000);
                } while (downloadclient.Status != FileStreamingClientStatusEnum.Ready);

                downloadclient.Dispose();
            }
            catch (Exception exception)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateHelper.StartDownloadIUSetup", exception);
                PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_DownloadException"),
                                               IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OKCancel,
                                               PFXMessageBoxImage.Error);
            }
            // The path is returned even after a failed transfer once it has been set, so callers
            // cannot tell success from failure by this value alone.
            return fileLocation;
        }

        /// <summary>
        /// Starts the downloaded setup program with arguments that depend on the component type.
        /// The server component reads saved user credentials and the server preferences to build an
        /// upgrade command line, starts the process directly and shuts down whether or not the
        /// elevation prompt is accepted. The client component hands the path and /Upgrade to
        /// RunSetup. Other component types do nothing.
        /// </summary>
        public static void RunClientSetup(string fileLocation)
        {
            LogHelper.LogHelperInstance.WriteTraceLog("IUManagerUpdateHelper-RunClientSetup", string.Format("setup Location is {0}", fileLocation));

            OPPreferencesData opPrefData = null;
            var arguments = string.Empty;
            // Server preferences are read for every component type but used only in the server
            // branch.
            opPrefData = OPServerPreferenceManger.GetPreferencesData();

            // if current mode is IUServer, then additional parameters are required
            if (IUInfo.IUComponentType == IUComponentType.IUServer)
            {
                LogHelper.LogHelperInstance.WriteTraceLog("IUManagerUpdateHelper-RunClientSetup", "IUInfo.IUComponentType =IUComponentType.IUServer");
                // are we performing an update? Pass along any stored credentials in order
                // to complete the installation without prompting the user again
                MELRILIX.Pfx.IUSharedCustomAction.User loUserDetails = new MELRILIX.Pfx.IUSharedCustomAction.User();
                StringBuilder lsbUserName = new StringBuilder();
                StringBuilder lsbPassword = new StringBuilder();

                //This server Unique code for IU server it should be same as in UpdateService
                var thPODAndAccount = "F20877D3-4157-4EC8-B879-DB1093656D86";
                // Fills the two builders with the user name and password saved under the key
                // above.
                loUserDetails.RetrieveSavedUserCredentials(thPODAndAccount, ref lsbUserName, ref lsbPassword);

                // Default upgrade command line, replaced below when the preferences mark a primary
                // server or a configured local repository. A primary server, for example, gets
                // /Upgrade /Central followed by the two quoted credential properties.
                arguments = @"/Upgrade " + @"IUSERVER_USER=""" + lsbUserName + @""" " + @"IUSERVER_PASSWORD=""" + lsbPassword + @"""";

                // Without preferences data no process is started and only the trace below is
                // written.
                if (opPrefData != null)
                {
                    if (opPrefData.ISPrimaryServer)
                    {
                        arguments = @"/Upgrade /Central " + @"IUSERVER_USER=""" + lsbUserName + @""" " + @"IUSERVER_PASSWORD=""" + lsbPassword + @"""";
                    }
                    else if (opPrefData.IsLocalRepositoryConfigured)
                    {
                        // A non-primary server with a local repository puts the repository share
                        // as a quoted property ahead of /Upgrade.
                        arguments = @"REPOSITORYNGSHARE=""" + opPrefData.RepositoryLocation + @""" " + @"/Upgrade" + " " + @"IUSERVER_USER=""" + lsbUserName + @""" " + @"IUSERVER_PASSWORD=""" + lsbPassword + @"""";
                    }

                    System.Diagnostics.ProcessStartInfo stiShellArguments = new System.Diagnostics.ProcessStartInfo(fileLocation, arguments);

                    try
                    {
                        // A non-null Process means the program started, which for an elevated
                        // setup requires the user to accept the prompt. The manager then shuts
                        // down.
                        if (System.Diagnostics.Process.Start(stiShellArguments) != null)
                        {
                            LogHelper.LogHelperInstance.WriteTraceLog("IUManagerUpdateHelper.RunClientSetup", "User accepted the UAC prompt");
                            IUManagerHelper.ApplicationShutDown();
                        }
                    }
                    catch (System.ComponentModel.Win32Exception win32Exception)
                    {
                        //if the user clicks on the No (i.e. Dont allow the program to execute) 
                        //button of the UAC prompt, it gives us a Win32 Error. Handling it over here

                        LogHelper.LogHelperInstance.WriteAuditLog("IUManagerUpdateHelper.RunClientSetup", "User did not accept the UAC prompt");
                        LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateHelper.RunClientSetup", win32Exception.ToString());
                        // Declining the prompt also ends the manager, so both outcomes of the
                        // prompt lead to shutdown.
                        IUManagerHelper.ApplicationShutDown();
                    }
                }

                // IndexOf finds the password property name, which is 17 characters long. Adding 19
                // also keeps its equals sign and opening quote, so the traced text stops right
                // before the password value. Every argument string built above contains this
                // property, so IndexOf always finds it.
                LogHelper.LogHelperInstance.WriteTraceLog("RunClientSetup", arguments.Substring(0, arguments.IndexOf("IUSERVER_PASSWORD") + 19));
                return;
            }

            // Client upgrades go through RunSetup, which asks the update service to start the
            // program and then shuts the manager down.
            if (IUInfo.IUComponentType == IUComponentType.Client)
            {
                try
                {
                    //UAC addition
                    string lsArguments = "/Upgrade";
                    IUManagerUpdateHelper.RunSetup(fileLocation, lsArguments);

                }
                catch (System.ComponentModel.Win32Exception win32Exception)
                {

                    //if the user clicks on the No (i.e. Dont allow the program to execute)
                    //button of the UAC prompt, it gives us a Win32 Error. Handling it over here
                    LogHelper.LogHelperInstance.WriteAuditLog("IUManagerUpdateHelper.RunClientSetup", "User did not accept the UAC prompt");
                    LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateHelper.RunClientSetup", win32Exception.ToString());
                    IUManagerHelper.ApplicationShutDown();
                }
            }
        }

        /// <summary>
        /// Builds the arguments for an unattended upgrade. With no launch profile set it sends
        /// plain autoupdate; otherwise it sends shellautoupdate followed by the profile. When
        /// IUManagerHelper reports a changed POD, the account number and ChangePod are appended.
        /// For example, profile P, account 123 and a changed POD give 'shellautoupdate P 123
        /// ChangePod'.
        /// </summary>
        internal static void RunClientSetupInAutoUpdateMode(string fileLocation)
        {
            string lsArguments = string.Empty;

            if (string.IsNullOrEmpty(LanchProfile))
                lsArguments = "autoupdate";
            else
            {
                lsArguments = "shellautoupdate " + LanchProfile;
                if (IUManagerHelper.IsPODChanged == true)
                {
                    lsArguments = lsArguments + " " + IUManagerHelper.AccountNo + " ChangePod";  
                }
            }

            //UAC addition
            RunSetup(fileLocation, lsArguments);
        }

        /// <summary>
        /// Asks the update WCF service to start the program at path with the given argument and the
        /// environment context, instead of starting it in this process. A communication failure
        /// shows the restart-service dialog and is then logged. Every path through the method ends
        /// with an application shutdown.
        /// </summary>
        internal static void RunSetup(String path, String argument)
        {

            try
            {
                UpdateWcfServiceClient UAC = new UpdateWcfServiceClient();
                UAC.RunIUmanagerApllication(path, argument, IUManagerHelper.GetEnviornmentContext());
                UAC.Close();

            }
            catch (CommunicationException communicationException)
            {
                // ShowRestartUpdateService itself calls ApplicationShutDown after its dialog
                // closes, so shutdown is requested both here and again below.
                ShowRestartUpdateService();
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateHelper.RunSetup-CommunicationException", communicationException.ToString());

            }
            IUManagerHelper.ApplicationShutDown();
        }

        //UAC addition
        public static void ShowRestartUpdateService()
        {
            // Builds a three-part message: the application title with the unable-to-continue text,
            // a hyperlink that opens the configured restart link, and a closing sentence. The link
            // works only while the dialog is open, because the method shuts the application down
            // once the dialog is dismissed.
            List<Inline> inlines = new List<Inline>();
            System.Windows.Documents.Inline line1 = new System.Windows.Documents.Run(IUManagerFields.IUM_ApplicationTitle + " " + localizationService.GetString("IUM_Unableto_Continue") + " ");
            System.Windows.Documents.Hyperlink hyperlink = new System.Windows.Documents.Hyperlink(new System.Windows.Documents.Run(localizationService.GetString("IUM_Unableto_Continue_ReStart")));
            // The handler is attached to a hyperlink created on this call, so handlers do not pile
            // up across calls.
            hyperlink.Click += ReStartService_Click;
            System.Windows.Documents.Inline line2 = new System.Windows.Documents.Run(" " + localizationService.GetString("IUM_Unableto_Continue_Open") + " " + IUManagerFields.IUM_ApplicationTitle + ".");
            inlines.Add(line1);
            inlines.Add(hyperlink);
            inlines.Add(line2);
            PFXMessageBoxN.Show(inlines, IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK);
            IUManagerHelper.ApplicationShutDown();
        }
        /// <summary>
        /// Opens the configured restart link through ExternalLinkLauncher's ShowReleaseNotes. It
        /// does nothing when the setting is empty.
        /// </summary>
        private static void ReStartService_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(restartSerivelink))
            {
                ExternalLinkLauncher.ExternalLinkLauncherInstance.ShowReleaseNotes(restartSerivelink);
            }
        }

        /// <summary>
        /// Shuts the application down whenever maintenance is active. A message is shown only in
        /// interactive mode, and only when the stored office maintenance message splits on '.' into
        /// at least two parts. For example, 'Down for work. Try later.' gives the lines 'Down for
        /// work' and ' Try later'. In either tray auto-update mode it exits without a message.
        /// </summary>
        public static void IsIUMaintenanceActive()
        {
            if (IsMaintenaceActive())
            {
                if (!(SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateNotifyMode || SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode))
                {
                    // Reads the message stored by CheckforMaintenance. On platforms other than
                    // Standard that method is not called, so the field is normally empty; an empty
                    // string splits into a single part and no dialog appears here.
                    var array = _officeMaintenanceMessage.Split('.');
                    if (array.Length >= 2)
                    {
                        string firstSentence = array[0];
                        string secondSentence = array[1];
                        List<Inline> inlines = new List<Inline>();
                        Inline line1 = new Run(firstSentence + "\n");
                        Inline line2 = new Run(secondSentence);
                        line1.FontSize = 13;
                        line1.Foreground = Brushes.SteelBlue;
                        inlines.Add(line1);
                        inlines.Add(line2);
                        PFXMessageBoxN.Show(inlines, localizationService.GetString("PFXIUM_IUManager"), PFXMessageBoxButtons.OK, PFXMessageBoxImage.Error);
                    }
                }
                // Reached whether or not a message was shown, so active maintenance always ends
                // the process.
                IUManagerHelper.ApplicationShutDown();
            }
        }
        /// <summary>
        /// Standard deployments check office maintenance for Client and IUServer and reject every
        /// other type with an exception. All other platforms go through CheckforSAASMaintenance,
        /// which shows its own message only outside the two tray auto-update modes.
        /// </summary>
        private static bool IsMaintenaceActive()
        {
            bool maintenanceActive = false;
            if (IUInfo.DeploymentPlatform == DeploymentPlatform.Standard)
            {
                if (IUInfo.IUComponentType == IUComponentType.Client || IUInfo.IUComponentType == IUComponentType.IUServer)
                {
                    maintenanceActive = CheckforMaintenance(IUInfo.IUComponentType);
                }
                else
                    throw new ApplicationException(string.Format(localizationService.GetString("PFXIUM_TypeNotSupported"), IUInfo.IUComponentType.ToString()));
            }
            else
            {
                if (SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateNotifyMode || SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode)
                {
                    // In AutoUpdateNotifyMode and AutoUpdateMode no maintenance message is shown
                    LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateHelper.IsMaintenaceActive", "Checking sass maintence under auto update and notify mode");
                    maintenanceActive = CheckforSAASMaintenance(false);
                }
                else
                    maintenanceActive = CheckforSAASMaintenance(true);
            }
            return maintenanceActive;
        }

        /// <summary>
        /// Only components that talk to a remote office ask for status: the client always, and the
        /// server unless its preferences mark it as the primary server. The reply has the form
        /// Status~Message, and both parts are stored in the static fields. For a server whose
        /// status is Notified or NotificationFailed, a true result from
        /// IsCentralServerMaintenanceCompleted first moves the remote office status to Ready.
        /// ServerMaintenanceHelper gives the final answer for the resulting status.
        /// </summary>
        private static bool CheckforMaintenance(IUComponentType iuComponentType)
        {
            bool maintenanceActive = false;
            bool cloudComponent = false;

            string maintenanceStatusResult = string.Empty;

            if (iuComponentType == IUComponentType.IUServer)
            {
                // A server without preferences data is treated as not remote, so the check is
                // skipped and false is returned.
                var preferencesData = OPServerPreferenceManger.GetPreferencesData();
                if (preferencesData != null)
                {
                    //In Old Remote Mode, IsCentralOffice flag would be false
                    if (!preferencesData.ISPrimaryServer)
                    {
                        cloudComponent = true;
                    }
                }
            }
            else if (iuComponentType == IUComponentType.Client)
            {
                cloudComponent = true;
            }

            if (cloudComponent)
            {
                // Empty when the service call failed, which is logged below and reported as no
                // maintenance.
                maintenanceStatusResult = GetOfficeMaintenanceStatus();
                if (!string.IsNullOrEmpty(maintenanceStatusResult))
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("IUManagerUpdateWindow-CheckforMaintenance()", "<maintenanceStatus>: " + maintenanceStatusResult);
                    // For example, 'Notified~Back soon' gives status Notified and message 'Back
                    // soon'. A reply with no '~' gives one part and is only logged. Parts after
                    // the second are ignored.
                    string[] strs = maintenanceStatusResult.Split('~');
                    if (strs.Length > 1)
                    {
                        _officeMaintenanceStatus = strs[0];
                        _officeMaintenanceMessage = strs[1];
                        // The Ready override applies only to the server component; clients use the
                        // reply as received.
                        if (iuComponentType == IUComponentType.IUServer && !string.IsNullOrEmpty(_officeMaintenanceStatus))
                        {
                            if (_officeMaintenanceStatus.Equals("Notified", StringComparison.InvariantCultureIgnoreCase)
                                || _officeMaintenanceStatus.Equals("NotificationFailed", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // The central-server query is made only for the Notified and
                                // NotificationFailed statuses.
                                bool isCSMaintenanceCompleted = IsCentralServerMaintenanceCompleted();
                                if (isCSMaintenanceCompleted)
                                {
                                    if (_officeMaintenanceStatus.Equals("Notified", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        ProcessRemoteOfficeMaintenance(MaintenanceStatusEnum.Notified, MaintenanceStatusEnum.Ready);
                                        LogHelper.LogHelperInstance.WriteAuditLog("IUManagerUpdateHelper-CheckforMaintenance()", "Central Maintenance is completed, hence changing remoteserver status from Notified to Ready");
                                    }
                                    else if (_officeMaintenanceStatus.Equals("NotificationFailed", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        ProcessRemoteOfficeMaintenance(MaintenanceStatusEnum.NotificationFailed, MaintenanceStatusEnum.Ready);
                                        LogHelper.LogHelperInstance.WriteAuditLog("IUManagerUpdateHelper-CheckforMaintenance()", "Central Maintenance is completed, hence changing remoteserver status from NotificationFailed to Ready");
                                    }
                                    // The stored status becomes Ready, so the helper call below
                                    // judges the updated state rather than the original reply.
                                    _officeMaintenanceStatus = "Ready";
                                }
                                else
                                {
                                    LogHelper.LogHelperInstance.WriteAuditLog("IUManagerUpdateHelper-CheckforMaintenance()", "Central Maintenance is not completed, hence remoteserver status is valid");
                                }
                            }
                        }
                        // Receives the status after any Ready override, together with the
                        // component type.
                        maintenanceActive = new ServerMaintenanceHelper().IsMaintenaceActive(_officeMaintenanceStatus, iuComponentType);
                    }
                    else
                    {
                        LogHelper.LogHelperInstance.WriteAuditLog("IUManagerUpdateWindow-CheckforMaintenance()", "maintenanceStatusResult length is < 1");
                    }
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("IUManagerUpdateWindow-CheckforMaintenance()", "maintenanceStatusResult is empty");
                }
            }
            return maintenanceActive;
        }

        /// <summary>
        /// Changes the remote office maintenance status from fromStatus to toStatus. This happens
        /// only on the server component in remote-server mode, and only when the current remote
        /// status equals fromStatus. The current status arrives as six '~'-separated fields:
        /// message, begin time, end time, status, office id and office name. These are copied into
        /// an OfficeMaintenanceInfo with the new status and sent through UpdateMonitorService, and
        /// the result is only logged.
        /// </summary>
        public static void ProcessRemoteOfficeMaintenance(MaintenanceStatusEnum fromStatus, MaintenanceStatusEnum toStatus)
        {
            //if server, update remote office maintenance
            if (IUInfo.IUComponentType == IUComponentType.IUServer)
            {
                // Refreshes the stored mode flags before IsRemoteServerMode is read.
                IsolatedStorageHelper.SetOPIUManagerModes();
                if (IsolatedStorageHelper.IsRemoteServerMode)
                {
                    //if in remote office mode, update remote office maintenace
                    string remoteOfficeStatus = string.Empty;
                    // The using block disposes the notification client before the reply is parsed.
                    using (ServerMaintenanceNotificationServiceContractClient client = new ServerMaintenanceNotificationServiceContractClient())
                    {
                        remoteOfficeStatus = client.GetRemoteOfficeMaintenanceStatus();
                    }
                    LogHelper.LogHelperInstance.WriteAuditLog("UpdateService-StartUpdate()", string.Format("remoteOfficeStatus is {0}", remoteOfficeStatus));
                    // Any count other than exactly six fields skips the update and logs the count.
                    string[] remoteOfficeMaintenanceInfo = remoteOfficeStatus.Split('~');
                    if (remoteOfficeMaintenanceInfo.Length == 6)
                    {
                        if (!string.IsNullOrEmpty(remoteOfficeMaintenanceInfo[3]))
                        {
                            // Case-insensitive parse. A value that names no enum member throws
                            // ArgumentException, which is not caught here.
                            MaintenanceStatusEnum remoteOfficeMaintenanceStatus = (MaintenanceStatusEnum)Enum.Parse(typeof(MaintenanceStatusEnum), remoteOfficeMaintenanceInfo[3], true);
                            if (remoteOfficeMaintenanceStatus == fromStatus)
                            {
                                OfficeMaintenanceInfo remoteOfficeMaintenance = new OfficeMaintenanceInfo();
                                remoteOfficeMaintenance.NotificationMessage = remoteOfficeMaintenanceInfo[0];
                                // Convert.ToDateTime uses the current culture, so both times must
                                // be in a format that culture accepts.
                                remoteOfficeMaintenance.BeginTime = Convert.ToDateTime(remoteOfficeMaintenanceInfo[1]);
                                remoteOfficeMaintenance.EndTime = Convert.ToDateTime(remoteOfficeMaintenanceInfo[2]);
                                remoteOfficeMaintenance.MaintenanceStatus = toStatus;
                                // The Guid constructor throws FormatException on a malformed
                                // office id.
                                remoteOfficeMaintenance.OfficeGuid = new Guid(remoteOfficeMaintenanceInfo[4]);
                                remoteOfficeMaintenance.OfficeName = remoteOfficeMaintenanceInfo[5];

                                List<OfficeMaintenanceInfoBase> maintenanceInfo = UpdateMonitorService.OverrideOfficeMaintenanceStatus(remoteOfficeMaintenance);

                                if (maintenanceInfo != null && maintenanceInfo.Count > 0)
                                {
                                    // An entry still marked NotificationFailed in the returned
                                    // list is logged as a failed update. A null or empty list is
                                    // logged the same way.
                                    OfficeMaintenanceInfoBase ConfirmnationPending = maintenanceInfo.Find(match => match.MaintenanceStatus == MaintenanceStatusEnum.NotificationFailed);
                                    if (ConfirmnationPending == null)
                                    {
                                        LogHelper.LogHelperInstance.WriteAuditLog("UpdateService-StartUpdate()", string.Format("the OfficeMaintenanceList count is {0}", maintenanceInfo.Count));
                                        LogHelper.LogHelperInstance.WriteAuditLog("UpdateService-StartUpdate()", string.Format("UpdateOfficeMaintenance as {0} in RemoteOffice", toStatus));
                                    }
                                    else
                                    {
                                        LogHelper.LogHelperInstance.WriteAuditLog("UpdateService-StartUpdate()", "UpdateOfficeMaintenance failed in RemoteOffice");
                                    }
                                }
                                else
                                {
                                    LogHelper.LogHelperInstance.WriteAuditLog("UpdateService-StartUpdate()", "UpdateOfficeMaintenance failed in RemoteOffice");
                                }
                            }
                            else
                            {
                                LogHelper.LogHelperInstance.WriteAuditLog("UpdateService-StartUpdate()", string.Format("remoteOfficeMaintenanceStatus is {0}. Skipping the update office maintenance call", remoteOfficeMaintenanceStatus.ToString()));
                            }
                        }
                        else
                        {
                            LogHelper.LogHelperInstance.WriteAuditLog("UpdateService-StartUpdate()", string.Format("remoteOfficeMaintenanceStatus is {0}. Skipping the update office maintenance call", remoteOfficeMaintenanceInfo[3]));
                        }
                    }
                    else
                    {
                        LogHelper.LogHelperInstance.WriteAuditLog("UpdateService-StartUpdate()", "remoteOfficeMaintenanceInfo.Length is wrong. Skipping the office maintenance call.");
                        LogHelper.LogHelperInstance.WriteAuditLog("UpdateService-StartUpdate()", string.Format("remoteOfficeMaintenanceInfo.Length is {0}. Skipping the office maintenance call.", remoteOfficeMaintenanceInfo.Length));
                    }
                }
            }
        }

        /// <summary>
        /// Searches the list returned by ServerMaintenanceServiceClient for an entry that is for
        /// the central office and has status InProgress, and returns true when one is found. Any
        /// exception is logged and gives false.
        /// </summary>
        private static bool IsCentralServerMaintenanceCompleted()
        {
            bool isCentralServerMaintenanceCompleted = false;
            try
            {
                ServerMaintenanceServiceClient client = new ServerMaintenanceServiceClient();
                // Find returns null when no entry matches, which takes the else branch.
                OfficeMaintenanceInfoBase maintenanceInfo = client.GetOfficeMaintenanceInfoList().Find(match => match.MaintenanceStatus == MaintenanceStatusEnum.InProgress && match.IsCentralOffice == true);
                if (maintenanceInfo != null)
                {
                    isCentralServerMaintenanceCompleted = true;
                    LogHelper.LogHelperInstance.WriteAuditLog("IUManagerUpdateHelper-IsCentralServerMaintenanceCompleted()", "Central Maintenance is completed");
                }
                else
                {
                    isCentralServerMaintenanceCompleted = false;
                    LogHelper.LogHelperInstance.WriteAuditLog("IUManagerUpdateHelper-IsCentralServerMaintenanceCompleted()", "Central Maintenance is not completed");
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateHelper-IsCentralServerMaintenanceCompleted()", exception.ToString());
            }
            return isCentralServerMaintenanceCompleted;
        }
        /// <summary>
        /// Returns the raw office maintenance reply, or an empty string on failure. A faulted
        /// channel is logged and then shows the retry dialog; other exceptions are only logged.
        /// CheckforMaintenance logs an empty string and reports no maintenance.
        /// </summary>
        private static string GetOfficeMaintenanceStatus()
        {
            string officeMaintenanceStatusResult = string.Empty;
            try
            {
                // The using block disposes the client even when the call throws.
                using (ServerMaintenanceNotificationServiceContractClient client = new ServerMaintenanceNotificationServiceContractClient())
                {
                    officeMaintenanceStatusResult = client.GetOfficeMaintenanceStatus();
                }
            }
            catch (System.ServiceModel.CommunicationObjectFaultedException exception)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateWindow.GetOfficeMaintenanceStatus", exception.ToString());
                ShowMaintenanceErrorMessage();
            }
            catch (Exception exception)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateWindow.GetOfficeMaintenanceStatus", exception.ToString());
            }
            return officeMaintenanceStatusResult;
        }

        /// <summary>
        /// Same Retry/Cancel dialog as ShowErrorMessage. When the dialog reports Button2, it asks
        /// for the status again, and another faulted channel can bring this dialog back. Any other
        /// selection removes the tray icon and shuts the application down.
        /// </summary>
        private static void ShowMaintenanceErrorMessage()
        {
            List<PFXMessageBoxCustomButtons> customButtons = new List<PFXMessageBoxCustomButtons>();
            PFXMessageBoxCustomButtons retryButton = new PFXMessageBoxCustomButtons(localizationService.GetString("PFXIUMRetry"), true, false);
            PFXMessageBoxCustomButtons cancelButton = new PFXMessageBoxCustomButtons(localizationService.GetString("PFXIUMCancel"), false, false);
            customButtons.Add(retryButton);
            customButtons.Add(cancelButton);
            List<Inline> inlines = new List<Inline>();
            System.Windows.Documents.Inline line1 = new System.Windows.Documents.Run(localizationService.GetString("PXMIUM_NoConnectSrvr") + System.Environment.NewLine);
            line1.FontSize = 18;
            line1.Foreground = new SolidColorBrush(Color.FromRgb(Convert.ToByte("00", 16), Convert.ToByte("33", 16), Convert.ToByte("99", 16)));
            System.Windows.Documents.Inline line2 = new System.Windows.Documents.Run(localizationService.GetString("PFXIUM_RetryCancelSkip"));

            inlines.Add(line1);
            inlines.Add(line2);
            if (PFXMessageBoxN.Show(inlines, IUManagerFields.IUM_ApplicationTitle, customButtons, PFXMessageBoxImage.Error).customSelectedButton == PFXMessageBoxSelectedCustomButton.Button2)
            {
                GetOfficeMaintenanceStatus();
            }
            else
            {
                SystemTrayHelper.SystemTrayHelperInstance.RemoveNotifyIcon();
                IUManagerHelper.ApplicationShutDown();
            }
        }

        /// <summary>
        /// Returns false at once outside CloudSaas deployments. On CloudSaas it retries
        /// CheckSAASMaintenance until that method stops raising RetryRequiredException, then
        /// returns its result, passing showmessage through unchanged. Failures that escape that
        /// method are logged and shown as the default error dialog, and false is returned.
        /// </summary>
        public static bool CheckforSAASMaintenance(bool showmessage)
        {
            bool ineedtoshowError = false;
            if (IUInfo.DeploymentPlatform == DeploymentPlatform.CloudSaas)
            {
                try
                {

                    Boolean retryRequired = false;
                    // The flag is never cleared, but every successful pass leaves through the
                    // return statement, so the loop repeats only after a retry exception.
                    do
                    {
                        try
                        {
                            return CheckSAASMaintenance(showmessage);
                        }
                        catch (RetryRequiredException)
                        {
                            retryRequired = true;
                        }
                    } while (retryRequired);
                }
                catch (CommunicationException communicationException)
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateHelper.CheckforSAASMaintenance-CommunicationException", communicationException);
                    if (ProxyCredentialsPrompt.TryProxyAuthentication(communicationException))
                    {
                        // Thrown from a catch block outside the loop, so the retry request goes to
                        // this method's caller instead of repeating here.
                        throw new RetryRequiredException("Proxy authentication required", communicationException);
                    }
                    PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_Default_ERROR"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Error);

                }
                catch (WebException webException)
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateHelper.CheckforSAASMaintenance-WebException", webException.ToString());
                    if (ProxyCredentialsPrompt.TryProxyAuthentication(webException))
                    {
                        LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateHelper.CheckforSAASMaintenance-WebException - Inside Proxy Proxy Exception ", webException.ToString());
                        throw new RetryRequiredException("Proxy authentication required", webException);
                    }



                    PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_Default_ERROR"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Error);

                }
                catch (Exception exception)
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateHelper.CheckforSAASMaintenance", exception);
                    PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_Default_ERROR"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Error);

                }
            }
            return ineedtoshowError;
        }

        /// <summary>
        /// Asks the single sign-on anonymous service for the account's client configuration. It
        /// reports maintenance when the status is I, or S with ShowMaintenance set, and shows the
        /// dialog only when showmessage is true; that dialog shuts the application down. Internal
        /// users and an empty account number skip the check and get false. If the service is
        /// unreachable, the maintenance web page decides instead. Proxy-authentication failures
        /// become RetryRequiredException for CheckforSAASMaintenance.
        /// </summary>
        public static bool CheckSAASMaintenance(bool showmessage)
        {
            bool ineedtoshowError = false;
            try
            {
                if (IsInternalUser)
                {
                    return ineedtoshowError;
                }
                LogHelper.LogHelperInstance.WriteTraceLog("IUManagerUpdateHelper.CheckforSAASMaintenance", "Enter sass maintence");
                ClientConfigurationRequest request = new ClientConfigurationRequest();
                String lsAccountNumber = PreferenceManager.GetAccountNumber();
                if (String.IsNullOrEmpty(lsAccountNumber))
                {
                    return ineedtoshowError;
                }

                // Points the pod helper at the account's pod before its server maintenance
                // endpoint is read below.
                PodHelper.PodHelperInstance.SetEndpoint(lsAccountNumber, "");
                //Give delay for auto update call
                IUManagerHelper.SetDelayForAutoUpdate();
                LogHelper.LogHelperInstance.WriteTraceLog("IUManagerUpdateHelper.CheckforSAASMaintenance-account number:", lsAccountNumber);
                request.AccountNumber = lsAccountNumber;
                request.IsInternal = IUManagerUpdateHelper.IsInternalUser;
                // The client is built from the named endpoint configuration and then redirected to
                // the pod-specific address.
                AnonymousAuthenticationClient sc = new AnonymousAuthenticationClient("SSOAnonymousTPIClient");
                sc.Endpoint.Address = new EndpointAddress(PodHelper.PodHelperInstance.GetServerMaintenanceEndPoint);
                LogHelper.LogHelperInstance.WriteTraceLog("IUManagerUpdateHelper.CheckforSAASMaintenance:", "SSO call");
                ClientConfigurationResponse response = sc.AnonymousGetClientConfiguration(request);
                if (response != null)
                {
                    if (response.ServerMaintenanceSettings != null)
                    {
                        if (response.ServerMaintenanceSettings.ServerMaintenanceStatus == ServerMaintenanceStatus.I)
                        {
                            ineedtoshowError = true;
                            if (showmessage)
                            {
                                LogHelper.LogHelperInstance.WriteTraceLog("IUManagerUpdateHelper.CheckforSAASMaintenance:", "ServerMaintenanceStatus -Inprogress");
                                // The end time is formatted with the localized date-time pattern
                                // in the current UI culture before it goes into the message.
                                ShowSAASMaintenanceErrorMessage(response.ServerMaintenanceSettings.ServerMaintenanceEndTime.ToString(localizationService.GetString("SSO_UI_Format_DateTimeFormat"), System.Globalization.CultureInfo.CurrentUICulture));
                            }
                        }
                        else if (response.ServerMaintenanceSettings.ServerMaintenanceStatus == ServerMaintenanceStatus.S && response.ServerMaintenanceSettings.ShowMaintenance)
                        {
                            ineedtoshowError = true;
                            if (showmessage)
                            {
                                LogHelper.LogHelperInstance.WriteTraceLog("IUManagerUpdateHelper.CheckforSAASMaintenance:", "ServerMaintenanceStatus -is Scheduled");
                                ShowSAASMaintenanceErrorMessage(response.ServerMaintenanceSettings.ServerMaintenanceEndTime.ToString(localizationService.GetString("SSO_UI_Format_DateTimeFormat"), System.Globalization.CultureInfo.CurrentUICulture));
                            }
                        }
                    }
                }
            }
            catch (ProtocolException communicationException)
            {
                LogHelper.LogHelperInstance.WriteTraceLog("IUManagerUpdateHelper.CheckforSAASMaintenance-ProtocolException", communicationException.ToString());
                if (ProxyCredentialsPrompt.TryProxyAuthentication(communicationException))
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateHelper.CheckforSAASMaintenance-ProtocolException - Inside Proxy Proxy Exception ", communicationException.ToString());
                    throw new RetryRequiredException("Proxy authentication required", communicationException);
                }

                IUManagerHelper.ApplicationShutDown();
            }
            catch (CommunicationException communicationException)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateHelper.CheckforSAASMaintenance.CommunicationException", communicationException);
                if (ProxyCredentialsPrompt.TryProxyAuthentication(communicationException))
                {
                    throw new RetryRequiredException("Proxy authentication required", communicationException);
                }

                LogHelper.LogHelperInstance.WriteTraceLog("IUManagerUpdateHelper.CheckforSAASMaintenance", "Checking for Website");
                string maintenanceEndTime = string.Empty;
                // Fallback: the maintenance web page decides the result and supplies the end-time
                // text shown in the message.
                ineedtoshowError = IUManagerUpdateHelper.CheckMaintenanceWebPage(out maintenanceEndTime);
                if (ineedtoshowError)
                {
                    LogHelper.LogHelperInstance.WriteTraceLog("IUManagerUpdateHelper.CheckforSAASMaintenance", "Website return the maintenace mode");
                    if (showmessage)
                    {
                        ShowSAASMaintenanceErrorMessage(maintenanceEndTime);
                    }


                }

            }
            catch (WebException webException)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateHelper.CheckforSAASMaintenance-WebException", webException.ToString());
                if (ProxyCredentialsPrompt.TryProxyAuthentication(webException))
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateHelper.CheckforSAASMaintenance-WebException - Inside Proxy Proxy Exception ", webException.ToString());
                    throw new RetryRequiredException("Proxy authentication required", webException);
                }
                // HTTP failures outside the service call get only the default error dialog, and
                // the result stays false.
                PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_Default_ERROR"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Error);

            }
            catch (Exception exception)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateHelper.CheckforSAASMaintenance", exception);
                PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_Default_ERROR"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Error);

            }

            return ineedtoshowError;
        }


        /// <summary>
        /// True only when the user-level environment variable named above is present and equals the
        /// expected constant, ignoring case; a missing variable gives false. Internal users skip
        /// the hosted maintenance check, and the flag is also sent in the configuration request.
        /// </summary>
        public static bool IsInternalUser
        {
            get
            {
                bool isInternalUser = false;
                String currentEnvValue = Environment.GetEnvironmentVariable(MelrilixFxEnvVariable, EnvironmentVariableTarget.User);
                if (currentEnvValue != null && currentEnvValue.ToUpperInvariant().Equals(MelrilixFxEnvValue, StringComparison.OrdinalIgnoreCase))
                {
                    isInternalUser = true;
                }
                return isInternalUser;
            }
        }

        /// <summary>
        /// Downloads the maintenance web page and reports maintenance when its first ';'-separated
        /// field matches the configured MaintenanceMessage, trimmed and ignoring case. The third
        /// field is returned as the end time. An empty page, fewer than three fields, a mismatch,
        /// missing settings or any failure gives false with an empty end time. For example, the
        /// page 'DOWN;x;End' with the setting 'down' returns true and 'End'.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static bool CheckMaintenanceWebPage(out string maintenanceEndTime)
        {
            // Set first so the out value is empty on every false path, including the catch.
            maintenanceEndTime = string.Empty;
            try
            {
                // A missing setting makes the indexer return null and this call throw, which lands
                // in the catch and returns false.
                var sMaintenanceMessage = ConfigurationManager.AppSettings["MaintenanceMessage"].ToString(System.Globalization.CultureInfo.InvariantCulture);
                var sMaintenanceWebPage = ConfigurationManager.AppSettings["WebPageUrl"].ToString(System.Globalization.CultureInfo.InvariantCulture);

                //parameter check
                if (string.IsNullOrEmpty(sMaintenanceMessage))
                {
                    // Thrown only to reach the catch below, which logs the error and returns
                    // false.
                    throw new InvalidOperationException("Invalid Configuration Settings : No MaintenanceMessage Found");
                }
                if (string.IsNullOrEmpty(sMaintenanceWebPage))
                {
                    throw new InvalidOperationException("Invalid Configuration Settings : No WebPageUrl Found");
                }

                var webPageText = string.Empty;
                using (var webPageReader = new System.Net.WebClient())
                {
                    // Replaces the pod placeholder token in the configured URL with the current
                    // pod name before the page is fetched.
                    if (sMaintenanceWebPage.Contains(PodHelper.PodHelperInstance.PODToken))
                    {
                        sMaintenanceWebPage = sMaintenanceWebPage.Replace(PodHelper.PodHelperInstance.PODToken, PodHelper.PodHelperInstance.PODName);
                    }
                    // DownloadString blocks until the whole page is read. Network errors throw and
                    // are handled by the catch.
                    webPageText = webPageReader.DownloadString(sMaintenanceWebPage);
                }

                if (!string.IsNullOrEmpty(webPageText))
                {
                    string[] maintenanceMessage = webPageText.Split(';');
                    if (maintenanceMessage.Length >= 3)
                    {
                        // Both sides are trimmed and upper-cased with the invariant culture, so
                        // surrounding spaces and letter case do not affect the match.
                        if (maintenanceMessage[0].Trim().ToUpper(System.Globalization.CultureInfo.InvariantCulture).Equals(sMaintenanceMessage.Trim().ToUpper(System.Globalization.CultureInfo.InvariantCulture)))
                        {
                            maintenanceEndTime = maintenanceMessage[2];
                            return true;
                        }
                        else
                        {
                            //Maintenance mode is not active
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateHelper.CheckMaintenanceWebPage", exception);
                //Unable to determine maintenance mode
                return false;
            }
        }

        /// <summary>
        /// Shows the maintenance heading and the localized detail text with the end time filled in.
        /// The application always shuts down after the dialog is closed.
        /// </summary>
        private static void ShowSAASMaintenanceErrorMessage(string maintenanceTime)
        {
            LogHelper.LogHelperInstance.WriteTraceLog("IUManagerUpdateHelper.ShowSAASMaintenanceErrorMessage:", "ServerMaintenanceStatus -Error meassge");

            // maintenanceTime fills the format placeholder of the localized detail text, formatted
            // in the current UI culture.
            string lsInfo = string.Format(System.Globalization.CultureInfo.CurrentUICulture, localizationService.GetString("IUM_SAAS_MAINTENANCE1"), maintenanceTime);

            List<Inline> inlines = new List<Inline>();
            System.Windows.Documents.Inline line1 = new System.Windows.Documents.Run(localizationService.GetString("IUM_SAAS_MAINTENANCE") + System.Environment.NewLine);
            line1.FontSize = 18;
            line1.Foreground = new SolidColorBrush(Color.FromRgb(Convert.ToByte("00", 16), Convert.ToByte("33", 16), Convert.ToByte("99", 16)));
            // The detail line starts with a newline, so together with the heading's trailing
            // newline a blank line separates the two.
            System.Windows.Documents.Inline line2 = new System.Windows.Documents.Run(System.Environment.NewLine + lsInfo);
            inlines.Add(line1);
            inlines.Add(line2);
            PFXMessageBoxN.Show(inlines, IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Error);
            IUManagerHelper.ApplicationShutDown();

        }
        #region ShellAutoUpdate


        /// <summary>
        /// Creates the shell auto-update dialog with the given container on the first call and
        /// reuses it later, so the container passed to later calls is ignored. ShowDialog blocks
        /// until the dialog closes.
        /// </summary>
        public static void LaunchShellAutoUpdate(IUnityContainer container)
        {
            if (_shellautoupdate == null)
            {
                _shellautoupdate = new ShellAutoupdates(container);
            }

            _shellautoupdate.ShowDialog();
        }

        /// <summary>
        /// Closes the dialog created by LaunchShellAutoUpdate, if there is one. The field still
        /// refers to that dialog afterwards.
        /// </summary>
        public static void CloseShellAutoUpdate()
        {
            if (_shellautoupdate != null)
            {
                _shellautoupdate.Close();
            }

        }

        #endregion
    }
}
