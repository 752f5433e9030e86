/*
 * Holds the update and download settings for one installation and stores them as
 * UserPreferenceSettings.xml in the machine-scoped isolated store using XmlSerializer.
 * ReadPreferences loads through IsolatedStorageHelper. When that gives nothing, or an object with
 * no account number, it falls back to a scan of every UserPreferenceSettings.xml under the common
 * IsolatedStorage folder. An object found that way is written back through the helper. Several
 * static methods overwrite the static _userPreferences cache, so it holds whatever the last of
 * them produced. The class is itself the serialized type, so its public read-write properties
 * define the file format and the constructor supplies values for missing elements.
 */
using System;
using System.Configuration;
using System.Windows;
using System.IO;
using System.IO.IsolatedStorage;
using System.Security.Permissions;
using System.Threading;
using System.Xml.Serialization;
using Melrilix.Pfx.NGDeploy.Shared;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using System.IO.Compression;
using System.Collections.Generic;

namespace Melrilix.Pfx.NGDeploy.Client.Common
{
    public class PreferenceManager
    {
        #region Instance Fields

        //Logon Account Number
        private string _accountNumber;

        //User selected path to auto download the tax return
        private string _autoDownloadTaxPath;

        //Option to check update automatically
        private bool _autoCheckUpdate;

        //Update check schedule day
        private Weekdays _scheduleDay;

        //Update check schedule time
        private DateTime _scheduleTime;

        //Option to auto download and install
        private bool _autoInstall;

        //Option to display prompt before automatic updation
        private bool _notifyInstall;

        //Option to check update during application launch
        private bool _checkUpdateApplicationLaunch;

        //Option to display system tray icon
        private bool _displaySystemTrayIcon;

        //Option to Auto Download Tax
        private bool _autoDownloadTax;

        /// <summary>
        /// This field and the two below are set by the constructor to false, true and an empty
        /// list, so a new instance never starts with a null collection.
        /// </summary>
        private bool _promptBrowseWindowEveryTime;
        private bool _isDownloadPathConfigured;
        private List<UserList> _downloadPathCollection;

        private bool notifyTaxAutomaticdownload;

        //Customer Logon User Name
        private string _userName;

        //Customer Logon password
        private string _password;

        /// <summary>
        /// The constructor sets this to false, and GetDefault sets it to true for the download
        /// client.
        /// </summary>
        private bool _firstTimeDownload;
        private bool _installAllupdates;

        //
        //Prefered POD Name
        //
        private string podName = String.Empty;

        /// <summary>
        /// The field has no initializer; LoadOrCreateLock creates the object the first time it is
        /// asked for.
        /// </summary>
        private static object _loadOrCreateLock;
        private const string IUMANAGER_AUTO_UPDATE = "MelrilixPfxIUManagerAutoUpdate";

        /// <summary>
        /// This static cache is shared by every caller in the process. ReadPreferences,
        /// GetAccountNumber, SavePreferencesToIsolatedStorage and the recursive scan all replace
        /// it.
        /// </summary>
        private static PreferenceManager _userPreferences;//Represents the user specific settings of the IUManager

        public static bool isSaveDisable;

        #endregion

        #region Properties

        public string AccountNumber
        {
            get { return _accountNumber; }
            set { _accountNumber = value; }
        }

        public bool AutoCheckUpdate
        {
            get { return _autoCheckUpdate; }
            set { _autoCheckUpdate = value; }
        }

        public Weekdays ScheduleDay
        {
            get { return _scheduleDay; }
            set { _scheduleDay = value; }
        }

        /// <summary>
        /// The constructor sets this to 05:00 and GetDefault to 06:00. The value is stored in the
        /// XML as a full DateTime.
        /// </summary>
        public DateTime ScheduleTime
        {
            get { return _scheduleTime; }
            set { _scheduleTime = value; }
        }

        public bool AutoInstall
        {
            get { return _autoInstall; }
            set { _autoInstall = value; }
        }

        public bool NotifyInstall
        {
            get { return _notifyInstall; }
            set { _notifyInstall = value; }
        }

        public bool CheckUpdateApplicationLaunch
        {
            get { return _checkUpdateApplicationLaunch; }
            set { _checkUpdateApplicationLaunch = value; }
        }

        public bool DisplaySystemTrayIcon
        {
            get { return _displaySystemTrayIcon; }
            set { _displaySystemTrayIcon = value; }
        }

