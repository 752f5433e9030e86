/*
 * Saves an object derived from DirectoryServiceHelper to a binary file that is specific to the
 * machine, user and application, and reads it back. It also tracks a sync id so that cached data
 * is cleared when that id changes. The static constructor runs once for each closed generic type
 * and reads configuration in a fixed order: the enabled flag, then the interval, then Init builds
 * the file path from GetCaheKey and GetStoragePath. Save and Load both use that path.
 * CacheManagement fetches a fresh sync id at most once per interval and calls a clear callback
 * when the id differs from the stored one.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;

namespace MELRILIX.Synelio.AccountRouting.DirectoryServiceClient
{
    /// <summary>
    /// Holds a value together with the local time it was last assigned.
    /// </summary>
    [Serializable]
    class CachedData<T>
    {
        internal const int RefreshIntervalInSeconds = 604800;

        public CachedData(T cachedValue)
        {
            CachedValue = cachedValue;
        }

        private T _cachedValue;
        public T CachedValue
        {
            get { return _cachedValue;}
            // Assigning through this setter, including from the constructor, stamps RefreshTime
            // with the current local time.
            set
            {
                this._cachedValue = value;
                RefreshTime = DateTime.Now;
            }
        }

        public DateTime RefreshTime { get; private set; }

        public bool IsInfoExpired
        {
            get
            {
                return false;
            }
        }
    }


    /// <summary>
    /// Static members are separate for each T, so each helper type has its own key, path and
    /// settings.
    /// </summary>
    public class CacheLoadManager<T> where T : DirectoryServiceHelper
    {

        //Time interval at which the cached data is saved to the disk
        const int TIMER_INTERVAL_SECONDS_DEFAULT = 600;
        /// <summary>
        /// Configured intervals above this, at or below zero, or unparsable fall back to
        /// TIMER_INTERVAL_SECONDS_DEFAULT.
        /// </summary>
        const int TIMER_INTERVAL_SECONDS_MAX_LIMIT = 6000;

        const string DirSvcCLIENT_PERSIST_INTERVAL_KEY = @"DirectoryServiceClient_DataPersistence_IntervalSeconds";

        const string DirSvcCLIENT_PERSIST_ENABLED_KEY = @"DirectoryServiceClient_DataPersistence_Enabled";

        const string DirSvcCLIENT_PERSIST_DIR_PATH_KEY = @"DirectoryServiceClient_DataPersistence_DirPath";

        internal const string DirSvcCLIENT_PERSIST_DIR_NAME_WK = @"ELDETEC";

        internal const string DirSvcCLIENT_PERSIST_DIR_NAME = @"DirSvcClientPersist";

        const string FILE_EXTENSION = "Dat";



        static string _cacheStorageKey = string.Empty;

        static string _cacheStoragePath = string.Empty;

        private class ErrorCodes
        {
            public static string FILE_SAVE_ERROR = @"Error in saving file. Error : {0} ";

            public static string FILE_OPEN_ERROR = @"Error in opening cache file. Error : {0} ";

            public static string CONFIG_DIR_ERROR = @"Error in configured path to persist. Error : {0} ";
        }

        #region constructor

        /// <summary>
        /// If any step throws, the rest is skipped and only logged. For example, a bad enabled
        /// value leaves IsPersistEnabled false, and Init never runs, so the file path stays empty.
        /// </summary>
        static CacheLoadManager()
        {
            try
            {
                IsPersistEnabled = GetIsPersistEnabled();
                PersistInternval = GetPersistInterval();
                Init();
            }
            catch (System.Exception e)
            {
                DirectoryServiceClient.Helper.WriteLog(e.Message);
            }
        }

        public CacheLoadManager()
        {
        }

        #endregion

        #region properties

        public static bool IsPersistEnabled { get; set; }

        public static int PersistInternval { get; set; }

        public static string PersistFilePath { get; set; }

        #endregion

        #region internal methods

        /// <summary>
        /// Must run after the settings are read. It fills both the private path used by Save and
        /// Load and the public PersistFilePath.
        /// </summary>
        private static void Init()
        {
            _cacheStorageKey = GetCaheKey();
            string cacheFileName = Path.ChangeExtension(_cacheStorageKey, FILE_EXTENSION);
            _cacheStoragePath = Path.Combine(GetStoragePath(), cacheFileName);
            PersistFilePath = _cacheStoragePath;
        }

        internal static string GetCaheKey()
        {
            Process yourProcess = Process.GetCurrentProcess();
            // A null or empty name falls back to the AppDomain friendly name.
            string appName = DirectoryServiceClient.Helper.GetAppPoolOrDomainName(yourProcess.Id, yourProcess.ProcessName, false);
            if (String.IsNullOrEmpty(appName))
            {
                appName = AppDomain.CurrentDomain.FriendlyName;
            }
            // Padding is stripped from the Base64 text. For example, 10 input bytes encode to 16
            // characters ending in "==", which become 14.
            return Convert.ToBase64String(Encoding.ASCII.GetBytes(
                string.Format("{0}{1}{2}", System.Environment.MachineName, System.Environment.UserName, appName))).Replace("=", string.Empty);
        }

        #region --------Cache Storage----------

        /// <summary>
        /// Uses the configured directory if one is set and can be created, otherwise
        /// CommonApplicationData. Both get ELDETEC and DirSvcClientPersist appended as subfolders.
        /// </summary>
        internal static string GetStoragePath()
        {
            string basepath = string.Empty;
            bool configException = false;
            basepath = DirectoryServiceClient.Helper.GetConfigValue(DirSvcCLIENT_PERSIST_DIR_PATH_KEY);
            if (string.IsNullOrEmpty(basepath))
            {
                configException = true;
            }
            else
            {
                // Any exception from building the DirectoryInfo or creating the folders sends
                // control to the CommonApplicationData fallback.
                try
                {
                    DirectoryInfo dirDrv = new DirectoryInfo(basepath);
                    basepath = CreateDirectory(basepath);
                }
                catch (Exception)
                {
                    configException = true;
                }
            }

            if (configException)
            {
                // The fallback is not wrapped in a try, so a failure here reaches the static
                // constructor's catch.
                basepath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                basepath = CreateDirectory(basepath);
            }

            return basepath;
        }

        private static string CreateDirectory(string basepath)
        {
            // Example: "D:\Data" becomes "D:\Data\ELDETEC\DirSvcClientPersist".
            // Directory.CreateDirectory also creates any missing intermediate folders.
            basepath = Path.Combine(basepath, DirSvcCLIENT_PERSIST_DIR_NAME_WK, DirSvcCLIENT_PERSIST_DIR_NAME);

            if (!Directory.Exists(basepath))
            {
                Directory.CreateDirectory(basepath);
            }
            return basepath;
        }
        #endregion


        #endregion

        #region external methods
        /// <summary>
        /// The lock belongs to each instance, so it only serializes Save and Load calls made on the
        /// same CacheLoadManager object.
        /// </summary>
        object lockObject = new object();

        /// <summary>
        /// A null argument is ignored. FileMode.Create overwrites any existing file, and
        /// FileShare.None blocks other opens while writing. Errors are logged, not thrown.
        /// </summary>
        public void Save(T t)
        {
            try
            {
                if (null != t)
                {
                    lock (lockObject)
                    {
                        using (FileStream fs = new FileStream(_cacheStoragePath, FileMode.Create, FileAccess.Write, FileShare.None))
                        {
                            BinaryFormatter formatter = new BinaryFormatter();
                            formatter.Serialize(fs, t);
                            fs.Close();

                            DirectoryServiceClient.Helper.WriteLog("Writing content to " + _cacheStoragePath + " is successful");
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                DirectoryServiceClient.Helper.WriteLog("Error in writing content to " + _cacheStoragePath + ".  " + ex.Message);
            }
        }

        /// <summary>
        /// Returns default(T) if the file is missing, is not owned by the current user, or fails to
        /// open or deserialize.
        /// </summary>
        public T Load()
        {
            T t = default(T);
            try
            {
                if (File.Exists(_cacheStoragePath))
                {
                    lock (lockObject)
                    {
                        DirectoryServiceClient.Helper.WriteLog("---------------------------------------------------------------");
                        DirectoryServiceClient.Helper.WriteLog("Trying to read existing DirSvc data file from " + _cacheStoragePath);
                        using (FileStream fs = File.Open(_cacheStoragePath, FileMode.Open))
                        {
                            // Ownership is checked before anything is deserialized from the
                            // stream.
                            if (!IsOwnedByCurrentUser(fs))
                            {
                                DirectoryServiceClient.Helper.WriteLog("Cache data file is not owned by the current user. " + _cacheStoragePath);
                                // Returning here still disposes the stream and releases the lock.
                                return t;
                            }
                            BinaryFormatter bf = new BinaryFormatter();
                            // If the stored object is of another type, the cast throws. The catch
                            // below logs it and default(T) is returned.
                            t = (T)bf.Deserialize(fs);
                            fs.Close();
                            DirectoryServiceClient.Helper.WriteLog("Reading content from file " + _cacheStoragePath + " is successful.");
                        }
                    }
                }
                else
                {
                    DirectoryServiceClient.Helper.WriteLog("Cache data file not found. " + _cacheStoragePath);
                }
            }
            catch (Exception ex)
            {
                DirectoryServiceClient.Helper.WriteLog("Error in reading file. " + _cacheStoragePath + ".  " + ex.Message);
            }
            return t;
        }

        /// <summary>
        /// On Windows, passes when the file owner SID equals the current user's SID or the token's
        /// default owner SID. A missing owner fails the check.
        /// </summary>
        private static bool IsOwnedByCurrentUser(FileStream fs)
        {
            // File owners are Windows security ids; elsewhere (Mono on Unix) there are none to compare.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                return true;
            }
            SecurityIdentifier owner = fs.GetAccessControl().GetOwner(typeof(SecurityIdentifier)) as SecurityIdentifier;
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
            {
                return owner != null && (owner.Equals(identity.User) || owner.Equals(identity.Owner));
            }
        }

        /// <summary>
        /// Examples: "300" gives 300, while "0", "7000", "abc" or a missing value give 600.
        /// Accepted values run from 1 to 6000.
        /// </summary>
        private static int GetPersistInterval()
        {
            int returnInterval = int.MinValue;

            string intervalValue = DirectoryServiceClient.Helper.GetConfigValue(DirSvcCLIENT_PERSIST_INTERVAL_KEY);

            if (!int.TryParse(intervalValue, out returnInterval)
                || returnInterval <= 0 || returnInterval > TIMER_INTERVAL_SECONDS_MAX_LIMIT)
            {
                returnInterval = TIMER_INTERVAL_SECONDS_DEFAULT;
            }

            return returnInterval;
        }

        /// <summary>
        /// A missing or empty value enables persistence. "true" or "false" parse in any letter
        /// case, and any other text throws a FormatException to the static constructor.
        /// </summary>
        private static bool GetIsPersistEnabled()
        {
            bool isEnabled = false;
            string strIsEnabled = DirectoryServiceClient.Helper.GetConfigValue(DirSvcCLIENT_PERSIST_ENABLED_KEY);

            try
            {
                if (string.IsNullOrEmpty(strIsEnabled))
                {
                    isEnabled = true;
                }
                else
                {
                    isEnabled = bool.Parse(strIsEnabled);
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return isEnabled;
        }
        #endregion
    }

    /// <summary>
    /// Tracks the current and previous sync id and decides when the caller's cached data must be
    /// cleared.
    /// </summary>
    [Serializable]
    public class CacheManagement
    {
        //Default SyncId refresh interval in seconds
        private const int SyncIdIntervalInSeconds_Default = 3600;
        private const int SyncIdIntervalInSeconds_Min = 60;
        private const int SyncIdIntervalInSeconds_Max = 14400;

        /// <summary>
        /// Starts at DateTime.MinValue, so the first check always finds the interval elapsed.
        /// </summary>
        private DateTime _refreshTime;
        private static readonly object SYNC_OBJ = new object();

        private string _syncId;
        internal string SyncId
        {
            get { return _syncId; }
            // Each assignment moves the old id into PreviousSyncId and restarts the interval.
            private set
            {
                PreviousSyncId = _syncId;
                _syncId = value;
                _refreshTime = DateTime.Now;
            }
        }

        internal string PreviousSyncId { get; private set; }

        /// <summary>
        /// Shared by all instances. Values outside 60 to 14400 reset it to 3600; for example, 30
        /// gives 3600 and 7200 stays 7200.
        /// </summary>
        public static int SyncIdIntervalInSeconds
        {
            get { return _syncIdIntervalInSeconds; }
            set
            {
                if (value < SyncIdIntervalInSeconds_Min || value > SyncIdIntervalInSeconds_Max)
                {
                    _syncIdIntervalInSeconds = SyncIdIntervalInSeconds_Default;
                }
                else
                {
                    _syncIdIntervalInSeconds = value;
                }
            }
        }

        private static int _syncIdIntervalInSeconds = SyncIdIntervalInSeconds_Default;

        public CacheManagement()
        {
            _syncId = string.Empty;
        }

        /// <summary>
        /// Returns true only when the interval has elapsed, the handler's id differs (ignoring
        /// case) from the stored one, and the clear callback has run. The stored id starts empty,
        /// so the first non-empty id fetched counts as a change.
        /// </summary>
        public bool CheckForSyncIdUpdateAndClearCachedDataIfNeeded(Func<RequestOptions, string> getSyncIdHandler, Action clearCacheHandler, RequestOptions optionsOverride = null)
        {
            if (getSyncIdHandler == null)
            {
                throw new ArgumentNullException("getSyncIdHandler is null");
            }
            if (clearCacheHandler == null)
            {
                throw new ArgumentNullException("clearCacheHandler is null");
            }

            // Prevent multiple simultaneous thread access to this region
            lock (SYNC_OBJ)
            {
                // The lock is static while _refreshTime belongs to each instance, so checks on
                // different instances wait for each other but keep separate timers.
                if (DateTime.Now > _refreshTime.AddSeconds(SyncIdIntervalInSeconds))
                {
                    var syncIdValueToTest = getSyncIdHandler(optionsOverride);
                    if (String.Compare(syncIdValueToTest, SyncId, StringComparison.CurrentCultureIgnoreCase) == 0)
                    {
                        // An unchanged id restarts the interval, so the next fetch waits a full
                        // period.
                        _refreshTime = DateTime.Now;
                        return false;
                    }

                    // The new id is stored and the timer restarted before the callback runs. If
                    // the callback throws, the new id is still kept.
                    SyncId = syncIdValueToTest;
                    clearCacheHandler();
                    return true;
                }
            }

            return false;
        }
    }
}
