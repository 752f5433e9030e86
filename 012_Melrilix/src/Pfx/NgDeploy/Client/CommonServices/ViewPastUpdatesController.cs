using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Common.ClientService;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    /// <summary>One applied update batch in the past-updates history: when, started by whom, and what.</summary>
    public class PastUpdateEntry
    {
        public DateTime Date { get; set; }

        public string Source { get; set; }

        public ProductUpdateOperationBatchInfo BatchInfo { get; set; }
    }

    /// <summary>
    /// Keeps the history of applied update batches for the past-updates view: one XML file per install
    /// type in the machine's isolated storage, each write adding the batch at the end.
    /// </summary>
    public static class ViewPastUpdatesController
    {
        private static readonly object LockObj = new object();
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(List<PastUpdateEntry>));

        public static string GetUpdateStatusFileName(IUProductInstallType installType)
        {
            return installType + "_UpdateStatus.xml";
        }

        public static List<PastUpdateEntry> ReadUpdateStatusFile(IUProductInstallType installType)
        {
            lock (LockObj)
            {
                using (IsolatedStorageFile store = IsolatedStorageFile.GetMachineStoreForAssembly())
                {
                    return Read(store, GetUpdateStatusFileName(installType));
                }
            }
        }

        /// <summary>Adds the batch, with the time and its source ("User" or "AutoUpdate"), to the history. A null batch writes nothing.</summary>
        public static void WriteIntoUpdateStatusFile(ProductUpdateOperationBatchInfo batchInfo, string source, IUProductInstallType installType)
        {
            if (batchInfo == null)
            {
                return;
            }

            lock (LockObj)
            {
                using (IsolatedStorageFile store = IsolatedStorageFile.GetMachineStoreForAssembly())
                {
                    string fileName = GetUpdateStatusFileName(installType);
                    List<PastUpdateEntry> entries = Read(store, fileName);
                    entries.Add(new PastUpdateEntry { Date = DateTime.Now, Source = source, BatchInfo = batchInfo });
                    using (var stream = new IsolatedStorageFileStream(fileName, FileMode.Create, FileAccess.Write, store))
                    {
                        Serializer.Serialize(stream, entries);
                    }
                }
            }
        }

        private static List<PastUpdateEntry> Read(IsolatedStorageFile store, string fileName)
        {
            if (!store.FileExists(fileName))
            {
                return new List<PastUpdateEntry>();
            }

            using (var stream = new IsolatedStorageFileStream(fileName, FileMode.Open, FileAccess.Read, store))
            {
                return (List<PastUpdateEntry>)Serializer.Deserialize(stream);
            }
        }
    }
}
