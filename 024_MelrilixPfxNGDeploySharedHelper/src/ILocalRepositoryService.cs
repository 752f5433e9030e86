using MELRILIX.Infrastructure.Services;
using System.ServiceModel;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
    /// <summary>
    /// Clients must supply an ILocalRepositoryServiceCallBack implementation, so this contract
    /// needs a duplex binding.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(ILocalRepositoryServiceCallBack))]
    public interface ILocalRepositoryService : IPfxServiceHealth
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
        /// Configure the client and repository root path configured by the user to the DB.
        /// </summary>
        /// <param name="officeLocalRepositoryInfo">Office local repository information</param>
        /// <returns>true if the operation is successful, false otherwise.</returns>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        bool ConfigureCurrentOfficeLocalRepository(OfficeLocalRepositoryInfo officeLocalRepositoryInfo);

        /// <summary>
        /// Set the IsSyncPending flag for all remote offices in the office repository so that the
        /// missing releases will be synched from each respective office repository to the local 
        /// repository when any new release is installed.
        /// </summary>
        /// <returns>true if the operation is successful, false otherwise.</returns>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        bool SetAllRemoteOfficesPendingSyncFlag();

        /// <summary>
        /// Syncs any missing release in the current office repository, if applicable.
        /// This triggers synching all missing releases from all OfficeRepositories.
        /// </summary>
        /// <param name="officeLocalRepositoryInfo">Office local repository information</param>
        [OperationContract(IsOneWay = true)]
        void SyncMissingReleasesToLocalRepository(OfficeLocalRepositoryInfo officeLocalRepositoryInfo);

        /// <summary>
        /// Syncs any missing release in the current office repository, if applicable.
        /// This triggers synching all missing releases from all OfficeRepositories.
        /// This API is  meant for testing method where no callbacks will be returned
        /// to the caller thus, the caller cannot disconnect until the operation is
        /// completed. The OLRIService will handle the disconnect.
        /// </summary>
        /// <param name="officeLocalRepositoryInfo">Office local repository information</param>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        void SyncMissingReleasesToLocalRepositoryTest(OfficeLocalRepositoryInfo officeLocalRepositoryInfo);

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
