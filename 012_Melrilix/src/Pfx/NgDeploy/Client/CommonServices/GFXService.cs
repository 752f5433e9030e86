/*
 * Signs a user in through a desktop single sign-on COM object and reads the returned access-rights
 * XML to decide whether a tax download permission is granted. It then asks an application web
 * service for the account's licensed applications and downloads key files into a temporary folder.
 * In auto-update mode it skips the interactive sign-in and looks up products by the account number
 * saved in preferences. The product list, temp folder path and last copy destination are static
 * fields, so every instance shares them. Authenticate must run first: IsEligible and IsLicensed
 * read the list it fills, and OpenPermKeyFolder copies from the folder it downloads into.
 */
#region NameSpace

using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using com.melrilix.sso;
using Melrilix.Prosystemfx.Osd.DataContracts;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using System.Xml.Serialization;
using System.Windows.Forms;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using System.Windows;
using System.Windows.Controls;
using MELRILIX.CommonUIFramework.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Configuration;
using Application = Melrilix.Prosystemfx.Osd.DataContracts.Application;
#endregion

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    #region Business Logic

    /// <summary>
    /// This class file having the logic for GFX services.
    /// 
    /// </summary>
    public class GFXService : Infrastructure.Interfaces.IGFXService
    {
        /// <summary>
        /// Both are passed by ref to the SSO login calls; userid is filled in by the login.
        /// </summary>
        private string userid = "";
        private string pwd = "";
        #region variables
        /// <summary>
        /// Filled by ref by GetLoginTokenEx in Authenticate and again by GetLoginToken in
        /// GetGFXProducts, then deserialized to check permissions.
        /// </summary>
        string accessrightxml = string.Empty;


        #endregion
        /// <summary>
        /// These settings are read once, when the type is first used. Each key must exist in the
        /// config file, because ToString is called on the looked-up value.
        /// </summary>
        private static string GFXLoginUrl = ConfigurationManager.AppSettings["GFXLoginURL"].ToString();
        private static string CheckGFXLicense = ConfigurationManager.AppSettings["CheckGFXLicense"].ToString();
        private static string PremKeyUrl = ConfigurationManager.AppSettings["PremKeyDownloadUrl"].ToString();
        private List<String> productList = new List<String>();
        private static IULocalizationService localizationService = new IULocalizationService();
        private string accountNumber;
        private string userID;
        /// <summary>
        /// Static, so the auth code returned by the interactive login is shared by all instances.
        /// </summary>
        private static string authCode;
        /// <summary>
        /// Created in Authenticate's interactive branch. GetGFXProducts and DownloadPermKey then
        /// use it, so they depend on that branch having run first.
        /// </summary>
        private DesktopSSOObjExClass desktopSSO;
        /// <summary>
        /// Static, so IsEligible and IsLicensed on any instance see the list set by GetGFXProducts
        /// or GetAutoDownloadProducts; it stays null until one of them succeeds.
        /// </summary>
        private static List<Application> gfxProductList;

        /// <summary>
        /// Set by DownloadPermKey to the temp key folder; CopyPerKeyFiles copies every file from
        /// here.
        /// </summary>
        private static string localSetupFilePath = string.Empty;
        private static bool PermkeyOpened = false;
        #region Methods
        public GFXService()
        {
        }
        /// <summary>
        /// Expected as an eight-digit year-month-day string, parsed with the invariant culture in
        /// ShowGFXNotification.
        /// </summary>
        private static string GFXNotificationDate = ConfigurationManager.AppSettings["GFXNotificationDate"].ToString();
        /// <summary>
        /// This method used to authenticate using the SSO control.
        /// 
        /// </summary>
        /// <returns></returns>
        public bool Authenticate()
        {
            // Stays false unless a branch finds products or confirms the permission.
            bool isPermissionExists = false;
            try
            {
                    // Preferences may be null on a first run; each branch below handles that case.
                    PreferenceManager dndSettings = PreferenceManager.ReadPreferences();
                    // Auto-update mode makes no interactive login and relies only on the account
                    // number saved by an earlier interactive run.
                    if (SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode)
                    {
                        // Trace Log - Auto Update mode Licence check start
                      
                        LogHelper.LogHelperInstance.WriteTraceLog("GFXService:Authenticate", "Auto Update licensce check start");
                        // Both AutoCheckUpdate and AutoDownloadTax must be on; otherwise the
                        // method returns false without contacting the service.
                        if (dndSettings != null && dndSettings.AutoCheckUpdate && dndSettings.AutoDownloadTax)
                        {
                            // Set before the lookup because GetAutoDownloadProducts parses
                            // AccountNumber as an Int32 to query the service.
                            AccountNumber = dndSettings.AccountNumber;
                            GetAutoDownloadProducts();
                            // A failed or empty lookup leaves the result false, so no updates are
                            // flagged.
                            if (GFXProductList != null && GFXProductList.Count > 0)
                            {
                                // Trace Log - Auto Update mode Licence check end
                                LogHelper.LogHelperInstance.WriteTraceLog("GFXService:Authenticate", "Auto Update licensce check end");
                                LogHelper.LogHelperInstance.WriteTraceLog("GFXService:Authenticate", "Auto Update Products count - " + GFXProductList.Count);
                                isPermissionExists = true;
                                SystemTrayHelper.SystemTrayHelperInstance.UpdatesAreAvailable = true;
                            }
                        }

                    }
                    else
                    {

                        // Shows the sign-in notice before the login window when the configured
                        // date has not passed.
                        if (!ShowGFXNotification())
                        {
                            return isPermissionExists;
                        }

                        // A new SSO object for each interactive call; it is logged off at the end
                        // of this branch.
                        desktopSSO = new DesktopSSOObjExClass();
                        if (!string.IsNullOrEmpty(GFXLoginUrl))
                        {
                            // ClientType is set before the login call. If the user cancels, the
                            // call raises a COMException that is handled at the bottom of this
                            // method.
                            desktopSSO.ClientType = "SDM";
                            authCode = desktopSSO.GetLoginTokenEx(GFXLoginUrl, 0, ref userid, ref accessrightxml);
                        }
                        //Check whether user having permission or not
                        bool hasTaxPermission = false;

                        // A deserialization error is logged and rethrown; only COMException is
                        // caught here, so such errors reach the caller.
                        accessFunctions permContext = GetProductXMLFromPath(accessrightxml);

                        if (permContext != null
                            && permContext.user != null
                            && permContext.user.applications != null
                            && permContext.user.applications.Count > 0)
                        {
                            // SingleOrDefault throws if the XML holds more than one application
                            // with this key, and returns null if there is none.
                            var taxDownloadManager = permContext.user.applications.SingleOrDefault(a => a.key == "5");
                            if (taxDownloadManager != null && taxDownloadManager.functions != null)
                            {
                                var taxDownloadFunction = taxDownloadManager.functions.SingleOrDefault(f => f.key == "10");
                                // Permission requires a function with the key below under that
                                // application and a granted value of exactly the string "1"; any
                                // other value, or a missing function, denies it.
                                hasTaxPermission = taxDownloadFunction != null && taxDownloadFunction.granted == "1";
                            }
                        }

                        // Without the permission, a two-part localized warning is shown and the
                        // application is shut down; the result stays false.
                        if (!hasTaxPermission)
                        {
                            List<Inline> lstNotification = new List<System.Windows.Documents.Inline>();
                            Inline inlinDescription = new Run(localizationService.GetString("PFXIUM_DLM_No_Permission"));
                            inlinDescription.FontSize = 18;
                            // Each two-character string is parsed as base 16 into one RGB byte of
                            // the heading colour.
                            inlinDescription.Foreground = new SolidColorBrush(Color.FromRgb(Convert.ToByte("00", 16), Convert.ToByte("33", 16), Convert.ToByte("99", 16))); ;
                            Inline inlineDesc2 = new Run(localizationService.GetString("PFXIUM_DLM_No_Permission_Line2"));                            
                            lstNotification.Add(inlinDescription);
                            lstNotification.Add(inlineDesc2);
                            PFXMessageBoxN.Show(lstNotification,
                                                IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Warning);
                            Helper.IUManagerHelper.ApplicationShutDown();
                        }
                        else
                        {
                            // The order matters: GetGFXProducts sets AccountNumber through
                            // desktopSSO, DownloadPermKey refreshes the temp key folder, and only
                            // then is the account number saved.
                            GetGFXProducts();
                            DownloadPermKey();
                            // First run with no saved preferences: defaults turn on auto-check,
                            // auto-install and auto tax download, and mark the first download so
                            // the folder dialog will be shown.
                            if (dndSettings == null)
                            {
                                dndSettings = new PreferenceManager();
                                dndSettings.AutoCheckUpdate = true;
                                dndSettings.AutoInstall = true;
                                dndSettings.CheckUpdateApplicationLaunch = false;
                                dndSettings.NotifyInstall = false;
                                dndSettings.InstallAllUpdates = false;
                                dndSettings.AutoDownloadTax = true;
                                dndSettings.FirstTimeDownload = true;
                                // The default download folder is a subfolder of the user's
                                // Personal (My Documents) folder.
                                string filepath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ProSystemFxSoftware");
                                dndSettings.AutoDownloadTaxPath = filepath;
                            }
                            // Saving the account number here is what lets a later auto-update run
                            // call GetAutoDownloadProducts without a login.
                            dndSettings.AccountNumber = AccountNumber;
                            PreferenceManager.SavePreferences(dndSettings);
                            isPermissionExists = true;
                        }
                       
                        // Ends the SSO session on both the granted and the denied path.
                        desktopSSO.LogOff();
                    }
            }
            catch (System.Runtime.InteropServices.COMException comException)
            {
                // The code treats this error code as a cancelled login and logs it. Any other
                // COMException is swallowed without a log, and the method returns false in both
                // cases.
                if (comException.ErrorCode== -14000)
                {
                    LogHelper.LogHelperInstance.WriteTraceLog("GFXService:Authenticate", "User cancel the authentication");
                }
            }
            return isPermissionExists;
        }

        /// <summary>
        /// Unlike the product list, the account number is kept per instance.
        /// </summary>
        public string AccountNumber
        {
            get { return accountNumber; }
            set { accountNumber = value; }
        }

        public List<Application> GFXProductList
        {
            get { return gfxProductList; }
            set { gfxProductList = value; }
        }


        /// <summary>
        /// With the CheckGFXLicense setting not exactly "True" (case-sensitive), every product is
        /// eligible. Otherwise a product qualifies when some licensed application's AppID equals
        /// its first license code. Tax and FXDirect must also list the product's Year, parsed as an
        /// integer, in LicenseYears. A null list gives false, an empty LicenseCodes array throws,
        /// and a non-numeric Year throws for those two products.
        /// </summary>
        public bool IsEligible(SystemProductInfo productInfo)
        {
            bool isEligible = false;
            if (CheckGFXLicense == "True")
            {
                if (GFXProductList != null)
                {
                    int count = 0;
                    if (productInfo.ShortName == "Tax" || productInfo.ShortName == "FXDirect")
                    {                        
                        count = GFXProductList.Where(a => a.AppID == productInfo.LicenseCodes[0] && a.LicenseYears.Contains(Convert.ToInt32(productInfo.Year))).Count();
                    }
                    else
                    {
                        count = GFXProductList.Where(a => a.AppID == productInfo.LicenseCodes[0]).Count();
                    }
                    if (count > 0)
                    {
                        isEligible = true;
                    }
                }
            }
            else
            {
                isEligible = true;
            }
            return isEligible;
        }

        /// <summary>
        /// Returns true when at least one licensed application has exactly this AppID. A null or
        /// empty product list gives false.
        /// </summary>
        public bool IsLicensed(string appID)
        {
            bool isEligible = false;
            if (GFXProductList != null && GFXProductList.Count>0)
            {
                int count= GFXProductList.Where(a => a.AppID == appID).Count();
                if (count>0)
                {
                    isEligible = true;
                }
            }           
            return isEligible;
        }


        #region Open Permkey Folder

        /// <summary>
        /// This method open  permkey  folder 
        /// </summary>
        public void OpenPermKeyFolder()
        {

            // The key files are downloaded again if the temp folder was never set or has been
            // removed, since CopyPerKeyFiles copies from it.
            if (string.IsNullOrEmpty(localSetupFilePath) || !Directory.Exists(localSetupFilePath))
            {
                DownloadPermKey();
            }

            // Null means the user cancelled the dialog or the PermKey folder could not be
            // prepared, and nothing is done.
            string destination = OpenBrowseFolder();

            if (destination != null)
            {
                // Reuses a previous successful copy into the same folder: existing files are only
                // shown, and an empty folder gets the files copied again before it is opened.
                if (isPermkeyDownloaded && destination == permkeypath)
                {
                    if (Directory.Exists(destination) && Directory.GetFiles(destination).Count() > 0)
                    {
                        ExternalLinkLauncher.ExternalLinkLauncherInstance.OpenFolder(destination);
                    }
                    else
                    {
                        CopyPerKeyFiles(destination);
                    }
                    ExternalLinkLauncher.ExternalLinkLauncherInstance.OpenFolder(destination);
                }
                else
                {
                    CopyPerKeyFiles(destination);
                }
            }

        }

        private static bool isPermkeyDownloaded = false;
        private static string permkeypath=string.Empty;
        /// <summary>
        /// Copies every file from the temp key folder into strpath, overwriting existing ones, then
        /// opens that folder. It also records strpath and sets the downloaded flag, which
        /// OpenPermKeyFolder uses to skip a later copy.
        /// </summary>
        private static void CopyPerKeyFiles(string strpath)
        {
            // Cleared first so that a failed copy never leaves an earlier destination marked as
            // downloaded.
            isPermkeyDownloaded = false;
            try
            {


                if (!Directory.Exists(strpath))
                {
                    Directory.CreateDirectory(strpath);
                }

                if (Directory.Exists(strpath))
                {
                   
                        foreach (string s in Directory.GetFiles(localSetupFilePath))
                        {
                            File.Copy(s, Path.Combine(strpath,Path.GetFileName(s)), true);
                        }
                        ExternalLinkLauncher.ExternalLinkLauncherInstance.OpenFolder(strpath);
                        permkeypath = strpath;
                        isPermkeyDownloaded = true;
                  
                }
                else
                {
                    // Reached only when creating the folder raised no error yet it still does not
                    // exist.
                    LogHelper.LogHelperInstance.WriteErrorLog("GFS Services-OpenPermKeyFolder", "Folder is not aviable");
                }
            }
            catch
            {
                LogHelper.LogHelperInstance.WriteTraceLog("GfXService -Not able to create a directory", " Not able to create a directory");
                PFXMessageBoxN.Show(localizationService.GetString("DLM_Invalid_Location"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OKCancel, PFXMessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Used to open folder dialog to browse the folder. Once user click ok button the selected file path save or read from preferences.
        /// </summary>
        /// <returns></returns>
        private string OpenBrowseFolder()
        {
            // The default folder, used when no path is saved for the current Windows user.
            string downloadFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ProSystemFxSoftware");
            string destinationPath = string.Empty;
            PreferenceManager dndSettings = PreferenceManager.ReadPreferences();

            if (dndSettings == null)
            {
                if (!SystemTrayHelper.SystemTrayHelperInstance.DownloadMode)
                {
                    // Without preferences, an interactive run stops with a localized exception;
                    // download mode only logs and goes on with an empty destination.
                    throw new ApplicationException(localizationService.GetString("PFXIUM_PreferencesNull"));
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("DownloadMode","No preferences data found.");
                }
            }
            if (dndSettings != null)
            {
                // The dialog is shown on the first download, or every time if the user asked for
                // that; otherwise the saved path is used without asking.
                if (dndSettings.PromptBrowseWindowEveryTime || dndSettings.FirstTimeDownload)
                {
                    FolderBrowserDialog folderDialog = new FolderBrowserDialog();

                    folderDialog.RootFolder = Environment.SpecialFolder.Desktop;
                    if (!Directory.Exists(downloadFilePath))
                    {
                        Directory.CreateDirectory(downloadFilePath);
                    }
                    if (dndSettings.DownloadPathCollection.Count != 0)
                    {
                        // Only entries whose LogonUser exactly equals the current user name are
                        // used. If there are several, the last one decides the preselected path,
                        // and an empty one falls back to the default folder.
                        var result =
                             dndSettings.DownloadPathCollection.Where(userPath => userPath.LogonUser == Environment.UserName).Select(userPath => userPath.DownloadPath);
                        if (result != null)
                        {
                            foreach (var path in result)
                            {
                                if (!string.IsNullOrEmpty(path.ToString()))
                                {
                                    folderDialog.SelectedPath = path.ToString();
                                    destinationPath = path.ToString();
                                }
                                else
                                {
                                    folderDialog.SelectedPath = downloadFilePath;
                                    destinationPath = downloadFilePath;
                                }
                            }
                        }
                    }
                    else
                    {
                        folderDialog.SelectedPath = downloadFilePath;
                    }
                    // In download mode no dialog is shown, so the returned destination is the
                    // preselected saved path, or empty if none was found.
                    if (!SystemTrayHelper.SystemTrayHelperInstance.DownloadMode)
                    {
                        folderDialog.Description = localizationService.GetString("PFXIUM_PermKeyFolderDownloadDesc");
                        if (folderDialog.ShowDialog() == DialogResult.OK)
                        {
                            UserList userpath = new UserList();
                            userpath.LogonUser = Environment.UserName;
                            userpath.DownloadPath = folderDialog.SelectedPath;
                            bool isUpdated = false;
                            // Here the match is by substring, not equality, so the first entry
                            // whose LogonUser contains the current name is updated; a new entry is
                            // added only when none matches.
                            foreach (UserList usr in dndSettings.DownloadPathCollection)
                            {
                                if (usr.LogonUser.Contains(userpath.LogonUser))
                                {
                                    usr.DownloadPath = folderDialog.SelectedPath;
                                    isUpdated = true;
                                    break;
                                }
                            }
                            if (!isUpdated)
                            {
                                dndSettings.DownloadPathCollection.Add(userpath);
                            }

                            dndSettings.IsDownloadPathConfigured = true;
                            // Clearing FirstTimeDownload means later calls take the no-dialog
                            // branch unless PromptBrowseWindowEveryTime is set.
                            dndSettings.FirstTimeDownload = false;
                            PreferenceManager.SavePreferences(dndSettings);
                            string destination = Path.Combine(folderDialog.SelectedPath.ToString(), "PermKey");
                            try
                            {
                                // The PermKey subfolder is deleted with its contents and
                                // recreated, so it starts empty. OpenPermKeyFolder then finds it
                                // empty and copies fresh files into it.
                                if (Directory.Exists(destination))
                                {
                                    Directory.Delete(destination, true);
                                }
                                Directory.CreateDirectory(destination);
                            }
                            catch (Exception ex)
                            {
                                LogHelper.LogHelperInstance.WriteErrorLog("GfXService -Not able to create a directory", ex);
                                PFXMessageBoxN.Show(localizationService.GetString("DLM_Invalid_Location"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OKCancel, PFXMessageBoxImage.Warning);
                                // Null tells OpenPermKeyFolder to do nothing after the user has
                                // been warned.
                                destination = null;
                            }
                            destinationPath = destination;
                        }
                        else
                        {
                            destinationPath = null;
                        }
                    }
                }
                else
                {
                    // Uses the first saved entry whose LogonUser contains the current user name;
                    // with no match, the default folder is kept.
                    foreach (UserList usr in dndSettings.DownloadPathCollection)
                    {
                        if (usr.LogonUser.Contains(Environment.UserName))
                        {
                            downloadFilePath = usr.DownloadPath;
                            break;
                        }
                    }
                    // The key files always go in a PermKey subfolder of the chosen download path.
                    destinationPath= Path.Combine(Path.Combine(downloadFilePath, "PermKey"));
                }
            }
     
            return destinationPath;
           
        }
        #endregion


        #region Get GFX Products

        /// <summary>
        /// Get the product list from GFX
        /// </summary>
        private void GetGFXProducts()
        {
            try
            {
                string endPointName = "BasicHttpBinding_IApplicationService";
                // A fresh login token from the existing desktopSSO session is passed to the
                // service client along with the endpoint configuration name, so Authenticate must
                // create desktopSSO before this runs.
                AccountApplications acctApps = new ApplicationService.ApplicationServiceClient(endPointName,
                    desktopSSO.GetLoginToken(GFXLoginUrl, null, ref userid, pwd, ref accessrightxml)).GetAccountApplications();
                if (acctApps != null)
                {
                    // Sets the account number, the shared product list and the helper's account
                    // number together, and only when the service returns a result.
                    AccountNumber = acctApps.SAccountID.ToString();
                    GFXProductList = acctApps.ApplicationList;
                    Helper.IUManagerHelper.AccountNo = AccountNumber;
                }
            }
            catch (Exception ae)
            {
                // On failure the product list keeps its previous value, and Authenticate still
                // goes on to download keys and save preferences.
                LogHelper.LogHelperInstance.WriteErrorLog("GFXService:GetGFXProducts", ae);
            }
        }


        /// <summary>
        /// Get the product list from GFX based on AccountNumber
        /// </summary>
        private void GetAutoDownloadProducts()
        {
            try
            {
                // No login token is used here; the account number is the only input to the
                // service.
                ApplicationService.ApplicationServiceClient applicationClient = new ApplicationService.ApplicationServiceClient(
                    "BasicHttpBinding_IApplicationService");
                int accountNo;
                // A null, empty or non-numeric saved account number makes TryParse fail, so
                // nothing is fetched and the product list is left unchanged.
                if (Int32.TryParse(AccountNumber, out accountNo))
                {
                    AccountApplications acctApps = applicationClient.GetTaxAccountApplications(accountNo);
                    if (acctApps != null)
                    {
                        AccountNumber = acctApps.SAccountID.ToString();
                        GFXProductList = acctApps.ApplicationList;
                        Helper.IUManagerHelper.AccountNo = AccountNumber;
                    }
                }
            }
            catch (Exception ae)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("GFXService:GetAutoDownloadProducts", ae);
            }
        }
        #endregion

        #region DownloadPermKey

        /// <summary>
        /// Download PermKey file to local file System location.
        /// </summary>
        private void DownloadPermKey()
        {
            try
            {
                // The folder under the system drive's temp directory is wiped and recreated before
                // each download, so it holds only the newly downloaded files.
                localSetupFilePath = Path.Combine(Environment.ExpandEnvironmentVariables("%SystemDrive%") + @"\temp\IUManager\ProSystemFxSoftware", "PermKey");

                string permKeyPath = Path.Combine(localSetupFilePath, "permKey.zip");

                if (Directory.Exists(localSetupFilePath))
                    Directory.Delete(localSetupFilePath, true);

                Directory.CreateDirectory(localSetupFilePath);

                com.melrilix.gfx.desktopPermkey.PermkeyFileObjClass gfxpermkeydownload = new com.melrilix.gfx.desktopPermkey.PermkeyFileObjClass();
                // A COM object downloads the key files straight into the temp folder;
                // CopyPerKeyFiles copies them out later.
                gfxpermkeydownload.DownloadPermKeyFileToDir(0, "", localSetupFilePath);
            }
            catch (Exception ex)
            {
                // A download failure also logs off the SSO session held in desktopSSO before the
                // error is logged.
                desktopSSO.LogOff();
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateHelper.DownloadPermKey", ex);
            }

        }
        #endregion

        #region GetProductXMLFromPath
        /// <summary>
        /// Deserialize the access rights XML.
        /// </summary>
        /// <param name="accessRights">Access rights XML.</param>
        /// <returns></returns>
        private static accessFunctions GetProductXMLFromPath(string accessRights)
        {
            // XmlSerializer uses the class name accessFunctions as the expected root element name.
            accessFunctions mProductXML = null;
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(accessFunctions));
                using (TextReader reader = new StringReader(accessRights))
                {
                    mProductXML = (accessFunctions)xmlSerializer.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("GFXServices:GetProductXMLFromPath", ex);
                mProductXML = null;
                // The error is logged here and then rethrown to the caller.
                throw;
            }
            return mProductXML;
        }
        #endregion       


        /// <summary>
        /// On or before the configured date, a fixed sign-in notice is shown and true is returned.
        /// Once today is later than that date, it returns true without showing anything. An
        /// unparsable or missing date string is logged and also returns true without the notice.
        /// </summary>
        private bool ShowGFXNotification()
        {
            DateTime date = DateTime.Today;
           
            try
            {
               
                // The exact format means a setting with separators or a different length fails to
                // parse and goes to the catch block.
                DateTime notificationDate = DateTime.ParseExact(GFXNotificationDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);

                // The parsed date is written to the trace log under a label that names another
                // method.
                LogHelper.LogHelperInstance.WriteTraceLog("GFXServices:GetProductXMLFromPath", notificationDate.ToShortDateString());
                if (date > notificationDate)
                {
                    return true;
                }
               
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("GFXServices:ShowGFXNotification", ex);
                return true;
            }
            List<Inline> lstNotification = new List<System.Windows.Documents.Inline>();
            Inline inlinDescription = new Run("Note to ProSystem fx Tax customers: ");
            inlinDescription.FontSize = 18;
            inlinDescription.Foreground = new SolidColorBrush(Color.FromRgb(Convert.ToByte("00", 16), Convert.ToByte("33", 16), Convert.ToByte("99", 16))); ;
            Inline inlineDesc2 = new Run(Environment.NewLine + Environment.NewLine+ "You will log in to Software Delivery Manager using the same User ID and password you have used in the past. Your credentials for Software Delivery Manager are maintained separately from your credentials for ProSystem fx Tax. Therefore, your User ID and password for Software Delivery Manager may or may not match your User ID and password for ProSystem fx Tax.");
            lstNotification.Add(inlinDescription);
            lstNotification.Add(inlineDesc2);
            PFXMessageBoxN.Show(lstNotification,
                                IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OKCancel, PFXMessageBoxImage.Information);

            return true;
        }
        #endregion
    }
    #endregion

    #region Entity

    /// <summary>
    /// The XML model of the access-rights document returned by the login. Authenticate reads user,
    /// applications, the application and function keys, and granted.
    /// </summary>
    public class accessFunctions
    {
        public user user { get; set; }
    }
    public class user
    {
        /// <summary>
        /// With XmlSerializer's defaults, this list maps to an applications element that contains
        /// application child elements.
        /// </summary>
        public List<application> applications { get; set; }
    }
    /// <summary>
    /// key and access are read from XML attributes, while name and the functions list are child
    /// elements.
    /// </summary>
    public class application
    {
        [System.Xml.Serialization.XmlAttributeAttribute]
        public string key { get; set; }
        [System.Xml.Serialization.XmlAttributeAttribute]
        public string access { get; set; }
        public string name { get; set; }
        public List<function> functions { get; set; }
    }
    /// <summary>
    /// key and noaccess are XML attributes, and name, inherited and granted are child elements.
    /// Authenticate checks granted against the string "1".
    /// </summary>
    public class function
    {
        [System.Xml.Serialization.XmlAttributeAttribute]
        public string key { get; set; }
        [System.Xml.Serialization.XmlAttributeAttribute]
        public string noaccess { get; set; }
        public string name { get; set; }
        public string inherited { get; set; }
        public string granted { get; set; }
    }
    #endregion
}
