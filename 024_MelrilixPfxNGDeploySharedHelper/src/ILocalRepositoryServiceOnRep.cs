using MELRILIX.Infrastructure.Services;
using System.Collections.Generic;
using System.ServiceModel;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
    /// <summary>
    /// The repository-side counterpart; sync progress is pulled through
    /// GetCurrentOfficePendingReleasesToBeSynced and RegisterOfficeRepositoryReleaseSync instead of
    /// a callback.
    /// </summary>
    [ServiceContract]
    public interface ILocalRepositoryServiceOnRep : IPfxServiceHealth
	{
        /// <summary>
        /// Returns the current office LocalRepository configuration if it exists, else returns null.
        /// </summary>
        /// <param name="OfficeGuid">The office unique identifier</param>
        /// <returns>The office local repository object</returns>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        OfficeLocalRepositoryInfo GetCurrentOfficeLocalRepositoryInfo(System.Guid OfficeGuid);

        /// <summary>
        /// Configure the client OfficeLocalRepository configuration as prescribed
        /// by the user.
        /// </summary>
        /// <param name="officeLocalRepositoryInfo">Office local repository information</param>
        /// <returns>True if success</returns>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        bool ConfigureCurrentOfficeLocalRepository(OfficeLocalRepositoryInfo officeLocalRepositoryInfo);

		/// <summary>
		/// Sets all the remote offices in the Office Local Repository configuration as True for IsSyncPending
		/// </summary>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(IUServiceFaultContract))]
		bool SetAllRemoteOfficesPendingSyncFlag();

        /// <summary>
        /// Gets the information of all missing releases to
        /// be synched from the server.
        /// </summary>
		/// <param name="OfficeGuid">The Office Identifier</param>
		/// <returns>The list of Pending releases to be synched, else empty list if failure</returns>
		[OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        List<ReleaseSyncInfo> GetCurrentOfficePendingReleasesToBeSynced(System.Guid OfficeGuid);

        /// <summary>
        /// Updates the Release Sync status in the RelSyncOfficeCodeList with the list of
        /// synched releases. The SetIsSyncPending will be set to TRUE if a release is missing
        /// during imaging process.
        /// </summary>
        /// <param name="syncedReleases">The list of synced releases</param>
        /// <param name="OfficeGuid">Office Identifier</param>
        /// <param name="SetIsSyncPending">If true, the the remote office will have SetIsSyncPending flag set 
        /// so that the local repository will check for any missing releases from the remote office part of the last sync</param>
        /// <returns>True if success</returns>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        bool RegisterOfficeRepositoryReleaseSync(List<ReleaseSyncInfo> syncedReleases, System.Guid OfficeGuid, bool SetIsSyncPending);

        /// <summary>
        /// Checks the various user privileges required to perform the Release Copy
        /// to LocalRepositoryRootPath.
        /// </summary>
        /// <param name="repositoryRootPath">PFX Local Repository Root Path</param>
        /// <returns>True if the user has all access to perform the local repository
        /// configuration and sync without issues, else returns False</returns>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        bool CheckIfUserHasPrivileges(string repositoryRootPath);

        /// <summary>
        /// Deletes the local repository configuration and actual folders for the current office.
        /// </summary>
        /// <param name="officeLocalRepositoryInfo">The office local repository information</param>
        /// <returns>True if Success, else returns False</returns>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        bool DeleteCurrentOfficeLocalRepository(OfficeLocalRepositoryInfo officeLocalRepositoryInfo);
    }
}
