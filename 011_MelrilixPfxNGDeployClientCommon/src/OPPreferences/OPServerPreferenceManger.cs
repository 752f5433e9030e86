using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;
using Melrilix.Pfx.NGDeploy.Shared.Helper;

namespace Melrilix.Pfx.NGDeploy.Client.Common
{
    /// <summary>
    /// Reads and saves the OP preferences in the machine's isolated storage of this assembly,
    /// which the client agent and the update service share.
    /// </summary>
    public static class OPServerPreferenceManger
    {
        public const string PreferencesFileName = "OPPreferencesData.xml";
        private static readonly object _lock = new object();

        /// <summary>
        /// The stored preferences, or null when none are saved or the file cannot be read.
        /// </summary>
        public static OPPreferencesData GetPreferencesData()
        {
            lock (_lock)
            {
                try
                {
                    using (IsolatedStorageFile isoStore = IsolatedStorageFile.GetMachineStoreForAssembly())
                    {
                        if (isoStore.GetFileNames(PreferencesFileName).Length == 0)
                        {
                            return null;
                        }
                        using (var reader = new StreamReader(new IsolatedStorageFileStream(PreferencesFileName, FileMode.Open, FileAccess.Read, isoStore)))
                        {
                            return (OPPreferencesData)new XmlSerializer(typeof(OPPreferencesData)).Deserialize(reader);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("OPServerPreferenceManger.GetPreferencesData", ex);
                    return null;
                }
            }
        }

        /// <summary>
        /// Replaces the stored preferences with the given ones.
        /// </summary>
        public static void SavePreferencesDataToLocal(OPPreferencesData preferencesData)
        {
            lock (_lock)
            {
                using (IsolatedStorageFile isoStore = IsolatedStorageFile.GetMachineStoreForAssembly())
                using (var writer = new StreamWriter(new IsolatedStorageFileStream(PreferencesFileName, FileMode.Create, FileAccess.Write, isoStore)))
                {
                    new XmlSerializer(typeof(OPPreferencesData)).Serialize(writer, preferencesData);
                }
            }
        }
    }
}
