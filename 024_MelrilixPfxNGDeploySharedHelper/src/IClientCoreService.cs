/*
 * Declares a WCF service contract for product, release, patch, component-version and office-node
 * queries, plus office registration, configuration and pending maintenance tasks. Every operation
 * except ReportError lists IUServiceFaultContract as a declared fault, so a service-side
 * FaultException<IUServiceFaultContract> reaches the caller with its detail intact. No operation
 * is one-way, so even the void calls wait for the service's reply. Most calls take an
 * EnvironmentContext, an account number, a context code or an office Guid, and the
 * dictionary-based calls send or receive per-key maps that WCF serializes as key/value pairs.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Melrilix.Pfx.NGDeploy.Shared.Helper.Exceptions;
using MELRILIX.Infrastructure.Services;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
    /// <summary>
    /// Extends IPfxServiceHealth, so an implementing service must also supply that interface's
    /// members.
    /// </summary>
    [ServiceContract]
    public interface IClientCoreService : IPfxServiceHealth
    {
        /// <summary>
        /// gets the product information details list
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        IUProxyProductInfo GetIUProxyProductInfo(IUComponentType iuComponentType, string iuComponentVersion, List<IUProductKeyEnum> iuProductKeyEnumList, 
            string contextCode);

        /// <summary>
        /// Looks up by account number alone and returns SegmentNodeData items rather than
        /// ProductInfo.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        List<SegmentNodeData> GetUserOfficeNodeList(string accountNumber);

        /// <summary>
        /// GetSyncProductInfo and GetAllSyncProductInfo share one signature; both return a single
        /// SyncProductInfo for the context, and ISyncService declares the same pair.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        SyncProductInfo GetSyncProductInfo(EnvironmentContext context);

		[OperationContract]
		[FaultContract(typeof(IUServiceFaultContract))]
		SyncProductInfo GetAllSyncProductInfo(EnvironmentContext context);

		/// <summary>
		/// GetProductList takes an account number plus a context, while GetProductInfoList takes a
		/// context code and an office Guid; both return ProductInfo lists.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(IUServiceFaultContract))]
		List<ProductInfo> GetProductList(string accountNumber, EnvironmentContext context);

        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        List<ProductInfo> GetProductInfoList(string contextCode, System.Guid officeGuid);

        /// <summary>
        /// Takes only the context, with no account number or office Guid.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        List<ProductInfo> GetAvailableProductList(EnvironmentContext context);

        /// <summary>
        /// The product key crosses as a plain int, so the contract accepts any integer; callers
        /// pass (int)someIUProductKeyEnum, and values outside the enum are not rejected by the
        /// signature.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        string GetAvailableProductVersion(int iuProductKeyEnum);

        /// <summary>
        /// The result is keyed by Guid, so a code listed twice in installedProductCodes can still
        /// yield only one entry.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        Dictionary<System.Guid, List<ProductPatchInfo>> GetPatchList(List<System.Guid> installedProductCodes, EnvironmentContext context);
        /// <summary>
        /// Returns the full Product, while GetProductInfo below returns a ProductInfo and takes a
        /// context code instead of an EnvironmentContext.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        Product GetProductDetail(IUProductKeyEnum productKey, EnvironmentContext context);
        //list of product summary information
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        ProductInfo GetProductInfo(IUProductKeyEnum productKey, string contextCode);
        /// <summary>
        /// Returns a bare bool; no reason comes back with false.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        bool CanUninstallProduct(IUProductKeyEnum productKey, EnvironmentContext context);
        /// <summary>
        /// Answers with a bool for one product key and System.Version pair.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        bool CheckReleaseExist(IUProductKeyEnum productKey, System.Version productVersion);
        /// <summary>
        /// Both maps are keyed by IUProductKeyEnum, so each product appears at most once on either
        /// side.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        Dictionary<IUProductKeyEnum, string> GetReleaseGroupList(Dictionary<IUProductKeyEnum, System.Version> installedProductList);
        /// <summary>
        /// Same Version-in, string-out shape as GetReleaseGroupList, keyed by product.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        Dictionary<IUProductKeyEnum, string> GetReleaseBuildNumber(Dictionary<IUProductKeyEnum, System.Version> productKeyVersions);
        /// <summary>
        /// Component counterpart of GetReleaseBuildNumber, keyed by IUComponentType instead of
        /// product.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        Dictionary<IUComponentType, string> GetIUComponentBuildNumber(Dictionary<IUComponentType, System.Version> iuComponentVersions);
        /// <summary>
        /// Takes no arguments; the answer is one path string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        string GetOPWelcomePackageSetupPath();
        /// <summary>
        /// This and the next two lookups return versions as strings, not System.Version, so compare
        /// them after parsing: as text, "10.2" sorts before "9.0" because '1' precedes '9'.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        string GetIUManagerVersion(IUManagerType iuManagerType);
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        string GetIUAddInComponentVersion(IUAddInComponentType iuAddInComponentType);
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        string GetIUComponentVersion(IUComponentType iuComponentType);
        /// <summary>
        /// Uses the same IUComponentType key as GetIUComponentVersion but returns a setup path.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        string GetIUComponentSetupPath(IUComponentType iuComponentType);
        /// <summary>
        /// Takes no arguments and returns one release name string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        string GetInstalledDatabaseReleaseName();
        /// <summary>
        /// Patches are grouped per IUComponentType, so duplicate types in the input list cannot
        /// produce duplicate keys.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        Dictionary<IUComponentType, List<ProductPatchInfo>> GetIUComponentPatchList(List<IUComponentType> iuComponentTypeList);
        /// <summary>
        /// The central-office choice travels as a plain bool; IsCentralOffice returns a bool for
        /// the same EnvironmentContext type.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        void RegisterOfficeNode(EnvironmentContext context, bool centralOfficeFlg);
        /// <summary>
        /// Unregistering takes only the context; no central-office flag is passed.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        void UnregisterOfficeNode(EnvironmentContext context);
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        void RegisterOfficeNodeRelease(EnvironmentContext context, NodeReleaseInfo nodeReleaseInfo);
        /// <summary>
        /// Removal names the release only by a productToken string, not by the NodeReleaseInfo that
        /// registration sends.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        void UnregisterOfficeNodeRelease(EnvironmentContext context, string productToken);
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        bool IsCentralOffice(EnvironmentContext context);
        /// <summary>
        /// Takes a whole list of NodeReleaseInfo, where RegisterOfficeNodeRelease takes a single
        /// item.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        void SyncOfficeNodeRelease(EnvironmentContext context, List<NodeReleaseInfo> nodeReleaseInfoList);
        /// <summary>
        /// Returns System.Version values directly, unlike the string-returning version lookups
        /// above.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        List<System.Version> GetIUManagerServerVersionList(System.Guid officeGuid);
        /// <summary>
        /// UpdateOfficeName and GetOfficeName both identify the office by its Guid.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        void UpdateOfficeName(System.Guid officeGuid, string officeName);
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        string GetOfficeName(System.Guid officeGuid);
        /// <summary>
        /// Takes no filter and returns an Office list.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        List<Office> GetAllOffice();

        /// <summary>
        /// TEST METHOD ONLY - simulate error status returned by secondary servers
        /// </summary>
        /// <param name="installUpdateErrorInfo"></param>
        [OperationContract]
        void ReportError(InstallUpdateErrorInfo installUpdateErrorInfo);
        /// <summary>
        /// The portal license type crosses as a free-form string, so the contract itself does not
        /// restrict its values.
        /// </summary>
        [OperationContract]
		[FaultContract(typeof(IUServiceFaultContract))]
		bool ConfigureDocumentPortal(string portalLicenseType);
        /// <summary>
        /// Variables travel as a string-to-string dictionary, so each variable name appears once
        /// and every value must be text; centralOfficeFlag is a plain bool.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        /// <summary>
        /// Update the product configuration on server while server component installed.
        /// </summary>
        /// <param name="clientrProductShortName">Product Short Name for client component</param>
        /// <param name="variableList">Variable list of given client component</param>
        /// <param name="centralOfficeFlag">centralOfficeFlag</param>
        void UpdateServerProductConfiguration(string clientrProductShortName, Dictionary<string, string> variableList, bool centralOfficeFlag);

        /// <summary>
        /// Registers pending maintenance task.
        /// </summary>
        /// <param name="officePendingMaintenanceTaskInfo">The office pending maintenance task information.</param>
        /// <returns>true if registered, false otherwise.</returns>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        bool RegisterPendingMaintenanceTask(OfficePendingMaintenanceTaskInfo officePendingMaintenanceTaskInfo);
        /// <summary>
        /// Gets all current office pending maintenance tasks.
        /// </summary>
        /// <param name="officeGuid">The office unique identifier.</param>
        /// <returns>The list of pending maintenance tasks of an office.</returns>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        List<OfficePendingMaintenanceTaskInfo> GetAllCurrentOfficePendingMaintenanceTasks(System.Guid officeGuid);
        /// <summary>
        /// Deletes all current office pending maintenance tasks.
        /// </summary>
        /// <param name="officePendingMaintenanceTaskInfoList">The office pending maintenance task information list.</param>
        /// <returns>true if all current office pending maintenance tasks are deleted, false otherwise.</returns>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        bool DeleteAllCurrentOfficePendingMaintenanceTasks(List<OfficePendingMaintenanceTaskInfo> officePendingMaintenanceTaskInfoList);

        /// <summary>
        /// Gets the repository root path.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        string GetRepositoryRootPath();

        /// <summary>
        /// Get DLM product list
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        List<ProductInfo> GetDLMProductList(EnvironmentContext context);

        /// <summary>
        /// Get DLM Msi Url List
        /// </summary>
        /// <param name="accountNumber">accountNumber</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        List<IUMediaDownloadInfo> GetMeadiaDownload(string accountNumber);
    }
}