        /// <summary>
        /// The constructor defaults this to true, so a new object reports the download path as
        /// configured before any path is chosen.
        /// </summary>
        public bool IsDownloadPathConfigured
        {
            get { return _isDownloadPathConfigured; }
            set { _isDownloadPathConfigured = value; }
        }

        public bool PromptBrowseWindowEveryTime
        {
            get { return _promptBrowseWindowEveryTime; }
            set { _promptBrowseWindowEveryTime = value; }
        }

        public List<UserList> DownloadPathCollection
        {
            get { return _downloadPathCollection; }
            set { _downloadPathCollection = value; }
        }

        public bool FirstTimeDownload
        {
            get { return _firstTimeDownload; }
            set { _firstTimeDownload = value; }
        }

        public bool InstallAllUpdates
        {
            get { return _installAllupdates; }
            set { _installAllupdates = value; }
        }
        /// <summary>
        /// Option to auto download tax
        /// </summary>
        public bool AutoDownloadTax
        {
            get { return _autoDownloadTax; }
            set { _autoDownloadTax = value; }
        }

        /// <summary>
        /// Gets or sets the notify Tax automatic download.
        /// </summary>
        /// <value>The notify Tax automatic download.</value>
        public bool NotifyTaxAutomaticdownload
        {
            get { return notifyTaxAutomaticdownload; }
            set { notifyTaxAutomaticdownload = value; }
        }

        /// <summary>
        /// Auto Download Tax Path
        /// </summary>
        public string AutoDownloadTaxPath
        {
            get { return _autoDownloadTaxPath; }
            set { _autoDownloadTaxPath = value; }
        }

        /// <summary>
        /// Properties related to the default POD selection.
        /// </summary>
        public string PODName
        {
            get { return podName; }
            set { podName = value; }
        }

        /// <summary>
        /// These three auto-properties get their defaults in the constructor: None, true and an
        /// empty string.
        /// </summary>
        public AutoDeleteOptions AutoDeleteOption { get; set; }

        public bool AskMeOpenDownloads { get; set; }

