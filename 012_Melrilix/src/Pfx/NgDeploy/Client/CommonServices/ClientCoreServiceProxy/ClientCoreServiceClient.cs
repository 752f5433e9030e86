namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.ClientCoreServiceProxy {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ClientCoreServiceClient : System.ServiceModel.ClientBase<Melrilix.Pfx.NgDeploy.Client.CommonServices.ClientCoreServiceProxy.IClientCoreService>, Melrilix.Pfx.NgDeploy.Client.CommonServices.ClientCoreServiceProxy.IClientCoreService {
        
        public ClientCoreServiceClient() {
        }
        
        public ClientCoreServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ClientCoreServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ClientCoreServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ClientCoreServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public MELRILIX.Infrastructure.Services.ServiceHealth GetServiceHealth() {
            return base.Channel.GetServiceHealth();
        }

        public Melrilix.Pfx.NGDeploy.Shared.Helper.IUProxyProductInfo GetIUProxyProductInfo(Melrilix.Pfx.NGDeploy.Shared.Helper.IUComponentType iuComponentType, string iuComponentVersion, System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum> iuProductKeyEnumList, string contextCode) {
            return base.Channel.GetIUProxyProductInfo(iuComponentType, iuComponentVersion, iuProductKeyEnumList, contextCode);
        }
        
        public Melrilix.Pfx.NGDeploy.Shared.Helper.SyncProductInfo GetSyncProductInfo(Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context) {
            return base.Channel.GetSyncProductInfo(context);
        }
        
        public Melrilix.Pfx.NGDeploy.Shared.Helper.SyncProductInfo GetAllSyncProductInfo(Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context) {
            return base.Channel.GetAllSyncProductInfo(context);
        }
        
        public System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.ProductInfo> GetProductList(string accountNumber, Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context) {
            return base.Channel.GetProductList(accountNumber, context);
        }
        
        public System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.ProductInfo> GetProductInfoList(string contextCode, System.Guid officeGuid) {
            return base.Channel.GetProductInfoList(contextCode, officeGuid);
        }
        
        public System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.ProductInfo> GetAvailableProductList(Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context) {
            return base.Channel.GetAvailableProductList(context);
        }
        
        public System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.ProductPatchInfo>> GetPatchList(System.Collections.Generic.List<System.Guid> installedProductCodes, Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context) {
            return base.Channel.GetPatchList(installedProductCodes, context);
        }
        
        public Melrilix.Pfx.NGDeploy.Shared.Helper.Product GetProductDetail(Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum productKey, Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context) {
            return base.Channel.GetProductDetail(productKey, context);
        }
        
        public Melrilix.Pfx.NGDeploy.Shared.Helper.ProductInfo GetProductInfo(Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum productKey, string contextCode) {
            return base.Channel.GetProductInfo(productKey, contextCode);
        }
        
        public bool CanUninstallProduct(Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum productKey, Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context) {
            return base.Channel.CanUninstallProduct(productKey, context);
        }

        public bool CheckReleaseExist(Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum productKey, System.Version productVersion) {
            return base.Channel.CheckReleaseExist(productKey, productVersion);
        }
        
        public System.Collections.Generic.Dictionary<Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum, string> GetReleaseGroupList(System.Collections.Generic.Dictionary<Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum, System.Version> installedProductList) {
            return base.Channel.GetReleaseGroupList(installedProductList);
        }
        
        public System.Collections.Generic.Dictionary<Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum, string> GetReleaseBuildNumber(System.Collections.Generic.Dictionary<Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum, System.Version> productKeyVersions) {
            return base.Channel.GetReleaseBuildNumber(productKeyVersions);
        }
        
        public System.Collections.Generic.Dictionary<Melrilix.Pfx.NGDeploy.Shared.Helper.IUComponentType, string> GetIUComponentBuildNumber(System.Collections.Generic.Dictionary<Melrilix.Pfx.NGDeploy.Shared.Helper.IUComponentType, System.Version> iuComponentVersions) {
            return base.Channel.GetIUComponentBuildNumber(iuComponentVersions);
        }
        
        public string GetOPWelcomePackageSetupPath() {
            return base.Channel.GetOPWelcomePackageSetupPath();
        }
        
        public string GetIUManagerVersion(Melrilix.Pfx.NGDeploy.Shared.Helper.IUManagerType iuManagerType) {
            return base.Channel.GetIUManagerVersion(iuManagerType);
        }
        
        public string GetIUComponentVersion(Melrilix.Pfx.NGDeploy.Shared.Helper.IUComponentType iuComponentType) {
            return base.Channel.GetIUComponentVersion(iuComponentType);
        }
        
        public string GetIUAddInComponentVersion(Melrilix.Pfx.NGDeploy.Shared.Helper.IUAddInComponentType iuAddInComponentType) {
            return base.Channel.GetIUAddInComponentVersion(iuAddInComponentType);
        }

        public string GetIUComponentSetupPath(Melrilix.Pfx.NGDeploy.Shared.Helper.IUComponentType iuComponentType) {
            return base.Channel.GetIUComponentSetupPath(iuComponentType);
        }
        
        public string GetInstalledDatabaseReleaseName() {
            return base.Channel.GetInstalledDatabaseReleaseName();
        }
        
        public System.Collections.Generic.Dictionary<Melrilix.Pfx.NGDeploy.Shared.Helper.IUComponentType, System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.ProductPatchInfo>> GetIUComponentPatchList(System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.IUComponentType> iuComponentTypeList) {
            return base.Channel.GetIUComponentPatchList(iuComponentTypeList);
        }
        
        public void RegisterOfficeNode(Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context, bool centralOfficeFlg) {
            base.Channel.RegisterOfficeNode(context, centralOfficeFlg);
        }
        
        public void UnregisterOfficeNode(Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context) {
            base.Channel.UnregisterOfficeNode(context);
        }
        
        public void RegisterOfficeNodeRelease(Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context, Melrilix.Pfx.NGDeploy.Shared.Helper.NodeReleaseInfo nodeReleaseInfo) {
            base.Channel.RegisterOfficeNodeRelease(context, nodeReleaseInfo);
        }
        
        public void UnregisterOfficeNodeRelease(Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context, string productToken) {
            base.Channel.UnregisterOfficeNodeRelease(context, productToken);
        }
        
        public bool IsCentralOffice(Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context) {
            return base.Channel.IsCentralOffice(context);
        }

        public void SyncOfficeNodeRelease(Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context, System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.NodeReleaseInfo> nodeReleaseInfoList) {
            base.Channel.SyncOfficeNodeRelease(context, nodeReleaseInfoList);
        }
        
        public System.Collections.Generic.List<System.Version> GetIUManagerServerVersionList(System.Guid officeGuid) {
            return base.Channel.GetIUManagerServerVersionList(officeGuid);
        }
        
        public void UpdateOfficeName(System.Guid officeGuid, string officeName) {
            base.Channel.UpdateOfficeName(officeGuid, officeName);
        }
        
        public string GetOfficeName(System.Guid officeGuid) {
            return base.Channel.GetOfficeName(officeGuid);
        }
        
        public System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.Office> GetAllOffice() {
            return base.Channel.GetAllOffice();
        }

        public void ReportError(Melrilix.Pfx.NGDeploy.Shared.Helper.InstallUpdateErrorInfo installUpdateErrorInfo) {
            base.Channel.ReportError(installUpdateErrorInfo);
        }

        
        public bool ConfigureDocumentPortal(string portalLicenseType) {
            return base.Channel.ConfigureDocumentPortal(portalLicenseType);
        }
        
        public void UpdateServerProductConfiguration(string clientrProductShortName, System.Collections.Generic.Dictionary<string, string> variableList, bool centralOfficeFlag) {
            base.Channel.UpdateServerProductConfiguration(clientrProductShortName, variableList, centralOfficeFlag);
        }

        public bool RegisterPendingMaintenanceTask(Melrilix.Pfx.NGDeploy.Shared.Helper.OfficePendingMaintenanceTaskInfo officePendingMaintenanceTaskInfo) {
            return base.Channel.RegisterPendingMaintenanceTask(officePendingMaintenanceTaskInfo);
        }
        

        
        public System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.OfficePendingMaintenanceTaskInfo> GetAllCurrentOfficePendingMaintenanceTasks(System.Guid officeGuid) {
            return base.Channel.GetAllCurrentOfficePendingMaintenanceTasks(officeGuid);
        }
        
        public bool DeleteAllCurrentOfficePendingMaintenanceTasks(System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.OfficePendingMaintenanceTaskInfo> officePendingMaintenanceTaskInfoList) {
            return base.Channel.DeleteAllCurrentOfficePendingMaintenanceTasks(officePendingMaintenanceTaskInfoList);
        }
        
        public string GetRepositoryRootPath() {
            return base.Channel.GetRepositoryRootPath();
        }

        public System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.ProductInfo> GetDLMProductList(Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context) {
            return base.Channel.GetDLMProductList(context);
        }
    }
}
