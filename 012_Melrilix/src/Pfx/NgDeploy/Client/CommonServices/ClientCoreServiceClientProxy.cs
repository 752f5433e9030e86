/*
 * Adapts one service client instance to IClientCoreServiceClient, so callers use the interface
 * rather than the service client type. Each implemented member passes its arguments unchanged to
 * the method of the same name on that instance and returns its result as is. The proxy adds no
 * retries, caching or error handling, so any exception from the wrapped client reaches the caller
 * directly. Instances come from ClientCoreServiceClientFactory, which sets the endpoint before
 * wrapping the client; Close ends use of that client for all members.
 */
using System;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using System.Collections.Generic;


namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{

    /// <summary>
    /// Internal, so code outside this assembly reaches it only through IClientCoreServiceClient, as
    /// returned by the factory.
    /// </summary>
    internal class ClientCoreServiceClientProxy : IClientCoreServiceClient
    {

        /// <summary>
        /// Set once by the constructor and never replaced, so Close and every forwarding member
        /// share this one instance and its state.
        /// </summary>
        private Melrilix.Pfx.NgDeploy.Client.CommonServices.ClientCoreServiceProxy.ClientCoreServiceClient _clientInstance = null;

        /// <summary>
        /// The argument is stored without a null check, so a null client fails only when a member
        /// is first called, with a NullReferenceException.
        /// </summary>
        public ClientCoreServiceClientProxy(Melrilix.Pfx.NgDeploy.Client.CommonServices.ClientCoreServiceProxy.ClientCoreServiceClient clientInstance)
        {
            _clientInstance = clientInstance;
        }

        /// <summary>
        /// Closes the wrapped client itself; the proxy holds no other instance, so any later call
        /// goes to the closed client.
        /// </summary>
        public void Close()
        {
            _clientInstance.Close();
        }

        public IUProxyProductInfo GetIUProxyProductInfo(IUComponentType iuComponentType, string iuComponentVersion, List<IUProductKeyEnum> iuProductKeyEnumList, string contextCode)
        {
            throw new System.NotImplementedException();
        }

        public List<SegmentNodeData> GetUserOfficeNodeList(string accountNumber)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The license code and context go out unchanged, and the list comes back as the service
        /// returned it, with no filtering here.
        /// </summary>
        public List<ProductInfo> GetProductList(string licenseCode, EnvironmentContext context)
        {
            return _clientInstance.GetProductList(licenseCode, context);
        }

        /// <summary>
        /// Takes a context code and an office Guid, not an EnvironmentContext as GetProductList
        /// does, so callers must already know the office.
        /// </summary>
        public List<ProductInfo> GetProductInfoList(string contextCode, Guid officeGuid)
        {
            return _clientInstance.GetProductInfoList(contextCode, officeGuid);
        }

        public SyncProductInfo GetSyncProductInfo(EnvironmentContext context)
        {
            return _clientInstance.GetSyncProductInfo(context);
        }
        /// <summary>
        /// Differs from GetSyncProductInfo only in the remote operation called; both take the same
        /// context and return a SyncProductInfo.
        /// </summary>
        public SyncProductInfo GetAllSyncProductInfo(EnvironmentContext context)
        {
            return _clientInstance.GetAllSyncProductInfo(context);
        }
        public List<ProductInfo> GetAvailableProductList(EnvironmentContext context)
        {
            return _clientInstance.GetAvailableProductList(context);
        }

        public Dictionary<IUProductKeyEnum, string> GetReleaseGroupList(Dictionary<IUProductKeyEnum, Version> installedProductList)
        {
            return _clientInstance.GetReleaseGroupList(installedProductList);
        }

        public Product GetProductDetail(IUProductKeyEnum productKey, EnvironmentContext context)
        {
            return _clientInstance.GetProductDetail(productKey, context);
        }

        public ProductInfo GetProductInfo(IUProductKeyEnum productKey, string contextCode)
        {
            return _clientInstance.GetProductInfo(productKey, contextCode);
        }

        /// <summary>
        /// The service's bool is returned directly; a failed call does not turn into false but
        /// surfaces as the wrapped client's exception.
        /// </summary>
        public bool CheckReleaseExist(IUProductKeyEnum productKey, Version productVersion)
        {
            return _clientInstance.CheckReleaseExist(productKey, productVersion);
        }

        /// <summary>
        /// Installed product ids go out as one list and the results come back keyed by Guid, with
        /// no per-id check here.
        /// </summary>
        public Dictionary<Guid, List<ProductPatchInfo>> GetPatchList(List<Guid> installedProductIds, EnvironmentContext context)
        {
            return _clientInstance.GetPatchList(installedProductIds, context);
        }



        public Dictionary<IUProductKeyEnum, string> GetReleaseBuildNumber(Dictionary<IUProductKeyEnum, Version> productKeyVersions)
        {
            throw new System.NotImplementedException();
        }

        public Dictionary<IUComponentType, string> GetIUComponentBuildNumber(Dictionary<IUComponentType, Version> iuComponentVersions)
        {
            throw new System.NotImplementedException();
        }

        public string GetOPWelcomePackageSetupPath()
        {
            throw new System.NotImplementedException();
        }

        public string GetIUManagerVersion(IUManagerType iuManagerType)
        {
            return _clientInstance.GetIUManagerVersion(iuManagerType);
        }

        public string GetIUComponentVersion(IUComponentType iuComponentType)
        {
            return _clientInstance.GetIUComponentVersion(iuComponentType);
        }

        public string GetIUAddInComponentVersion(IUAddInComponentType iuAddInComponentType)
        {
            return _clientInstance.GetIUAddInComponentVersion(iuAddInComponentType);
        }

        public string GetIUComponentSetupPath(IUComponentType iuComponentType)
        {
            return _clientInstance.GetIUComponentSetupPath(iuComponentType);
        }

        public string GetInstalledDatabaseReleaseName()
        {
            return _clientInstance.GetInstalledDatabaseReleaseName();
        }

        public Dictionary<IUComponentType, List<ProductPatchInfo>> GetIUComponentPatchList(List<IUComponentType> iuComponentTypeList)
        {
            return _clientInstance.GetIUComponentPatchList(iuComponentTypeList);
        }

        /// <summary>
        /// Nothing is returned, so the caller learns of success only by the absence of an
        /// exception.
        /// </summary>
        public void UpdateServerProductConfiguration(string clientrProductShortName, Dictionary<string, string> variableList, bool centralOfficeFlag)
        {
            _clientInstance.UpdateServerProductConfiguration(clientrProductShortName, variableList, centralOfficeFlag);
        }

        /// <summary>
        /// Whether the node registers as a central office follows the caller's flag; the proxy does
        /// not call IsCentralOffice to check it.
        /// </summary>
        public void RegisterOfficeNode(EnvironmentContext context, bool centralOfficeFlg)
        {
            _clientInstance.RegisterOfficeNode(context, centralOfficeFlg);
        }

        public void RegisterOfficeNodeRelease(EnvironmentContext context, NodeReleaseInfo nodeReleaseInfo)
        {
            _clientInstance.RegisterOfficeNodeRelease(context, nodeReleaseInfo);
        }

        public void UnregisterOfficeNode(EnvironmentContext context)
        {
            _clientInstance.UnregisterOfficeNode(context);
        }

        public void UnregisterOfficeNodeRelease(EnvironmentContext context, string productToken)
        {
            _clientInstance.UnregisterOfficeNodeRelease(context, productToken);
        }

        public bool IsCentralOffice(EnvironmentContext context)
        {
            return _clientInstance.IsCentralOffice(context);
        }

        public bool CanUninstallProduct(IUProductKeyEnum productKey, EnvironmentContext context)
        {
            return _clientInstance.CanUninstallProduct(productKey, context);
        }

        /// <summary>
        /// Sends the whole release list in a single call, unlike RegisterOfficeNodeRelease, which
        /// sends one release at a time.
        /// </summary>
        public void SyncOfficeNodeRelease(EnvironmentContext context, List<NodeReleaseInfo> nodeReleaseInfoList)
        {
            _clientInstance.SyncOfficeNodeRelease(context, nodeReleaseInfoList);
        }

        public List<Version> GetIUManagerServerVersionList(Guid officeGuid)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Writes the name for the given office; GetOfficeName reads it back through the same
        /// client instance.
        /// </summary>
        public void UpdateOfficeName(Guid officeGuid, string officeName)
        {
            _clientInstance.UpdateOfficeName(officeGuid, officeName);
        }
        public string GetOfficeName(Guid officeGuid)
        {
            return _clientInstance.GetOfficeName(officeGuid);
        }

        public List<Office> GetAllOffice()
        {
            return _clientInstance.GetAllOffice();
        }

        /// <summary>
        /// The report call is not guarded, so a caller reporting an error from inside a catch block
        /// can get a second exception from here.
        /// </summary>
        public void ReportError(InstallUpdateErrorInfo installUpdateErrorInfo)
        {
            _clientInstance.ReportError(installUpdateErrorInfo);
        }

        public MELRILIX.Infrastructure.Services.ServiceHealth GetServiceHealth()
        {
            throw new System.NotImplementedException();
        }
        public bool ConfigureDocumentPortal(string portalLicenseType)
        {
            return _clientInstance.ConfigureDocumentPortal(portalLicenseType);
        }

        /// <summary>
        /// The bool is the service's own result, returned without further checks.
        /// </summary>
        public bool DeleteAllCurrentOfficePendingMaintenanceTasks(List<OfficePendingMaintenanceTaskInfo> officePendingMaintenanceTaskInfoList)
        {
            return _clientInstance.DeleteAllCurrentOfficePendingMaintenanceTasks(officePendingMaintenanceTaskInfoList);
        }

        public List<OfficePendingMaintenanceTaskInfo> GetAllCurrentOfficePendingMaintenanceTasks(Guid officeGuid)
        {
            return _clientInstance.GetAllCurrentOfficePendingMaintenanceTasks(officeGuid);
        }

        public bool RegisterPendingMaintenanceTask(OfficePendingMaintenanceTaskInfo officePendingMaintenanceTaskInfo)
        {
            return _clientInstance.RegisterPendingMaintenanceTask(officePendingMaintenanceTaskInfo);
        }

        /// <summary>
        /// The path string comes from the service as is and is not checked or combined with any
        /// local path here.
        /// </summary>
        public string GetRepositoryRootPath()
        {
            return _clientInstance.GetRepositoryRootPath();
        }

        public List<ProductInfo> GetDLMProductList(EnvironmentContext context)
        {
            return _clientInstance.GetDLMProductList(context);
        }
        public List<IUMediaDownloadInfo> GetMeadiaDownload(string accountNumber)
        {
            throw new NotImplementedException();
        }

        public string GetAvailableProductVersion(int iuProductKeyEnum)
        {
            throw new NotImplementedException();
        }
    }
}
