/*
 * Builds maps from source path to destination path for backing up and restoring user files around
 * an upgrade; the maps are returned, and no file is copied here. A singleton loads the list of
 * files from an embedded XML resource into a static cache. `GetBackUpFilesList` must run before
 * `CopyFile`, which reads that cache. The operation "BackUP" maps original locations to a backup
 * folder under common application data, and any other operation value reverses the direction.
 * `SecurityBackup` does the same for a single Security folder. Errors are logged, and the
 * dictionary built so far is returned.
 */
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Melrilix.Pfx.NGDeploy.Client.Common
{
    /// <summary>
    /// BackupFile
    /// </summary>
    [Serializable]
    public class BackupFile
    {
        /// <summary>
        /// FileName
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// VariableKey
        /// </summary>
        public string VariableKey { get; set; }
    }

    /// <summary>
    /// BackupFileList
    /// </summary>
    [Serializable]
    public class BackupFileList
    {
        /// <summary>
        /// BackupFileInfoList
        /// </summary>
        public List<BackupFile> BackupFileInfoList { get; set; }
    }

    /// <summary>
    /// The single instance is created by the static field initializer; the getter builds a new one
    /// only if that field is null.
    /// </summary>
    public class UpgradeBackupManager
    {
        /// <summary>
        /// _upgradeBackupManager
        /// </summary>
        private static UpgradeBackupManager _upgradeBackupManager = new UpgradeBackupManager();

        /// <summary>
        /// UpgradeBackupManagerInstance
        /// </summary>
        public static UpgradeBackupManager UpgradeBackupManagerInstance
        {
            get
            {
                if (_upgradeBackupManager == null)
                {
                    _upgradeBackupManager = new UpgradeBackupManager();
                }

                return _upgradeBackupManager;
            }
        }

        /// <summary>
        /// Private constructor
        /// </summary>
        private UpgradeBackupManager()
        {
        }


        /// <summary>
        /// _backupFileList
        /// </summary>
        private static BackupFileList _backupFileList = null;

        /// <summary>
        /// Gets the backup file list
        /// </summary>
        /// <returns></returns>
        public BackupFileList GetBackUpFilesList()
        {
            // The list is cached after the first successful load. A failed load leaves it null, so
            // the next call tries again.
            if (_backupFileList == null)
            {
                XmlSerializer xmlSCommon = new XmlSerializer(typeof(BackupFileList));
                try
                {
                    var resourceName = "Melrilix.Pfx.NGDeploy.Client.Common.BackupFiles.xml";
                    using (var resourceStream = typeof(UpgradeBackupManager).Assembly.GetManifestResourceStream(resourceName))
                    {
                        _backupFileList = (BackupFileList)xmlSCommon.Deserialize(resourceStream);
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and swallowed, and the caller receives null.
                    LogHelper.LogHelperInstance.WriteErrorLog("UpgradeBackupManager.GetBackUpFilesList() - Error:", ex);
                }
            }
            return _backupFileList;           
        }

        /// <summary>
        /// These folders are resolved once, at type initialization, from the current user's
        /// profile. `TempBackUpPath` sits in machine-wide common application data.
        /// </summary>
        private static string UserAppData = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"ELDETEC\MELRILIX Synelio\Document");
        private static string UserSecurityAppData = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"ELDETEC\ProSystem Fx");
        private static string TempBackUpPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"IUBACKUP");

        /// <summary>
        /// CopyFile
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="installLocation"></param>
        /// <returns></returns>
        public Dictionary<string, string> CopyFile(string operation, string installLocation)
        {
            Dictionary<string, string> fileList;

            fileList = new Dictionary<string, string>();
            try
            {
                // If `GetBackUpFilesList` has not loaded the list, this throws
                // `NullReferenceException`. The catch below turns that into an empty result.
                foreach (BackupFile file in _backupFileList.BackupFileInfoList)
                {
                    string sourceFilepath;
                    // Only the exact, case-sensitive key "UserAppData" selects the per-user
                    // folder. Every other key resolves against `installLocation`.
                    if (file.VariableKey == "UserAppData")
                    {                        
                        sourceFilepath = System.IO.Path.Combine(UserAppData, file.FileName);
                    }
                    else
                    {
                        sourceFilepath = System.IO.Path.Combine(installLocation, file.FileName);
                    }

                    // The backup keeps the same relative name. For example, FileName "Cfg\a.xml"
                    // maps to "<TempBackUpPath>\Cfg\a.xml".
                    string destinationpath = System.IO.Path.Combine(TempBackUpPath, file.FileName);
                    // The comparison is case-sensitive, so "Backup" or any other value is treated
                    // as a restore.
                    if(operation == "BackUP")
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog("UpgradeBackupManager.CopyFile() - BackUP - sourceFilepath file name:", sourceFilepath);

                        if (File.Exists(sourceFilepath))
                        {
                            LogHelper.LogHelperInstance.WriteTraceLog("UpgradeBackupManager.CopyFile() - BackUP - sourceFilepath file name exits:", sourceFilepath);
                            LogHelper.LogHelperInstance.WriteTraceLog("UpgradeBackupManager.CopyFile() - BackUP - destinationpath file name exits:", destinationpath);
                            // The key is the original file. `Dictionary.Add` throws on a duplicate
                            // key, and that stops the loop with only the entries added so far.
                            fileList.Add(sourceFilepath, destinationpath);
                        }                        
                    }
                    else
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog("UpgradeBackupManager.CopyFile() - Restore - file name:", file.FileName);
                        if (File.Exists(destinationpath))
                        {
                            // On restore the key is the backup copy and the value is the original
                            // location. Only files that were actually backed up are included.
                            fileList.Add(destinationpath, sourceFilepath);
                        }
                    }                   
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, not the stack trace.
                LogHelper.LogHelperInstance.WriteErrorLog("UpgradeBackupManager-CopyFile", ex.Message);
            }
            return fileList;
        }

        public Dictionary<string, string> SecurityBackup(string operation)
        {
            Dictionary<string, string> fileList;
            fileList = new Dictionary<string, string>();
            try
            {
                string sourceFilepath;
                string destinationpath;

                // The same case-sensitive "BackUP" test as in `CopyFile` picks the direction.
                // Every other value restores from the backup folder.
                if (operation == "BackUP")
                {
                    sourceFilepath = System.IO.Path.Combine(UserSecurityAppData, "Security");
                    destinationpath = System.IO.Path.Combine(TempBackUpPath, "Security");
                }
                else
                {
                    sourceFilepath = System.IO.Path.Combine(TempBackUpPath, "Security");
                    destinationpath = System.IO.Path.Combine(UserSecurityAppData, "Security");
                }
                                
                // The result holds at most one entry, and none when the source folder does not
                // exist.
                if (Directory.Exists(sourceFilepath))
                {
                    
                    fileList.Add(sourceFilepath, destinationpath);
                }
                    
            }
            catch(Exception ex)
            {
                // A failure is logged, and the result is whatever was added before it, which here
                // means an empty dictionary.
                LogHelper.LogHelperInstance.WriteErrorLog("UpgradeBackupManager-SecurityBackup", ex.Message);
            }
            return fileList;
        }
    }
}