        public string OpenStatus { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// XmlSerializer calls this parameterless constructor before filling properties from a
        /// file. Every value set here is therefore the default for any element missing from stored
        /// XML. GetDefault starts from these values and changes only some of them.
        /// </summary>
        public PreferenceManager()
        {
            // The schedule time defaults to 05:00.
            DateTime DateFixedTime = new DateTime(1900, 1, 1, 5, 0, 0);

            _autoCheckUpdate = true;
            _installAllupdates = true;
            _scheduleTime = DateFixedTime;
            _autoInstall = true;
            _notifyInstall = false;
            _checkUpdateApplicationLaunch = true;
            _displaySystemTrayIcon = false;

            _promptBrowseWindowEveryTime = false;
            _isDownloadPathConfigured = true;
            _firstTimeDownload = false;
            _downloadPathCollection = new List<UserList>();

            AskMeOpenDownloads = true;
            AutoDeleteOption = AutoDeleteOptions.None;
            OpenStatus = string.Empty;
        }
        #endregion


        /// <summary>
        /// This goes through ReadPreferences, so it can trigger the recursive scan and its rewrite.
        /// ReadPreferences falls back to a default object whose AccountNumber is null, so this
        /// method can return null despite the string.Empty starting value.
        /// </summary>
        public static string GetAccountNumber()
        {
            string accountnumber = string.Empty;
            _userPreferences = ReadPreferences();

            if (_userPreferences != null)
            {
                accountnumber = _userPreferences.AccountNumber;
            }

            return accountnumber;
        }
        /// <summary>
        /// Saves the preferences to IsolatedStorage.
        /// </summary>
        /// <param name="userPreferences">The user preferences.</param>
        /// <returns></returns>
        public static bool SavePreferencesToIsolatedStorage(PreferenceManager userPreferences)
        {
            // The result is false when IsolatedStorageHelper reports failure or when any exception
            // is caught. No exception escapes this method.
            bool bSaved = false;
            try
            {
                LogHelper.LogHelperInstance.WriteTraceLog("PreferenceManager.SavePreferencesToIsolatedStorage", "SavePreferences()");
                // The cache is replaced before the write is attempted, so it holds the new values
                // even when the write fails.
                _userPreferences = userPreferences;
                bSaved = IsolatedStorageHelper.WritePreferencesToIsolatedStorage(userPreferences);
            }
            catch (IOException)
            {
                // After an I/O error the thread waits 2.5 seconds and then logs. Nothing is
                // retried, so the wait only delays the false result.
                Thread.Sleep(2500);
                LogHelper.LogHelperInstance.WriteErrorLog("PreferenceManager-SavePreferencesToIsolatedStorage", "Failed to save preferences");
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("PreferenceManager-SavePreferencesToIsolatedStorage", ex.Message);
            }
            return bSaved;
        }



        /// <summary>
        /// Saves the preferences.
        /// </summary>
        /// <param name="userPreferences">The user preferences.</param>
        /// <returns></returns>
        public static bool SavePreferences(PreferenceManager userPreferences)
        {
            // Both fields are encrypted in place on the caller's object, so a second call on the
            // same instance encrypts values that are already encrypted.
            userPreferences._userName = Crypto.EncryptBase64String(userPreferences._userName);
            userPreferences._password = Crypto.EncryptBase64String(userPreferences._password);

            return SavePreferencesToIsolatedStorage(userPreferences);
        }

        /// <summary>
        /// Read the User preferences from IsolatedStorage.
        /// </summary>
        public static PreferenceManager ReadPreferences()
        {
            // The helper's read comes first. The recursive scan runs only when this gives null or
            // an object whose AccountNumber is null or empty.
            _userPreferences = IsolatedStorageHelper.ReadPreferencesFromIsolatedStorage();

            try
            {
                if (_userPreferences == null || string.IsNullOrEmpty(_userPreferences.AccountNumber))
                {
                    // The scan may replace _userPreferences with an object found on disk. It sets
                    // _userPreferences to null when no files are found or when the scan itself
                    // fails.
                    ReadPrefDataRecursivelyFromIsolatedStorage();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("Error in ReadPrefDataRecursivelyFromIsolatedStorage() in PreferenceManager.cs", ex);
            }

            // Null here means neither source produced data. Defaults are substituted so the caller
            // receives an object instead of null.
            if (_userPreferences == null)
            {
                _userPreferences = GetDefault();
            }

            return _userPreferences;
        }

        /// <summary>
        /// Gets the default.
        /// </summary>
        /// <returns></returns>
        static PreferenceManager GetDefault()
        {

            // This starts from the constructor defaults. Only when the IUInsatllType app setting
            // equals DLMDownLoadClient does it enable automatic tax download with notification,
            // mark the first download and set a download path. A missing IUInsatllType setting
            // makes ToString throw.
            PreferenceManager prefManager = new PreferenceManager();

            //Default Settings will be applied only for the DLM download client
            if (ConfigurationManager.AppSettings["IUInsatllType"].ToString() == "DLMDownLoadClient")
            {
                // The download client's schedule is 06:00, one hour later than the constructor's
                // 05:00.
                DateTime DateFixedTime = new DateTime(1900, 1, 1, 6, 0, 0);

                prefManager.AutoCheckUpdate = true;
                prefManager.AutoInstall = true;
                prefManager.AutoDownloadTax = true;
                prefManager.ScheduleTime = DateFixedTime;
                prefManager.FirstTimeDownload = true;
                prefManager.NotifyTaxAutomaticdownload = true;
                // SpecialFolder.Personal is the current user's Documents folder, so this default
                // path differs for each Windows user.
                string downloadPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ProSystemFxSoftware");
                prefManager.AutoDownloadTaxPath = downloadPath;

            }

            return prefManager;
        }

        /// <summary>
        /// Deserializes each UserPreferenceSettings.xml found under the common IsolatedStorage
        /// folder, then asks Utils.FileDeleteWithPrivilege to delete it, including files that fail
        /// to parse. An accepted object becomes _userPreferences and is written back. For example,
        /// with three files where only the first holds an account number, the first file's object
        /// is kept and all three are deleted. If files exist but none has an account number,
        /// _userPreferences keeps its previous value. Finding no files, or an outer failure, sets
        /// it to null.
        /// </summary>
        private static void ReadPrefDataRecursivelyFromIsolatedStorage()
        {
            try
            {
                // The search starts at the IsolatedStorage root under common application data, not
                // at this assembly's own store.
                List<string> serializedFiles = Utils.GetFilesRecursive
                    (Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\IsolatedStorage", "UserPreferenceSettings.xml", String.Empty);

                if (serializedFiles != null && serializedFiles.Count > 0)
                {
                    PreferenceManager userPreferences = null;

                    foreach (string file in serializedFiles)
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog("ReadPrefDataRecursivelyFromIsolatedStorage()",
                                                                  "Trying to load UserPreferenceSettings file from = " +
                                                                  file);
                        // Each file is read into its own object, so the result after the loop comes
                        // from the last file that held an account number; every file is still deleted.
                        PreferenceManager candidate = new PreferenceManager();
                        // Each file is read and deleted while holding the shared lock returned by
                        // LoadOrCreateLock.
                        lock (LoadOrCreateLock())
                        {

                            try
                            {
                                using (StreamReader reader = new StreamReader(file))
                                {

                                    XmlSerializer serializer = new XmlSerializer(typeof (PreferenceManager));

                                    // A malformed file throws here. The catch below logs it,
                                    // deletes it and moves on to the next file.
                                    candidate = (PreferenceManager) serializer.Deserialize(reader);
                                    if (candidate != null && !string.IsNullOrEmpty(candidate.AccountNumber))
                                    {
                                        userPreferences = candidate;
                                        LogHelper.LogHelperInstance.WriteTraceLog(
                                            "ReadPrefDataRecursivelyFromIsolatedStorage()",
                                            "Successfully loaded from " + file);
                                    }
                                    // A failed delete is only logged. It does not stop the scan or
                                    // discard an object already accepted from this file.
                                    try
                                    {
                                        // Only the bare file name is passed, with the folder name
                                        // IsolatedStorage, not the full path the search returned.
                                        Utils.FileDeleteWithPrivilege("IsolatedStorage", Path.GetFileName(file));
                                        LogHelper.LogHelperInstance.WriteTraceLog(
                                            "ReadPrefDataRecursivelyFromIsolatedStorage()",
                                            "Successfully deleted from " + file);
                                    }
                                    catch (Exception deleteEx)
                                    {
                                        LogHelper.LogHelperInstance.WriteErrorLog(
                                            "ReadPrefDataRecursivelyFromIsolatedStorage()",
                                            "UpdateWcfServiceClient.DeleteFileWithPrivilege() Error in deleting file from " +
                                            file + deleteEx.ToString());

                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                LogHelper.LogHelperInstance.WriteErrorLog("ReadPrefDataRecursivelyFromIsolatedStorage",
                                                                          "Error in Serializing Preferences from " + file +
                                                                          ". Details: " + ex.ToString() +
                                                                          ". --> continuing with the next...");
                                // This delete is not wrapped. If it throws, the exception leaves
                                // the loop and reaches the outer catch, which sets
                                // _userPreferences to null.
                                Utils.FileDeleteWithPrivilege("IsolatedStorage", Path.GetFileName(file));
                                continue;
                            }
                        }
                    }

                    if (userPreferences != null && !string.IsNullOrEmpty(userPreferences.AccountNumber))
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog("ReadPrefDataRecursivelyFromIsolatedStorage()",
                                                                  "Mapping the object before writing in Common IsolatedStorage");
                        _userPreferences = userPreferences;
                        // The found object is written through IsolatedStorageHelper, the same
                        // helper that ReadPreferences reads from first.
                        IsolatedStorageHelper.WritePreferencesToIsolatedStorage(userPreferences);
                        LogHelper.LogHelperInstance.WriteTraceLog("ReadPrefDataRecursivelyFromIsolatedStorage()",
                                                                  "Successfully written in IsolatedStorage");
                    }
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteTraceLog("ReadPrefDataRecursivelyFromIsolatedStorage()",
                                                              "No UserPreferenceSettings xml file found in IsolatedStorage");
                    // With no files found the cache is cleared, so ReadPreferences falls back to
                    // GetDefault.
                    _userPreferences = null;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog(
                    "Error in ReadPrefDataRecursivelyFromIsolatedStorage() in PreferenceManager.cs", ex);

                _userPreferences = null;
            }
        }

        /// <summary>
        /// Load or Create Preferences
        /// </summary>
        /// <returns></returns>
        public static PreferenceManager LoadOrCreatePreferences()
        {
            // Unlike ReadPreferences, this path reads the machine store directly instead of
            // through IsolatedStorageHelper, and it creates the file when it cannot read one.
            return LoadOrCreatePreferencesInIsolatedStorage();
        }

        /// <summary>
        /// Returns the preferences stored in UserPreferenceSettings.xml, or writes a fresh default
        /// object there and returns that default instance when none can be read. The recursive
        /// read below only updates the cache and does not change the returned object.
        /// </summary>
        private static PreferenceManager LoadOrCreatePreferencesInIsolatedStorage()
        {

            // This is the machine-scoped store for this assembly, so the file is shared by every
            // user of the computer.
            IsolatedStorageFile machineStore = IsolatedStorageFile.GetMachineStoreForAssembly();

            // Null covers both a missing file and one that fails to deserialize. In either case
            // the file is overwritten below with constructor defaults.
            PreferenceManager userPreferences = ReadPreferencesFromMachineStore(machineStore);
            if (userPreferences != null)
            {
                machineStore.Close();
            }
            else
            {
                // FileMode.Create truncates any existing file, including one that could not be
                // read.
                IsolatedStorageFileStream stream =
                    new IsolatedStorageFileStream("UserPreferenceSettings.xml", FileMode.Create,
                                                  FileAccess.Write, machineStore);

                // Only the constructor defaults are written here, not the client-specific values
                // that GetDefault applies.
                userPreferences = new PreferenceManager();
                using (StreamWriter writer = new StreamWriter(stream))
                {

                    XmlSerializer serializer = new XmlSerializer(typeof(PreferenceManager));
                    serializer.Serialize(writer, userPreferences);
                    writer.Close();
                    machineStore.Dispose();
                    machineStore.Close();

                }
            }

            // True when the returned object has no account number.
            if (userPreferences == null || String.IsNullOrEmpty(userPreferences.AccountNumber))
            {
                // The scan runs every time a new file has just been created, because a freshly
                // constructed object has no account number.
                ReadPrefDataRecursivelyFromIsolatedStorage();
            }

            return userPreferences;
        }

        /// <summary>
        /// Reads the stored preferences from the given machine store, or null when absent or unreadable.
        /// </summary>
        private static PreferenceManager ReadPreferencesFromMachineStore(IsolatedStorageFile machineStore)
        {
            try
            {
                // This is an exact-name lookup; an empty result means the file has never been
                // created in this store.
                if (machineStore.GetFileNames("UserPreferenceSettings.xml").Length == 0)
                {
                    return null;
                }
                using (IsolatedStorageFileStream readStream = new IsolatedStorageFileStream("UserPreferenceSettings.xml", FileMode.Open, FileAccess.Read, machineStore))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(PreferenceManager));
                    return (PreferenceManager)serializer.Deserialize(readStream);
                }
            }
            catch (Exception ex)
            {
                // A read failure is written to the audit log with only its message and turned into
                // a null result.
                LogHelper.LogHelperInstance.WriteAuditLog("Preferences", ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Read and deserialize the preferences from the given XML file path
        /// </summary>
        /// <param name="qualifiedFilePath"></param>
        private static PreferenceManager ReadPreferencesFromXML(string qualifiedFilePath)
        {
            #region XMLBasedSaving

            try
            {

                // The file at the given path is opened with FileShare.ReadWrite, so a concurrent
                // writer does not block the read. Any failure is logged and yields null.
                using (FileStream fileStream = new FileStream(qualifiedFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {

                    XmlSerializer serializer = new XmlSerializer(typeof(PreferenceManager));
                    return (PreferenceManager)serializer.Deserialize(fileStream);
                }
            }
            catch (Exception ex)
            {

                LogHelper.LogHelperInstance.WriteAuditLog("Preferences", ex.Message);
            }

            #endregion

            return null;
        }

        /// <summary>
        /// Gets the process lock for create and load the settings/or from/too isolated storage
        /// </summary>
        /// <returns></returns>
        static object LoadOrCreateLock()
        {
            // The object is created on first use, and later calls return the stored instance.
            if (_loadOrCreateLock == null)
            {
                _loadOrCreateLock = new object();
            }
            return _loadOrCreateLock;
        }

        /// <summary>
        /// Serialize and save the specified preferences to the given XML file path
        /// </summary>
        /// <param name="pref">The pref.</param>
        /// <param name="qualifiedFilePath">The qualified file path.</param>
        private static void WritePreferencesToXML(PreferenceManager pref, string qualifiedFilePath)
        {
            #region XMLBasedSaving
            // An existing file is deleted first, so the new XML never carries leftover bytes from
            // a longer earlier file.
            FileInfo info = new FileInfo(qualifiedFilePath);
            if (info.Exists)
            {
                info.Delete();
            }

            using (StreamWriter writer = new StreamWriter(qualifiedFilePath))
            {

                XmlSerializer serializer = new XmlSerializer(typeof(PreferenceManager));
                serializer.Serialize(writer, pref);

            }
            #endregion
        }
    }



}
