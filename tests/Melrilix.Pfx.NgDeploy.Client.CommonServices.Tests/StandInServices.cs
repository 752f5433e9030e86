/*
 * Hosts the in-process WCF services that the client's jobs call during tests. ClientCoreStandIn
 * answers patch and database-release queries from public fields that tests fill. FileStreamingHost
 * passes each file-streaming operation to a FileStreamingServer over a temporary repository
 * folder. LocalServices, an xUnit class fixture, hands the client contracts to
 * MonoWcfContracts.Register, opens ServiceHosts at fixed loopback addresses and closes them all on
 * Dispose. The hosted objects are single instances, so the fixture's public fields are the very
 * objects serving requests: tests seed them and read what they recorded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using MELRILIX.Infrastructure.Services;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.Tests
{
    /// <summary>
    /// Stand-in of the product's ClientCoreService (a cloud service, not here), with only the operations
    /// the tested jobs call; its contract name and namespace are those the generated client uses.
    /// </summary>
    [ServiceContract(Name = "IClientCoreService", Namespace = "http://tempuri.org/")]
    public interface IClientCoreStandIn
    {
        [OperationContract]
        Dictionary<Guid, List<ProductPatchInfo>> GetPatchList(List<Guid> installedProductCodes, EnvironmentContext context);

        [OperationContract]
        string GetInstalledDatabaseReleaseName();
    }

    /// <summary>
    /// IncludeExceptionDetailInFaults sends service-side exception details to the client in faults,
    /// so a failing test shows the server's error.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
    public class ClientCoreStandIn : IClientCoreStandIn
    {
        /// <summary>The releases' patches on the server, by the product code they apply to.</summary>
        public readonly Dictionary<Guid, List<ProductPatchInfo>> Patches = new Dictionary<Guid, List<ProductPatchInfo>>();
        /// <summary>
        /// Null until a test sets it, in which case GetInstalledDatabaseReleaseName returns null.
        /// </summary>
        public string DatabaseReleaseName;
        /// <summary>
        /// Grows by one context per GetPatchList call and is never cleared, so tests read its last
        /// entry.
        /// </summary>
        public readonly List<EnvironmentContext> Callers = new List<EnvironmentContext>();

        public Dictionary<Guid, List<ProductPatchInfo>> GetPatchList(List<Guid> installedProductCodes, EnvironmentContext context)
        {
            Callers.Add(context);
            // Keeps only the requested codes that have an entry, in request order. For example,
            // asking for {tax, unknown} when only tax is stored returns {tax: its list}. A code
            // repeated in the request makes ToDictionary throw.
            return installedProductCodes.Where(Patches.ContainsKey).ToDictionary(code => code, code => Patches[code]);
        }

        public string GetInstalledDatabaseReleaseName()
        {
            return DatabaseReleaseName;
        }
    }

    /// <summary>The file-streaming service's host (not here) over 024's real FileStreamingServer.</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
    public class FileStreamingHost : IFileStreamingService
    {
        /// <summary>
        /// Does the real work; each contract operation below maps straight onto it.
        /// </summary>
        private readonly FileStreamingServer _server;

        public FileStreamingHost(string repositoryRoot)
        {
            // The second argument is the root with ".hashes" appended, e.g.
            // ngdeploy-repository-ab12 gives ngdeploy-repository-ab12.hashes. The third argument
            // is null.
            _server = new FileStreamingServer(repositoryRoot, repositoryRoot + ".hashes", null);
        }

        /// <summary>
        /// Always reports healthy without consulting the server.
        /// </summary>
        public ServiceHealth GetServiceHealth() { return new ServiceHealth { IsHealthy = true }; }
        public List<FileStreamingObjectInfo> FileStreaming_ListFiles(string relativeFolderPath, bool recursive) { return _server.ListFiles(relativeFolderPath, recursive); }
        public List<FileStreamingObjectInfo> FileStreaming_ListSpecificFiles(List<string> files) { return _server.ListSpecificFiles(files); }
        /// <summary>
        /// This and the next operation are two spellings of the page-hash call, and both go to the
        /// same server method.
        /// </summary>
        public List<string> FileStreaming_ComputeFilePageHashList(string path, int pageSize, out long fileSize) { return _server.ComputeFilePageHashList(path, pageSize, out fileSize); }
        public List<string> FileStreamingComputeFilePageHashList(string path, int pageSize, out long fileSize) { return _server.ComputeFilePageHashList(path, pageSize, out fileSize); }
        public byte[] FileStreaming_DownloadFilePage(string path, int pageIndex, int pageSize) { return _server.DownloadFilePage(path, pageIndex, pageSize); }
        public void FileStreaming_CreateFile(string path, long fileSize, bool forceTruncate) { _server.CreateFile(path, fileSize, forceTruncate); }
        public void FileStreaming_UploadFilePage(string path, int pageIndex, int pageSize, byte[] pageData, string pageHash) { _server.UploadFilePage(path, pageIndex, pageSize, pageData, pageHash); }
        /// <summary>
        /// Accepts the office Guid and ignores it.
        /// </summary>
        public void SetOfficeGuid(Guid officeGuid) { }
    }

    /// <summary>Runs the stand-ins on 127.0.0.1 at the addresses of the test's App.config.</summary>
    public sealed class LocalServices : IDisposable
    {
        /// <summary>
        /// Base of every HTTP endpoint. Each service path is appended to it, e.g. Root +
        /// "ClientCoreService".
        /// </summary>
        public const string Root = "http://127.0.0.1:18791/";
        /// <summary>
        /// Base of the duplex local-repository endpoint, which uses TCP because the basic HTTP
        /// binding cannot carry callbacks.
        /// </summary>
        public const string TcpRoot = "net.tcp://127.0.0.1:18792/";
        public readonly ClientCoreStandIn Core = new ClientCoreStandIn();
        public readonly RepositoryManagerStandIn RepositoryManager = new RepositoryManagerStandIn();
        public readonly LocalRepositoryStandIn LocalRepository = new LocalRepositoryStandIn();
        public readonly RefusingLicenceServices Licensing = new RefusingLicenceServices();
        /// <summary>
        /// A uniquely named temporary folder per fixture instance, created in the constructor and
        /// deleted recursively in Dispose.
        /// </summary>
        public readonly string Repository = Path.Combine(Path.GetTempPath(), "ngdeploy-repository-" + Guid.NewGuid().ToString("N"));
        private readonly List<ServiceHost> _hosts = new List<ServiceHost>();

        public LocalServices()
        {
            MonoWcfContracts.Register(
                typeof(ClientCoreServiceProxy.IClientCoreService),
                typeof(FileStreamingServiceProxy.IFileStreamingService),
                typeof(OPServerCommon.RepositoryServiceProxy.IRepositoryManagerService),
                typeof(LocalRepositoryServiceProxy.ILocalRepositoryService),
                typeof(UpdateWcfServiceProxy.IUpdateWcfService),
                typeof(OPServerCommon.SyncFileStreamingServiceProxy.IFileStreamingService),
                typeof(IAccountLicenseInfo),
                typeof(IOP_AccountSetupServiceContract));
            // Created before the file-streaming host, whose server is built over this path.
            Directory.CreateDirectory(Repository);
            Host(Core, typeof(IClientCoreStandIn), "ClientCoreService");
            // The OP server's file streaming and the cloud's (at its pod's address, z002 here) share the repository.
            Host(new FileStreamingHost(Repository), typeof(IFileStreamingService), "FileStreamingService", "z002/FileStreamingService");
            Host(RepositoryManager, typeof(IRepositoryManagerStandIn), "RepositoryManagerService");
            // The same Licensing object backs this endpoint and the next, each on its own host, so
            // Refusals counts calls on either.
            Host(Licensing, typeof(IAccountLicenseInfo), "AccountLicenseInfo.svc");
            Host(Licensing, typeof(IOP_AccountSetupServiceContract), "OP_AccountSetupService.svc");
            // The IU update service is 018's own, run in this process.
            Host(typeof(NGDeploy.Client.Service.Update.UpdateWcfService), typeof(NGDeploy.Client.Service.Update.IUpdateWcfService), "UpdateWcfService");
            // Hosted apart from Host because it needs a NetTcpBinding without security for its
            // callback contract.
            var local = new ServiceHost(LocalRepository);
            local.AddServiceEndpoint(typeof(ILocalRepositoryStandIn), new NetTcpBinding(SecurityMode.None), new Uri(TcpRoot + "LocalRepositoryService"));
            local.Open();
            _hosts.Add(local);
        }

        private void Host(object service, Type contract, params string[] paths)
        {
            // A Type is hosted by type, so WCF creates the service object itself. Any other object
            // is hosted as the single instance, which needs InstanceContextMode.Single on its
            // class.
            var host = service is Type ? new ServiceHost((Type)service) : new ServiceHost(service);
            foreach (string path in paths)
            {
                // Each path gets its own endpoint on the same contract. MaxReceivedMessageSize is
                // raised from the binding's 65536-byte default, so file pages and listings are not
                // rejected.
                host.AddServiceEndpoint(contract, new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, new Uri(Root + path));
            }
            host.Open();
            // Recorded so Dispose can close it.
            _hosts.Add(host);
        }

        public void Dispose()
        {
            foreach (ServiceHost host in _hosts)
            {
                // Hosts close in the order they were opened, and the repository folder is removed
                // only after the loop.
                host.Close();
            }
            Directory.Delete(Repository, true);
        }
    }
}
