/*
 * Checks the maintenance task helper end to end. The helper finds handlers exported from an
 * assembly copied into a MaintenanceTaskHandlers folder. It fetches pending tasks over WCF from a
 * service hosted on a free loopback port, and runs each task through its handler. PendingTasks is
 * hosted as a single instance, so the test can read and edit the entries the client sent. A second
 * test hosts one of two configured health endpoints and checks what ServiceHealthRunner reports
 * for each. A third checks which status and component pairs ServerMaintenanceHelper treats as
 * active.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using MELRILIX.Infrastructure.HealthCheck;
using MELRILIX.Infrastructure.Services;
using Melrilix.Pfx.NGDeploy.Shared.Helper.Exceptions;
using Melrilix.Pfx.NGDeploy.Shared.Helper.HealthRunner;
using Melrilix.Pfx.NGDeploy.Shared.MaintenanceTaskInterface;
using Melrilix.Pfx.NGDeploy.Shared.MaintenanceTaskInterface.ClientCoreServiceProxy;
using Xunit;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper.Tests
{
    // Maintenance task handlers as an installation ships them: exported from an assembly in the
    // MaintenanceTaskHandlers folder (the tests copy this assembly there).
    [Export(typeof(IMaintenanceTaskHandler))]
    public class RepositoryChangeHandler : TestHandler { public RepositoryChangeHandler() : base("RepositoryChangeMaintenanceTask") { } }

    /// <summary>
    /// A second exported handler, so the folder yields two handlers; no pending entry ever names
    /// this one, so processing all tasks leaves its LogText null.
    /// </summary>
    [Export(typeof(IMaintenanceTaskHandler))]
    public class CleanupHandler : TestHandler { public CleanupHandler() : base("CleanupMaintenanceTask") { } }

    /// <summary>
    /// The task name is fixed by each subclass constructor. Execute and
    /// RegisterPendingMaintenanceTask depend on properties the helper must assign first.
    /// </summary>
    public abstract class TestHandler : IMaintenanceTaskHandler
    {
        protected TestHandler(string name) { MaintenanceTaskName = name; }
        public string MaintenanceTaskName { get; }
        public MaintenanceTaskContext MaintenanceTaskContext { get; set; }
        public OfficePendingMaintenanceTaskInfo OfficePendingMaintenanceTaskInfo { get; set; }
        public string LogText { get; private set; }
        /// <summary>
        /// Reads OfficePendingMaintenanceTaskInfo, so the helper must assign it before calling. The
        /// recorded storage path shows the test which pending entry reached the handler.
        /// </summary>
        public bool Execute()
        {
            LogText = "executed " + OfficePendingMaintenanceTaskInfo.StoragePath;
            return true;
        }
        /// <summary>
        /// Goes through the context's proxy, so it works only after MaintenanceTaskContext is set;
        /// the test calls it on a handler obtained from the helper.
        /// </summary>
        public bool RegisterPendingMaintenanceTask() => MaintenanceTaskContext.ClientCoreServiceProxy.RegisterPendingMaintenanceTask(
            new OfficePendingMaintenanceTaskInfo { MaintenanceTaskName = MaintenanceTaskName });
    }

    // The core service (not here), with only its pending-task operations.
    [ServiceContract(Name = "IClientCoreService", Namespace = "http://tempuri.org/")]
    public interface IPendingTasks
    {
        [OperationContract]
        List<OfficePendingMaintenanceTaskInfo> GetAllCurrentOfficePendingMaintenanceTasks(Guid officeGuid);
        [OperationContract]
        bool RegisterPendingMaintenanceTask(OfficePendingMaintenanceTaskInfo officePendingMaintenanceTaskInfo);
    }

    /// <summary>
    /// ServiceHost given an object instance requires InstanceContextMode.Single. That single
    /// instance is what lets the test inspect Tasks.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class PendingTasks : IPendingTasks
    {
        /// <summary>
        /// A public list so the test can edit an entry after it arrives over the wire.
        /// </summary>
        public readonly List<OfficePendingMaintenanceTaskInfo> Tasks = new List<OfficePendingMaintenanceTaskInfo>();
        /// <summary>
        /// Ignores officeGuid: every registered task is pending for any office.
        /// </summary>
        public List<OfficePendingMaintenanceTaskInfo> GetAllCurrentOfficePendingMaintenanceTasks(Guid officeGuid) => Tasks;
        public bool RegisterPendingMaintenanceTask(OfficePendingMaintenanceTaskInfo info) { Tasks.Add(info); return true; }
    }

    /// <summary>
    /// Adds nothing; hosted under IPfxServiceHealth, it answers with whatever its base class gives.
    /// </summary>
    public class HealthyService : PfxServiceBase { }

    public class MaintenanceTests
    {
        /// <summary>
        /// Binding port 0 lets the OS pick an unused port. The listener is stopped so the
        /// ServiceHost can bind that port next.
        /// </summary>
        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void PendingTasksOfTheOfficeRunThroughTheirHandlers()
        {
            // A unique temp folder per run keeps runs apart; the finally block deletes it.
            var folder = Path.Combine(Path.GetTempPath(), "maintenance-" + Guid.NewGuid().ToString("N"));
            var handlers = Path.Combine(folder, "MaintenanceTaskHandlers");
            Directory.CreateDirectory(handlers);
            // Copies this test assembly, which holds both exported handlers, into the folder the
            // helper scans.
            File.Copy(typeof(TestHandler).Assembly.Location, Path.Combine(handlers, "Handlers.dll"));
            var service = new PendingTasks();
            var address = new Uri("http://127.0.0.1:" + FreePort() + "/core");
            var host = new ServiceHost(service, address);
            host.AddServiceEndpoint(typeof(IPendingTasks), new BasicHttpBinding(), "");
            host.Open();
            try
            {
                // The contract is exposed as IClientCoreService in the tempuri namespace, so
                // ClientCoreServiceClient's messages reach PendingTasks.
                var context = new MaintenanceTaskContext
                {
                    IsCentral = false,
                    IsConfigured = true,
                    ClientCoreServiceProxy = new ClientCoreServiceClient(new BasicHttpBinding(), new EndpointAddress(address))
                };
                var helper = MaintenanceTaskHelper.GetMaintenanceTaskHelper(context, folder);
                var handler = helper.GetCurrentMaintenanceTaskHandler("RepositoryChangeMaintenanceTask");

                // The handler registers its task with the core service.
                Assert.True(handler.RegisterPendingMaintenanceTask());
                // Tasks[0] is the copy the service deserialized. Setting StoragePath here changes
                // what GetAll returns, not the handler's own object.
                service.Tasks[0].StoragePath = @"\\server\repository";

                Assert.True(helper.ProcessAllCurrentOfficePendingMaintenanceTasks());
                // Expects the helper to execute the same handler instance it returned at the
                // earlier lookup.
                Assert.Equal(@"executed \\server\repository", handler.LogText);
                Assert.Null(helper.GetCurrentMaintenanceTaskHandler("CleanupMaintenanceTask").LogText);
                Assert.True(helper.ProcessCurrentOfficePendingMaintenanceTask("CleanupMaintenanceTask"));
                // A task name with no handler makes the helper throw ApplicationException.
                Assert.Throws<ApplicationException>(() => helper.ProcessCurrentOfficePendingMaintenanceTask("NoSuchTask"));
            }
            finally
            {
                host.Close();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void TheHealthRunnerChecksEachConfiguredServiceEndpoint()
        {
            // App.config names two services; their client endpoints are on 127.0.0.1:18745 and :18746.
            var host = new ServiceHost(typeof(HealthyService), new Uri("http://127.0.0.1:18745/health"));
            // Only 18745 is hosted; nothing listens on 18746, so that service reports unhealthy.
            host.AddServiceEndpoint(typeof(IPfxServiceHealth), new BasicHttpBinding(), "");
            host.Open();
            try
            {
                var runner = ServiceHealthRunner.Instance;
                // The HostOrHostConfigFileUniqueName given here comes back as
                // ConfigFileNameIfApplicable on each status.
                runner.Init(new HealthStatusCollectorConfig { HostOrHostConfigFileUniqueName = "host.config" });
                var statuses = runner.GetStatus();

                // One status per configured service endpoint, healthy or not.
                Assert.Equal(2, statuses.Count);
                var up = statuses.Single(s => s.Uri.Contains("18745"));
                Assert.True(up.IsHealthy);
                Assert.False(up.ReportAsFailed);
                Assert.Equal("OK", up.StatusInfo);
                Assert.Equal("host.config", up.ConfigFileNameIfApplicable);
                var down = statuses.Single(s => s.Uri.Contains("18746"));
                Assert.False(down.IsHealthy);
                Assert.True(down.ReportAsFailed);
            }
            finally { host.Close(); }
        }

        [Fact]
        public void MaintenanceIsActiveByStatusAndComponent()
        {
            var helper = new ServerMaintenanceHelper();
            // "notified" is active even for a server. "Ready" and "InProgress" are active only for
            // a client. "Completed" and unknown text are inactive. An RPA component throws
            // DataValidationException with a code as its message.
            Assert.True(helper.IsMaintenaceActive("notified", IUComponentType.IUServer));
            Assert.True(helper.IsMaintenaceActive("Ready", IUComponentType.IUClient));
            Assert.False(helper.IsMaintenaceActive("Ready", IUComponentType.IUServer));
            Assert.True(helper.IsMaintenaceActive("InProgress", IUComponentType.IUClient));
            Assert.False(helper.IsMaintenaceActive("InProgress", IUComponentType.IUServer));
            Assert.False(helper.IsMaintenaceActive("Completed", IUComponentType.IUClient));
            Assert.False(helper.IsMaintenaceActive("garbage", IUComponentType.IUClient));
            var refused = Assert.Throws<DataValidationException>(() => helper.IsMaintenaceActive("Ready", IUComponentType.RPA));
            Assert.Equal("PFXIUM71403", refused.Message);
        }
    }
}
