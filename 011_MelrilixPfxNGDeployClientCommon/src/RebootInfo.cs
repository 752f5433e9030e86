/*
 * Stores one reboot-prompt flag as XML in the machine-scoped isolated storage of the calling
 * assembly, so the setting survives process restarts. The two static methods are the only way in
 * and out, and both take the same lock. A read before any write returns null, and each write
 * replaces the whole stored record.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;

namespace Melrilix.Pfx.NGDeploy.Client.Common
{

    /// <summary>
    /// Class to maintain information about reboot/restart.
    /// </summary>
    public class RebootInfo
    {
        /// <summary>
        /// Reboot info file lock
        /// </summary>
        static object _loadOrCreateLock;

        /// <summary>
        /// Reboot info file lock.
        /// </summary>
        /// <returns>Lock instance</returns>
        static Object LoadOrCreateLock()
        {
            // The lock object is created on first use and then shared by the read and write
            // methods, so a read cannot see a file that is half written within this process.
            return _loadOrCreateLock ?? (_loadOrCreateLock = new object());
        }

        /// <summary>
        /// The isolated file location.
        /// </summary>
        private const string REBOOTINFO_FILENAME = "rebootinfo.xml";

        /// <summary>
        /// This is the only state that is persisted, because XmlSerializer writes public read/write
        /// properties and PromptReboot is the only one.
        /// </summary>
        private bool _promptReboot;

        public bool PromptReboot
        {
            get { return _promptReboot; }
            set { _promptReboot = value; }
        }

        /// <summary>
        /// Read the reboot information from the file
        /// </summary>
        /// <returns> The reboot info from the isolated storage</returns>
        public static RebootInfo ReadRebootInfoFromIsolatedStorage()
        {
            lock (LoadOrCreateLock())
            {
                IsolatedStorageFile isolatedStorage;
                isolatedStorage = IsolatedStorageFile.GetMachineStoreForAssembly();
                // The file name is used as the search pattern here, so zero matches means nothing
                // was ever written and the caller gets null rather than a default object.
                if (isolatedStorage.GetFileNames(REBOOTINFO_FILENAME).Length == 0)
                {
                    return null;
                }

                using (
                    var isolatedStorageFile = new IsolatedStorageFileStream(REBOOTINFO_FILENAME, FileMode.Open, isolatedStorage))
                {
                    using (var reader = new StreamReader(isolatedStorageFile))
                    {
                        var xmlSerializer = new XmlSerializer(typeof(RebootInfo));
                        // Deserializing builds a new instance through the implicit parameterless
                        // constructor and restores PromptReboot from the file.
                        return (RebootInfo)xmlSerializer.Deserialize(reader);
                    }
                }
            }
        }

        /// <summary>
        /// Write the reboot information to the file
        /// </summary>
        public static void WriteRebootInfoToIsolatedStorage(RebootInfo rebootInfo)
        {
            lock (LoadOrCreateLock())
            {
                IsolatedStorageFile isolatedStorage;
                isolatedStorage = IsolatedStorageFile.GetMachineStoreForAssembly();

                // FileMode.Create truncates an existing file, so the stored flag is replaced
                // instead of appended to.
                using (var isolatedStorageFile = new IsolatedStorageFileStream(REBOOTINFO_FILENAME, FileMode.Create,
                                                                               FileAccess.Write, isolatedStorage))
                {
                    using (var writer = new StreamWriter(isolatedStorageFile))
                    {
                        var xmlSerializer = new XmlSerializer(typeof(RebootInfo));
                        xmlSerializer.Serialize(writer, rebootInfo);
                    }
                }
                isolatedStorage.Dispose();
                isolatedStorage.Close();
            }
        }
    }
}
