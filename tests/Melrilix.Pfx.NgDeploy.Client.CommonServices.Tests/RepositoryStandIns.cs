/*
 * In-process WCF services for the repository manager and local repository contracts, declared
 * under the contract names and namespace the client proxies use. RepositoryManagerStandIn holds a
 * root path that set and get round-trip. LocalRepositoryStandIn holds one
 * OfficeLocalRepositoryInfo that tests assign directly, and its operations read and change that
 * same object, so a flag set by one call is seen by the next get. CheckIfUserHasPrivileges instead
 * touches the real file system.
 */
using System;
using System.IO;
using System.ServiceModel;
using Melrilix.Pfx.NGDeploy.Shared.Helper;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.Tests
{
    /// <summary>
    /// Stand-in of the OP server's repository manager service (not here): it keeps the repository's root path.
    /// Only the operations the tested jobs call; contract name and namespace as the generated client's.
    /// </summary>
    [ServiceContract(Name = "IRepositoryManagerService", Namespace = "http://tempuri.org/")]
    public interface IRepositoryManagerStandIn
    {
        [OperationContract]
        string GetRepositoryRootPath();

        [OperationContract]
        void SetRepositoryRootPath(string repositoryRootPath);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class RepositoryManagerStandIn : IRepositoryManagerStandIn
    {
        /// <summary>
        /// Starts empty rather than null, so a get before any set returns an empty string.
        /// </summary>
        public string RootPath = string.Empty;

        public string GetRepositoryRootPath() { return RootPath; }

        public void SetRepositoryRootPath(string repositoryRootPath) { RootPath = repositoryRootPath; }
    }

    /// <summary>Stand-in of the OP server's local-repository service (duplex, not here): one office's own repository.</summary>
    [ServiceContract(Name = "ILocalRepositoryService", Namespace = "http://tempuri.org/", CallbackContract = typeof(ILocalRepositoryCallbackStandIn))]
    public interface ILocalRepositoryStandIn
    {
        [OperationContract]
        OfficeLocalRepositoryInfo GetCurrentOfficeLocalRepositoryInfo(Guid OfficeGuid);

        [OperationContract]
        bool SetAllRemoteOfficesPendingSyncFlag();

        [OperationContract]
        bool CheckIfUserHasPrivileges(string repositoryRootPath);

        [OperationContract]
        bool DeleteCurrentOfficeLocalRepository(OfficeLocalRepositoryInfo officeLocalRepositoryInfo);
    }

    /// <summary>
    /// Callback contract of the duplex service. Its Action is given explicitly so it matches the
    /// ILocalRepositoryService name that the service contract declares, rather than this
    /// interface's own name.
    /// </summary>
    public interface ILocalRepositoryCallbackStandIn
    {
        [OperationContract(IsOneWay = true, Action = "http://tempuri.org/ILocalRepositoryService/NotifyProgessToClient")]
        void NotifyProgessToClient(MissingReleasesSyncStatus CallBackStatus);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class LocalRepositoryStandIn : ILocalRepositoryStandIn
    {
        /// <summary>
        /// Null until a test assigns it. GetCurrentOfficeLocalRepositoryInfo returns this object
        /// whatever office Guid is asked for.
        /// </summary>
        public OfficeLocalRepositoryInfo Office;

        public OfficeLocalRepositoryInfo GetCurrentOfficeLocalRepositoryInfo(Guid OfficeGuid) { return Office; }

        /// <summary>
        /// Marks only a configured office as pending, yet returns true even when there is no office
        /// or it is unconfigured.
        /// </summary>
        public bool SetAllRemoteOfficesPendingSyncFlag()
        {
            if (Office != null && Office.IsLocalRepositoryConfigured)
            {
                Office.IsSyncPending = true;
            }
            return true;
        }

        /// <summary>The service's account can use a root that exists and takes a new file.</summary>
        public bool CheckIfUserHasPrivileges(string repositoryRootPath)
        {
            // Writes and deletes an empty file under a unique name. Any exception, such as a
            // missing folder or a null path, lands in the catch and yields false.
            try
            {
                string probe = Path.Combine(repositoryRootPath, Guid.NewGuid().ToString("N"));
                File.WriteAllText(probe, string.Empty);
                File.Delete(probe);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool DeleteCurrentOfficeLocalRepository(OfficeLocalRepositoryInfo officeLocalRepositoryInfo)
        {
            // Matches on the root path only. A null Office or a different path leaves the state
            // unchanged and returns false.
            if (Office == null || Office.LocalRepositoryRootPath != officeLocalRepositoryInfo.LocalRepositoryRootPath)
            {
                return false;
            }
            // Clearing all three fields makes a later get report the office as unconfigured, with
            // no root path.
            Office.IsLocalRepositoryConfigured = false;
            Office.IsSyncPending = false;
            Office.LocalRepositoryRootPath = null;
            return true;
        }
    }
}
