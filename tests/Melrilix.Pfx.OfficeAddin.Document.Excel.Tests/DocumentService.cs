// The Document service on 127.0.0.1 (endpoint "DocumentServiceEndpoint" in App.config): it knows the signed-in
// user and records the check-in and cancel check-out calls the modules make when a workbook closes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using MELRILIX.Pfx.Document.Services.AdminService;
using MELRILIX.Pfx.Document.Services.FileService;

namespace Melrilix.Pfx.OfficeAddin.Document.Excel.Tests
{
    /// <summary>
    /// One instance serves every request, and Multiple concurrency lets calls overlap, so Record
    /// adds to Calls under a lock.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public sealed class DocumentService : IDocumentService, IDisposable
    {
        /// <summary>
        /// Opened in the constructor and closed by Dispose, so creating the object starts the
        /// service.
        /// </summary>
        readonly ServiceHost host;
        /// <summary>
        /// Each entry reads "call userId fileGuids", e.g. "CheckIn 42 guidA,guidB".
        /// </summary>
        public readonly List<string> Calls = new List<string>();

        // Mono looks the client's contract up by the endpoint's name for it in the loaded assemblies, and stops at the WPF ones.
        static DocumentService() { Melrilix.Pfx.NgDeploy.Client.CommonServices.Tests.MonoWcfContracts.Register(typeof(IContractName)); }

        /// <summary>
        /// A contract with no operations whose configuration name equals the client's
        /// IDocumentService. The static constructor registers it.
        /// </summary>
        [ServiceContract(ConfigurationName = "MELRILIX.Pfx.Document.Services.FileService.IDocumentService")]
        interface IContractName { }

        /// <summary>
        /// Hosting this object itself requires the single-instance behaviour on the class.
        /// </summary>
        public DocumentService()
        {
            host = new ServiceHost(this);
            host.AddServiceEndpoint(typeof(IDocumentService), new BasicHttpBinding(), "http://127.0.0.1:48612/document");
            host.Open();
        }

        /// <summary>The calls recorded once <paramref name="count"/> have come (the modules make them on pool threads).</summary>
        public string[] WaitFor(int count)
        {
            // Polls every 100 ms for at most 100 rounds, about 10 seconds. It then returns
            // whatever has arrived, even if that is fewer than count.
            for (int i = 0; i < 100 && Calls.Count < count; i++) Thread.Sleep(100);
            lock (Calls) return Calls.ToArray();
        }

        /// <summary>
        /// Records the user id taken from the state and the file Guids joined by commas, in
        /// metadata order.
        /// </summary>
        void Record(string call, StateInfo state) { lock (Calls) Calls.Add(call + " " + state.CurrentUser.UserIntID + " " + string.Join(",", state.MetadataList.Select(m => m.FileGuid))); }

        /// <summary>
        /// A fixed signed-in user, id 42.
        /// </summary>
        public User GetUser() { return new User { UserIntID = 42, UserName = "user", AccountNumber = "42" }; }
        /// <summary>
        /// Only these three operations are recorded. CheckInFiles reports success whatever its
        /// flags.
        /// </summary>
        public bool CheckInFiles(StateInfo stateInfo, string comment, long userIntID, bool keepCheckedOut, bool deleteLocal) { Record("CheckIn", stateInfo); return true; }
        public void CheckInExtendedFileAfterDirectEditing(StateInfo stateInfo, bool keepCheckedOut) { Record("CheckInExtended", stateInfo); }
        public void CancelCheckOutDocuments(StateInfo stateInfo) { Record("CancelCheckOut", stateInfo); }

        /// <summary>
        /// Operations the tests do not use throw NotSupportedException, which reaches the client as
        /// a fault.
        /// </summary>
        public List<RecentResult> GetRecentFiles() { throw new NotSupportedException(); }
        public CompressionData CompressFiles(BindingList<Guid> fileGuids) { throw new NotSupportedException(); }
        public byte[] DownloadFile(string path) { throw new NotSupportedException(); }
        public void DeleteCompressedDocument(string fileName) { throw new NotSupportedException(); }
        public MetadataList GetMetadataByFileGuids(BindingList<Guid> fileGuids) { throw new NotSupportedException(); }
        public List<SecurityPermissionResponse> GetPermission(List<Guid> fileGuids, FilePermission permission) { throw new NotSupportedException(); }
        public EntityFolderList GetFolders(MELRILIX.Pfx.Document.Services.AdminService.EntityType entityType, long entityIntID) { throw new NotSupportedException(); }
        public string CheckOutFiles(StateInfo stateInfo, DateTime expectedCheckinDate, string comment, long userIntID, bool download, bool isEditing) { throw new NotSupportedException(); }
        public byte[] DownloadDocument(Guid fileGuid, int? version, FileDownloadType downloadType) { throw new NotSupportedException(); }
        public void WriteSuccessAudits(string transaction, MetadataList metadataList, string generalMessage, string detailMessage, long userIntId) { throw new NotSupportedException(); }
        public void EmailEncryptionKey(string fromAddress, string toAddress, string ccAddress, string bccAddress, EncryptedFileDetailList encryptedFiles) { throw new NotSupportedException(); }

        /// <summary>
        /// Closing the host releases its listening address, so a later instance can open it again.
        /// </summary>
        public void Dispose() { host.Close(); }
    }
}
