/*
 * Chooses where each product's download goes, prepares that folder, starts the download and can
 * later remove the downloaded files. GetNextQueuedItem takes the next queued entry from
 * InstallData. OpenBrowseFolder, or OpenServerBrowseFolder with the server-side preference store,
 * decides the folder from one of these: the automatic-download setting, a "SilentDownLoadPath"
 * application property, the saved path for the current user, or a folder picker. The chosen path
 * goes into the product's FolderPath, and an existing folder there is emptied. PerformDownload
 * then passes the product to the core singleton and marks the download as in progress, and
 * DeleteDownloadData removes the product's files afterwards. SystemTrayHelper's DownloadMode
 * switches every method between silent console behaviour and dialogs, and
 * _supressmultidownloadoverwrite carries one overwrite answer across products.
 */
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NGDeploy.Shared.HotfixInterface;
using MELRILIX.CommonUIFramework.Controls;
using Infrastructure.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Forms;
using System.Linq;
using System.ServiceModel;
using Infrastructure.Constants.Enum;
using System.Windows.Controls;
using Application = System.Windows.Application;


namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    public partial class InstallProductService : IInstallProductService
    {
        /// <summary>
        /// Scans InstallData in list order and returns the first entry whose DownloadOrder equals
        /// sequenceNo and whose status is still Queued. It returns null when InstallData is null or
        /// empty, or when nothing matches. Example: for entries (order 2, Completed) and (order 2,
        /// Queued), a call with 2 returns the second entry. A call with 3 returns null.
        /// </summary>
        private SystemProductInfo GetNextQueuedItem(int sequenceNo)
        {
            if (InstallData != null)
            {
                for (int i = 0; i < InstallData.Count; i++)
                {
                    if (InstallData[i].DownloadOrder == sequenceNo)
                    {
                        // The status is kept as a string, so it is compared with the enum's name
                        // by case-sensitive string equality. A status stored in different casing
                        // never counts as queued.
                        if (InstallData[i].DownloadStatus ==
                        DownloadStatus.Queued.ToString())
                        {
                            return InstallData[i];
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Expects FolderPath in the form root\ShortName\Version, which is how the browse methods
        /// build it. Removes only the version folder when other folders sit next to it, and
        /// otherwise removes the whole ShortName folder. Every exception is logged and swallowed,
        /// so the caller never sees a failed delete.
        /// </summary>
        public void DeleteDownloadData(SystemProductInfo systeminfo)
        {
            try
            {
                if (!string.IsNullOrEmpty(systeminfo.FolderPath))
                {
                    // to retrieve the folder of fileasset path which need to be deleted
                    var actualFolderPath = systeminfo.FolderPath;
                    // Cuts FolderPath back to its parent. Example: "D:\Dl\Tax\2023" gives
                    // "D:\Dl\Tax". A path with no backslash makes LastIndexOf return -1, so Remove
                    // throws and the catch below logs it.
                    var indexPath = systeminfo.FolderPath.LastIndexOf("\\");
                    actualFolderPath = actualFolderPath.Remove(indexPath);
                    DirectoryInfo info = new DirectoryInfo(actualFolderPath);
                    if (info.Exists)
                    {
                        // The subfolder count is taken before the pause, so folders created or
                        // removed during the sleep do not change which branch runs.
                        var downloadedDirectories = info.GetDirectories();
                        System.Threading.Thread.Sleep(500);
                        // More than one subfolder means other versions share the ShortName folder
                        // (for example 2022 and 2023), so only this version's folder is deleted.
                        // With zero or one subfolder the whole ShortName folder goes, together
                        // with any files directly inside it.
                        if (downloadedDirectories.Length > 1)
                        {
                            if (Directory.Exists(systeminfo.FolderPath))
                            {
                                Directory.Delete(systeminfo.FolderPath, true);
                            }
                        }
                        else
                        {
                            if (Directory.Exists(actualFolderPath))
                            {
                                Directory.Delete(actualFolderPath, true);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("DeleteDownloadData : Unable to delete the" + systeminfo.Title, ex);
            }
        }

        /// <summary>
        /// Fills productinfo.FolderPath with root\ShortName\Version and returns the preferences it
        /// used. Null is returned when the user cancels the picker, when DirectoryCanCreate rejects
        /// the chosen path, or when the user declines to overwrite. Null is also returned on the
        /// silent path with no preferences, even though FolderPath has been set there.
        /// </summary>
        private PreferenceManager OpenBrowseFolder(SystemProductInfo productinfo)
        {
            // Preferences are read again on every call and replace the shared _preferences field,
            // so changes saved by an earlier call are picked up.
            _preferences = PreferenceManager.ReadPreferences();
            // Shortcut for the DLM client in auto-update mode. The path is built from
            // AutoDownloadTaxPath, and nothing is created, cleared or asked before returning.
            if (_preferences != null && _IUClientType == DownloadIUClientType.DLMDownLoadClient.ToString() && SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode)
            {
                productinfo.FolderPath = Path.Combine(
                             Path.Combine(_preferences.AutoDownloadTaxPath, productinfo.ShortName), productinfo.ProductVersion.ToString());
                LogHelper.LogHelperInstance.WriteTraceLog("InstallProductService -Open Browse -Folder path ", productinfo.FolderPath);
                return _preferences;
            }



            // The default root sits under the user's Documents folder. The EnglishUS culture takes
            // precedence; otherwise the client type chooses the folder name, with a generic name
            // for any other client.
            string strUserPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string strFolderPath = string.Empty;
            if (IULocalizationService.CultureName == IUCultureName.EnglishUS)
                strFolderPath = Path.Combine(strUserPath, "MELRILIX Accountants Suite - Downloads");
            else if (_IUClientType == DownloadIUClientType.OpClient.ToString())
            { strFolderPath = Path.Combine(strUserPath, "ProSystem fx Suite - Downloads"); }//US-Defect 1573591	For OPClient
            else if (_IUClientType == DownloadIUClientType.SAASClient.ToString())
            { strFolderPath = Path.Combine(strUserPath, "MELRILIX Synelio - Downloads"); }
            else
                strFolderPath = Path.Combine(strUserPath, "ProSystemFxSoftware");


            // Missing preferences are allowed only in silent DownloadMode, where they are audited
            // and handled further down. Otherwise a localized ApplicationException stops the
            // download.
            if (_preferences == null && SystemTrayHelper.SystemTrayHelperInstance.DownloadMode)
            {
                LogHelper.LogHelperInstance.WriteAuditLog("DownloadMode", "No preferences data found.");
            }
            else if (_preferences == null)
                throw new ApplicationException(localizationService.GetString("PFXIUM_PreferencesNull"));


            if (_preferences != null)
            {
                // The picker branch runs when the user asked to be prompted every time, or when no
                // download has happened yet. Otherwise the saved per-user path is used without
                // asking.
                if (_preferences.PromptBrowseWindowEveryTime || _preferences.FirstTimeDownload)
                {
                    LogHelper.LogHelperInstance.WriteServerTraceLog("InstallProductService -Open Browse", " prompt/frist time");
                    FolderBrowserDialog browseFolder = new FolderBrowserDialog();
                    browseFolder.RootFolder = Environment.SpecialFolder.Desktop;

                    // The default root is created first so it exists when it is offered as the
                    // dialog's starting selection.
                    if (!Directory.Exists(strFolderPath))
                    {
                        Directory.CreateDirectory(strFolderPath);
                    }

                    if (_preferences.DownloadPathCollection.Count != 0)
                    {
                        // Matches the logon name exactly, and Where never returns null, so the
                        // loop runs over zero or more saved paths. With several matches the last
                        // one wins. An empty saved path falls back to the default root, and with
                        // no match SelectedPath stays unset.
                        var filteredDownloadPath = _preferences.DownloadPathCollection.Where(userPath => userPath.LogonUser == Environment.UserName).Select(userPath => userPath.DownloadPath);
                        if (filteredDownloadPath != null)
                        {
                            foreach (string downloadPath in filteredDownloadPath)
                            {
                                if (!string.IsNullOrEmpty(downloadPath.ToString()))
                                {
                                    browseFolder.SelectedPath = downloadPath.ToString();
                                }
                                else
                                {
                                    browseFolder.SelectedPath = strFolderPath;
                                }
                            }

                        }
                    }
                    else
                    {
                        browseFolder.SelectedPath = strFolderPath;
                    }

                    // This is silent download mode. The dialog is never shown and is disposed
                    // right away. The root comes from the SilentDownLoadPath application property
                    // when set, otherwise from the saved per-user path for non-DLM clients, else
                    // it stays as the default root.
                    if (SystemTrayHelper.SystemTrayHelperInstance.DownloadMode)
                    {
                        browseFolder.Dispose();
                        if (SystemTrayHelper.SystemTrayHelperInstance.DownloadMode && Application.Current.Properties.Contains("SilentDownLoadPath") && Application.Current.Properties["SilentDownLoadPath"] != null && !string.IsNullOrWhiteSpace(Application.Current.Properties["SilentDownLoadPath"].ToString()))
                        {
                            strFolderPath = Application.Current.Properties["SilentDownLoadPath"].ToString();
                        }
                        else if (_IUClientType != DownloadIUClientType.DLMDownLoadClient.ToString())
                        {
                            // Takes the first entry whose LogonUser contains the current user
                            // name, so a longer stored name that contains it also matches. If
                            // nothing matches, strFolderPath keeps the default root.
                            foreach (UserList list in _preferences.DownloadPathCollection)
                            {
                                if (list.LogonUser.Contains(Environment.UserName))
                                {
                                    strFolderPath = list.DownloadPath;
                                    break;
                                }
                            }
                        }
                        // Example: root "D:\Dl", ShortName "Tax", version 2023 gives
                        // "D:\Dl\Tax\2023".
                        productinfo.FolderPath = Path.Combine(
                               Path.Combine(strFolderPath, productinfo.ShortName), productinfo.ProductVersion.ToString());

                        if (Directory.Exists(productinfo.FolderPath) && _IUClientType != DownloadIUClientType.DLMDownLoadClient.ToString())//Do not delete folders if it is DLMDownLoadClient
                        {
                            Directory.Delete(productinfo.FolderPath, true);
                            Directory.CreateDirectory(productinfo.FolderPath);
                        }
                    }
                    else
                    {
                        browseFolder.Description = localizationService.GetString("PFXIUM_SharedFolderDownloadDesc");
                        // Interactive case. Anything other than OK in the picker leaves
                        // _preferences null, and that null is returned.
                        if (browseFolder.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            if (DirectoryCanCreate(browseFolder.SelectedPath))
                            {
                                // Updates the current user's saved entry in place when one exists,
                                // using the same Contains match as the silent path. Otherwise a
                                // new entry is appended.
                                UserList list = new UserList();
                                list.LogonUser = System.Environment.UserName;
                                list.DownloadPath = browseFolder.SelectedPath;
                                bool isMatch = false;
                                foreach (UserList userList in _preferences.DownloadPathCollection)
                                {
                                    if (userList.LogonUser.Contains(list.LogonUser))
                                    {
                                        userList.DownloadPath = browseFolder.SelectedPath;
                                        isMatch = true;
                                        break;
                                    }
                                }
                                if (!isMatch)
                                {
                                    _preferences.DownloadPathCollection.Add(list);
                                }
                                // Clearing FirstTimeDownload means later calls skip the picker
                                // unless PromptBrowseWindowEveryTime is set.
                                _preferences.IsDownloadPathConfigured = true;
                                _preferences.FirstTimeDownload = false;
                                // For the DLM client the picked folder also becomes the
                                // automatic-download root that the shortcut at the top uses.
                                if (_IUClientType == DownloadIUClientType.DLMDownLoadClient.ToString())
                                {
                                    _preferences.AutoDownloadTaxPath = browseFolder.SelectedPath;
                                }
                                // Preferences are saved before the version folder is checked. A
                                // later "No" to overwriting still keeps the newly chosen folder in
                                // the saved settings.
                                PreferenceManager.SavePreferences(_preferences);
                                var destinationPath = Path.Combine(Path.Combine(browseFolder.SelectedPath.ToString(), productinfo.ShortName), productinfo.ProductVersion.ToString());
                                if (!Directory.Exists(destinationPath))
                                {
                                    Directory.CreateDirectory(destinationPath);
                                }
                                else
                                {
                                    // Only the first existing folder in a run asks for
                                    // confirmation. After a "Yes" from a non-DLM client, the flag
                                    // is set, and later products have their folders wiped and
                                    // recreated without asking. For the DLM client, "Yes" leaves
                                    // the existing contents and the flag untouched.
                                    if (!_supressmultidownloadoverwrite)
                                    {
                                        if (PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_OverwritePayload"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.YesNo, PFXMessageBoxImage.Warning).resultType == PFXMessageBoxResult.No)
                                        {
                                            // Declining to overwrite cancels this product: null is
                                            // returned and FolderPath is not changed.
                                            _preferences = null;
                                            return _preferences;
                                        }
                                        else if (_IUClientType != DownloadIUClientType.DLMDownLoadClient.ToString())
                                        { //US-Defect 1573591	For OPClient
                                            _supressmultidownloadoverwrite = true;
                                            Directory.Delete(destinationPath, true);
                                            Directory.CreateDirectory(destinationPath);
                                        }
                                    }
                                    else if (_IUClientType != DownloadIUClientType.DLMDownLoadClient.ToString())
                                    { //US-Defect 1573591	For OPClient
                                        _supressmultidownloadoverwrite = true;
                                        Directory.Delete(destinationPath, true);
                                        Directory.CreateDirectory(destinationPath);
                                    }
                                }
                                productinfo.FolderPath = destinationPath;
                            }
                            else
                            {
                                _preferences = null;
                            }
                        }
                        else
                        {
                            _preferences = null;
                        }
                    }
                }
                else
                {
                    // No prompt here: the silent path property wins in DownloadMode, then the
                    // first saved entry whose LogonUser contains the user name. With neither, the
                    // default root is kept.
                    if (SystemTrayHelper.SystemTrayHelperInstance.DownloadMode && Application.Current.Properties.Contains("SilentDownLoadPath") && Application.Current.Properties["SilentDownLoadPath"] != null && !string.IsNullOrWhiteSpace(Application.Current.Properties["SilentDownLoadPath"].ToString()))
                    {
                        strFolderPath = Application.Current.Properties["SilentDownLoadPath"].ToString();
                    }
                    else
                    {
                        foreach (UserList list in _preferences.DownloadPathCollection)
                        {
                            if (list.LogonUser.Contains(Environment.UserName))
                            {
                                strFolderPath = list.DownloadPath;
                                break;
                            }
                        }
                    }
                    productinfo.FolderPath = Path.Combine(
                           Path.Combine(strFolderPath, productinfo.ShortName), productinfo.ProductVersion.ToString());
                    LogHelper.LogHelperInstance.WriteTraceLog("InstallProductService -Open Browse -Folder path ", productinfo.FolderPath);
                    // The interactive run finds an existing version folder. Without the suppress
                    // flag set, the user is asked only when IsProductDownloaded reports the
                    // product. Otherwise the answer counts as Yes.
                    if (Directory.Exists(productinfo.FolderPath) && !SystemTrayHelper.SystemTrayHelperInstance.DownloadMode)
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog("InstallProductService -Open Browse -Folder path ", productinfo.FolderPath + " exits and Download mode is set to false");
                        if (!_supressmultidownloadoverwrite)
                        {
                            LogHelper.LogHelperInstance.WriteTraceLog("InstallProductService -Open Browse -Folder path ", productinfo.FolderPath + " exits and Download mode is set to false -_supressmultidownloadoverwrite");
                            PFXMessageBoxResult confirmationResult = PFXMessageBoxResult.Yes;
                            if (IsProductDownloaded(productinfo, _IUClientType))
                            {
                                confirmationResult = PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_OverwritePayload"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.YesNo, PFXMessageBoxImage.Warning).resultType;
                            }
                            if (confirmationResult != PFXMessageBoxResult.Yes)
                            {
                                _preferences = null;
                                return _preferences;
                            }
                            else
                            {
                                // A confirmed overwrite empties the folder and sets the suppress
                                // flag for non-DLM clients only. The DLM client downloads into the
                                // existing contents.
                                if (_IUClientType != DownloadIUClientType.DLMDownLoadClient.ToString())
                                { //US-Defect 1573591	For OPClient
                                    _supressmultidownloadoverwrite = true;
                                    Directory.Delete(productinfo.FolderPath, true);
                                    Directory.CreateDirectory(productinfo.FolderPath);
                                }
                            }
                        }
                        else if (_IUClientType != DownloadIUClientType.DLMDownLoadClient.ToString())
                        { //US-Defect 1573591	For OPClient
                            LogHelper.LogHelperInstance.WriteServerTraceLog("InstallProductService -Open Browse -Folder path ", productinfo.FolderPath + " exits and Download mode is set to false -_supressmultidownloadoverwrite set to true");
                            _supressmultidownloadoverwrite = true;
                            Directory.Delete(productinfo.FolderPath, true);
                            Directory.CreateDirectory(productinfo.FolderPath);
                        }
                    }
                    else if (Directory.Exists(productinfo.FolderPath) && SystemTrayHelper.SystemTrayHelperInstance.DownloadMode)
                    {
                        Directory.Delete(productinfo.FolderPath, true);
                        Directory.CreateDirectory(productinfo.FolderPath);
                    }
                }
            }
            else if (_preferences == null && SystemTrayHelper.SystemTrayHelperInstance.DownloadMode)
            {
                if (SystemTrayHelper.SystemTrayHelperInstance.DownloadMode && Application.Current.Properties.Contains("SilentDownLoadPath") && Application.Current.Properties["SilentDownLoadPath"] != null && !string.IsNullOrWhiteSpace(Application.Current.Properties["SilentDownLoadPath"].ToString()))
                {
                    strFolderPath = Application.Current.Properties["SilentDownLoadPath"].ToString();
                }
                else if (string.IsNullOrEmpty(strFolderPath))
                {
                    if (IULocalizationService.CultureName == IUCultureName.EnglishUS)
                        strFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "MELRILIX Accountants Suite - Downloads");
                    else
                        strFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ProSystem fx Suite - Downloads");
                }

                productinfo.FolderPath = Path.Combine(
                     Path.Combine(strFolderPath, productinfo.ShortName), productinfo.ProductVersion.ToString());

                if (Directory.Exists(productinfo.FolderPath))
                {
                    Directory.Delete(productinfo.FolderPath, true);
                    Directory.CreateDirectory(productinfo.FolderPath);
                }

            }

            // A non-null result means FolderPath is set and the folder is ready.
            return _preferences;

        }

        /// <summary>
        /// Decides whether to ask before overwriting an existing folder. productType is parsed as
        /// IUProductInstallType, and a string that does not parse returns true, so the prompt is
        /// shown. DLM, OP and SAAS always return true. Client returns true only when the
        /// past-download list holds an entry with the same ProductToken and Installed status. Any
        /// other parsed value returns false.
        /// </summary>
        private bool IsProductDownloaded(SystemProductInfo product, string productType)
        {
            bool isDownloaded = false;
            IUProductInstallType iUProductInstallType = IUProductInstallType.Client;

            // return if no download needs to be checked
            if (!Enum.TryParse(productType, out iUProductInstallType))
            {
                isDownloaded = true;
                return isDownloaded;
            }

            switch (iUProductInstallType)
            {
                case IUProductInstallType.DLMClient:
                case IUProductInstallType.OPClient:
                case IUProductInstallType.SAASClient:
                    isDownloaded = true; break;

                case IUProductInstallType.Client:

                    // For Client, only an entry that reached Installed counts. A token that was
                    // downloaded but never installed gives false, and the folder is then
                    // overwritten without a prompt.
                    DownloadDetailList downloadList = _viewPastDownloadService.GetPastDownloadList(iUProductInstallType);
                    if (downloadList != null &&
                        downloadList.PastDownloadList.FirstOrDefault(x => x.ProductToken == product.ProductToken && x.DownloadStatus == DownloadStatus.Installed) != null)
                    {
                        isDownloaded = true;
                    }

                    break;
            }

            return isDownloaded;
        }

        /// <summary>
        /// Server-side variant of OpenBrowseFolder, using OPPreferencesData from
        /// OPServerPreferenceManger. It differs in four ways. The picker also appears when no path
        /// is configured. A null DownloadPathCollection is handled when the dialog is preset.
        /// Interactive overwrites are always confirmed, with no suppress flag and no
        /// IsProductDownloaded check. Existing folders are wiped for every client type. Null is
        /// returned on cancel or when overwriting is declined.
        /// </summary>
        private OPPreferencesData OpenServerBrowseFolder(SystemProductInfo productinfo)
        {
            string strUserPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string strFolderPath = string.Empty;
            // Only the culture chooses between the two default root names here; the client type
            // plays no part.
            if (IULocalizationService.CultureName == IUCultureName.EnglishUS)
                strFolderPath = Path.Combine(strUserPath, "MELRILIX Accountants Suite - Downloads");
            else
                strFolderPath = Path.Combine(strUserPath, "ProSystem fx Suite - Downloads");
            OPPreferencesData opDLClientPreferences = OPServerPreferenceManger.GetPreferencesData();



            // Missing preferences are allowed only in silent mode, where a console note is
            // written. An interactive run throws a localized ApplicationException.
            if (opDLClientPreferences == null && SystemTrayHelper.SystemTrayHelperInstance.DownloadMode)
            {
                Console.WriteLine("No preferences data found.");
            }
            else if (opDLClientPreferences == null)
                throw new ApplicationException(localizationService.GetString("PFXIUM_PreferencesNull"));


            if (opDLClientPreferences != null)
            {
                // Unlike OpenBrowseFolder, an unconfigured download path also forces the picker.
                if (opDLClientPreferences.PromptBrowseWindowEveryTime || !opDLClientPreferences.IsDownloadPathConfigured || opDLClientPreferences.FirstTimeDownload)
                {
                    FolderBrowserDialog browseFolder = new FolderBrowserDialog();
                    browseFolder.RootFolder = Environment.SpecialFolder.Desktop;

                    if (!Directory.Exists(strFolderPath))
                    {
                        Directory.CreateDirectory(strFolderPath);
                    }
                    if (opDLClientPreferences.DownloadPathCollection != null)
                    {
                        if (opDLClientPreferences.DownloadPathCollection.Count != 0)
                        {
                            // Exact logon-name match, and the last match wins. An empty saved path
                            // selects the default root.
                            var filteredDownloadPath = opDLClientPreferences.DownloadPathCollection.Where(userPath => userPath.LogonUser == Environment.UserName).Select(userPath => userPath.DownloadPath);
                            if (filteredDownloadPath != null)
                            {
                                foreach (string downloadPath in filteredDownloadPath)
                                {
                                    if (!string.IsNullOrEmpty(downloadPath.ToString()))
                                    {
                                        browseFolder.SelectedPath = downloadPath.ToString();
                                    }
                                    else
                                    {
                                        browseFolder.SelectedPath = strFolderPath;
                                    }
                                }

                            }
                        }
                        else
                        {
                            browseFolder.SelectedPath = strFolderPath;
                        }
                    }
                    else
                    {
                        browseFolder.SelectedPath = strFolderPath;
                    }
                    if (!SystemTrayHelper.SystemTrayHelperInstance.DownloadMode)
                    {
                        browseFolder.Description = localizationService.GetString("PFXIUM_SharedFolderDownloadDesc");
                        // Cancelling the picker sets the result to null, and FolderPath is left
                        // unchanged.
                        if (browseFolder.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            UserList list = new UserList();
                            list.LogonUser = System.Environment.UserName;
                            list.DownloadPath = browseFolder.SelectedPath;
                            bool isMatch = false;
                            // The user's saved entry is updated in place, or a new entry is added.
                            // The preferences are then written locally before the destination
                            // folder is touched.
                            foreach (UserList userList in opDLClientPreferences.DownloadPathCollection)
                            {
                                if (userList.LogonUser.Contains(list.LogonUser))
                                {
                                    userList.DownloadPath = browseFolder.SelectedPath;
                                    isMatch = true;
                                    break;
                                }
                            }
                            if (!isMatch)
                            {
                                opDLClientPreferences.DownloadPathCollection.Add(list);
                            }
                            opDLClientPreferences.IsDownloadPathConfigured = true;
                            opDLClientPreferences.FirstTimeDownload = false;
                            OPServerPreferenceManger.SavePreferencesDataToLocal(opDLClientPreferences);
                            var destinationPath = Path.Combine(Path.Combine(browseFolder.SelectedPath.ToString(), productinfo.ShortName), productinfo.ProductVersion.ToString());
                            if (!Directory.Exists(destinationPath))
                            {
                                Directory.CreateDirectory(destinationPath);
                            }
                            else
                            {
                                // Every existing version folder is confirmed individually. "No"
                                // returns null; "Yes" empties the folder.
                                if (PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_OverwritePayload"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.YesNo, PFXMessageBoxImage.Warning).resultType == PFXMessageBoxResult.No)
                                {
                                    opDLClientPreferences = null;
                                    return opDLClientPreferences;
                                }
                                Directory.Delete(destinationPath, true);
                                Directory.CreateDirectory(destinationPath);
                            }
                            productinfo.FolderPath = destinationPath;
                        }
                        else
                        {
                            opDLClientPreferences = null;
                        }
                    }
                    else 
                    {
                        browseFolder.Dispose();
                        // Silent mode: the silent path property is used, otherwise the first saved
                        // entry containing the user name, otherwise the default root. An existing
                        // version folder is wiped for every client type.
                        if (SystemTrayHelper.SystemTrayHelperInstance.DownloadMode && Application.Current.Properties.Contains("SilentDownLoadPath") && Application.Current.Properties["SilentDownLoadPath"] != null && !string.IsNullOrWhiteSpace(Application.Current.Properties["SilentDownLoadPath"].ToString()))
                        {
                            strFolderPath = Application.Current.Properties["SilentDownLoadPath"].ToString();
                        }
                        else
                        {
                            foreach (UserList list in opDLClientPreferences.DownloadPathCollection)
                            {
                                if (list.LogonUser.Contains(Environment.UserName))
                                {
                                    strFolderPath = list.DownloadPath;
                                    break;
                                }
                            }
                        }
                        productinfo.FolderPath = Path.Combine(
                               Path.Combine(strFolderPath, productinfo.ShortName), productinfo.ProductVersion.ToString());

                        if (Directory.Exists(productinfo.FolderPath))
                        {
                            Directory.Delete(productinfo.FolderPath, true);
                            Directory.CreateDirectory(productinfo.FolderPath);
                        }
                    }
                }
                else
                {
                    // Prompting is not required: the folder comes from the silent path or the
                    // saved per-user entry, otherwise the default root, and is then made ready.
                    if (SystemTrayHelper.SystemTrayHelperInstance.DownloadMode && Application.Current.Properties.Contains("SilentDownLoadPath") && Application.Current.Properties["SilentDownLoadPath"] != null && !string.IsNullOrWhiteSpace(Application.Current.Properties["SilentDownLoadPath"].ToString()))
                    {
                        strFolderPath = Application.Current.Properties["SilentDownLoadPath"].ToString();
                    }
                    else
                    {
                        foreach (UserList list in opDLClientPreferences.DownloadPathCollection)
                        {
                            if (list.LogonUser.Contains(Environment.UserName))
                            {
                                strFolderPath = list.DownloadPath;
                                break;
                            }
                        }
                    }
                    productinfo.FolderPath = Path.Combine(
                           Path.Combine(strFolderPath, productinfo.ShortName), productinfo.ProductVersion.ToString());
                    // Interactive run with an existing folder: always ask. "No" returns null
                    // before anything is deleted.
                    if (Directory.Exists(productinfo.FolderPath) && !SystemTrayHelper.SystemTrayHelperInstance.DownloadMode)
                    {
                            if (PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_OverwritePayload"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.YesNo, PFXMessageBoxImage.Warning).resultType == PFXMessageBoxResult.No)
                            {
                                opDLClientPreferences = null;
                                return opDLClientPreferences;
                            }
                            Directory.Delete(productinfo.FolderPath, true);
                            Directory.CreateDirectory(productinfo.FolderPath);
                    }
                    else if (Directory.Exists(productinfo.FolderPath) && SystemTrayHelper.SystemTrayHelperInstance.DownloadMode)
                    {
                        Directory.Delete(productinfo.FolderPath, true);
                        Directory.CreateDirectory(productinfo.FolderPath);
                    }
                }
            }
            else if (opDLClientPreferences == null && SystemTrayHelper.SystemTrayHelperInstance.DownloadMode)
            {
                if (SystemTrayHelper.SystemTrayHelperInstance.DownloadMode && Application.Current.Properties.Contains("SilentDownLoadPath") && Application.Current.Properties["SilentDownLoadPath"] != null && !string.IsNullOrWhiteSpace(Application.Current.Properties["SilentDownLoadPath"].ToString()))
                {
                    strFolderPath = Application.Current.Properties["SilentDownLoadPath"].ToString();
                }
                else
                    if (IULocalizationService.CultureName == IUCultureName.EnglishUS)
                        strFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "MELRILIX Accountants Suite - Downloads");
                    else
                        strFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ProSystem fx Suite - Downloads");
                productinfo.FolderPath = Path.Combine(
                     Path.Combine(strFolderPath, productinfo.ShortName), productinfo.ProductVersion.ToString());

                if (Directory.Exists(productinfo.FolderPath))
                {
                    Directory.Delete(productinfo.FolderPath, true);
                    Directory.CreateDirectory(productinfo.FolderPath);
                }

            }

            return opDLClientPreferences;

        }

        /// <summary>
        /// Starts the download of an already prepared product. The timer is started first, then the
        /// core singleton is called. DownloadFolderPath, IsInProgress and _statusUpdated are set
        /// only when that call returns without throwing. Errors are logged. In silent mode they go
        /// to the console, and timeouts, the two listed communication codes and unexpected
        /// exceptions are rethrown. In interactive mode they produce a dialog or are swallowed.
        /// </summary>
        private void PerformDownload(SystemProductInfo productInfo)
        {
            try
            {
                if (SystemTrayHelper.SystemTrayHelperInstance.DownloadMode)
                {
                    Console.WriteLine("Downloading " + productInfo.Title + ". Please wait...");
                }
                
                if (_timer != null)
                {
                    _timer.Start();
                }

                CoreLocalSingleton.Instance.OperatorDownloadProduct(productInfo);

                // The browse methods wrote the folder into productInfo.FolderPath, and it is
                // copied here for the progress tracking that follows.
                DownloadFolderPath = productInfo.FolderPath;
                
                // Resetting _statusUpdated along with IsInProgress marks a new download whose
                // status has not yet been reported.
                IsInProgress = true;
                _statusUpdated = false;
            }
            catch (EndpointNotFoundException endPointNotFoundException)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("InstallProductService.PerformDownload.EndpointNotFoundException", endPointNotFoundException);
                if (SystemTrayHelper.SystemTrayHelperInstance.DownloadMode)
                {
                    Console.WriteLine("EndpointNotFoundException occured during download. " + endPointNotFoundException.Message);
                }
                else if (!IsErrorDisplayed)
                {
                    ShowErrorMessage();
                }
            }

            catch (CommunicationException communicationException)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("InstallProductService.PerformDownload.CommunicationException", communicationException);
                //Error occurs when Service is shutdown during Download.
                if (communicationException.Message.Equals("PFXLIC18504", StringComparison.OrdinalIgnoreCase) ||
                    communicationException.Message.Equals("PFXNGD10001", StringComparison.OrdinalIgnoreCase))
                {
                    if (SystemTrayHelper.SystemTrayHelperInstance.DownloadMode)
                    {
                        throw new CommunicationException("Unexpected communication error occured. " + communicationException.Message);
                    }
                    else
                    {
                        PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_UnexpectedCommunicationError") + "\r\n" + localizationService.GetString("PFXIUM_Details") + communicationException.Message, IUManagerFields.IUM_ApplicationTitle);
                    }
                }
                else
                {
                    if (SystemTrayHelper.SystemTrayHelperInstance.DownloadMode)
                    {
                        Console.WriteLine("CommunicationException occured during download. " + communicationException.Message);
                    }
                    else if (!IsErrorDisplayed)
                    {
                        ShowErrorMessage();
                    }
                }
            }

            catch (TimeoutException timeoutException)
            {
                // Silent mode writes to the console and then throws a new TimeoutException
                // carrying the message. Interactive mode shows the shared error dialog at most
                // once.
                LogHelper.LogHelperInstance.WriteErrorLog("InstallProductService.PerformDownload.TimeoutException", timeoutException);
                if (SystemTrayHelper.SystemTrayHelperInstance.DownloadMode)
                {
                    Console.WriteLine("TimeoutException occured during download. " + timeoutException.Message);
                    throw new TimeoutException("Unexpected communication error occured. " + timeoutException.Message);
                }
                else if (!IsErrorDisplayed)
                {
                    ShowErrorMessage();
                }
            }

            catch (Exception exception)
            {
                // Any other failure is rethrown unchanged, with `throw;` keeping the stack, only
                // in silent mode. Interactive mode just logs it and shows no dialog.
                LogHelper.LogHelperInstance.WriteErrorLog("InstallProductService.PerformDownload", exception);

                if (SystemTrayHelper.SystemTrayHelperInstance.DownloadMode)
                {
                    Console.WriteLine("Exception occured during download. " + exception.Message);
                    throw;
                }
            }
        }

    }
}
