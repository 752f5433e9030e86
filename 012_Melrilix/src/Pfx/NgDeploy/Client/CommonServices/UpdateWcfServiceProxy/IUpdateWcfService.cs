namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.UpdateWcfServiceProxy {
    using Melrilix.ProSystemFx.Security.Sso;
    
    
    /// <summary>
    /// Client contract for the update service. The server matches each call by its Action URI, so
    /// renaming a method or parameter here alone leaves the action strings pointing at the old
    /// operation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="UpdateWcfServiceProxy.IUpdateWcfService")]
    public interface IUpdateWcfService {
        
        /// <summary>
        /// Action and ReplyAction must match the service's contract exactly; a mismatch makes the
        /// call fail at dispatch rather than at compile time.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/InstallUpdateOperation", ReplyAction="http://tempuri.org/IUpdateWcfService/InstallUpdateOperationResponse")]
        void InstallUpdateOperation(string patchFile, System.Guid productCode, bool isLastPatch, string productInstallLocation, bool updateOfficeFrameworkPlugin);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/UnInstallUpdateOperation", ReplyAction="http://tempuri.org/IUpdateWcfService/UnInstallUpdateOperationResponse")]
        void UnInstallUpdateOperation(System.Guid packageCode, System.Guid productCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/ExecuteHotfix", ReplyAction="http://tempuri.org/IUpdateWcfService/ExecuteHotfixResponse")]
        void ExecuteHotfix();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/SaveHotfixInfo", ReplyAction="http://tempuri.org/IUpdateWcfService/SaveHotfixInfoResponse")]
        bool SaveHotfixInfo(System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.SaveHotfixInfo> saveHotfixInfoList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/InstallRootCertificate", ReplyAction="http://tempuri.org/IUpdateWcfService/InstallRootCertificateResponse")]
        bool InstallRootCertificate();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/DeletePatchInfoXML", ReplyAction="http://tempuri.org/IUpdateWcfService/DeletePatchInfoXMLResponse")]
        bool DeletePatchInfoXML();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/WriteInstallSource", ReplyAction="http://tempuri.org/IUpdateWcfService/WriteInstallSourceResponse")]
        void WriteInstallSource(Melrilix.Pfx.NGDeploy.Client.Common.InstallSourceMetaData installSourceInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/ReadInstallSource", ReplyAction="http://tempuri.org/IUpdateWcfService/ReadInstallSourceResponse")]
        Melrilix.Pfx.NGDeploy.Client.Common.InstallSourceMetaData ReadInstallSource();
        
        /// <summary>
        /// The misspelled operation name is part of the wire contract and must stay as the service
        /// declares it.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/CopyLocalPacakgeToInstallCache", ReplyAction="http://tempuri.org/IUpdateWcfService/CopyLocalPacakgeToInstallCacheResponse")]
        void CopyLocalPacakgeToInstallCache(System.Collections.Generic.Dictionary<string, string> missingFileList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/ReadProductXML", ReplyAction="http://tempuri.org/IUpdateWcfService/ReadProductXMLResponse")]
        Melrilix.Pfx.NGDeploy.Client.Common.Products ReadProductXML(string productName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/GetMultiProductXMLs", ReplyAction="http://tempuri.org/IUpdateWcfService/GetMultiProductXMLsResponse")]
        Melrilix.Pfx.NGDeploy.Client.Common.Products GetMultiProductXMLs(System.Collections.Generic.List<string> fullXMLFilePaths);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/SaveProductXMLToSetupLocation", ReplyAction="http://tempuri.org/IUpdateWcfService/SaveProductXMLToSetupLocationResponse")]
        void SaveProductXMLToSetupLocation(Melrilix.Pfx.NGDeploy.Client.Common.Products productData, string productName, string destinationPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/SaveMultiProductXMLs", ReplyAction="http://tempuri.org/IUpdateWcfService/SaveMultiProductXMLsResponse")]
        void SaveMultiProductXMLs(System.Collections.Generic.List<string> fullXMLFilePaths, string productName, string destinationPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/WriteToRegistry", ReplyAction="http://tempuri.org/IUpdateWcfService/WriteToRegistryResponse")]
        void WriteToRegistry(string subkey, string value);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/DeleteFromRegistry", ReplyAction="http://tempuri.org/IUpdateWcfService/DeleteFromRegistryResponse")]
        void DeleteFromRegistry(string subkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/StartService", ReplyAction="http://tempuri.org/IUpdateWcfService/StartServiceResponse")]
        bool StartService(string serviceName, string machineName, string userName, string passWord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/StopService", ReplyAction="http://tempuri.org/IUpdateWcfService/StopServiceResponse")]
        bool StopService(string serviceName, string machineName, string userName, string passWord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/RestartService", ReplyAction="http://tempuri.org/IUpdateWcfService/RestartServiceResponse")]
        bool RestartService(string serviceName, string machineName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/DeleteFileWithPrivilege", ReplyAction="http://tempuri.org/IUpdateWcfService/DeleteFileWithPrivilegeResponse")]
        bool DeleteFileWithPrivilege(string fileType, string fileNameorPath, Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/UnInstallMSI", ReplyAction="http://tempuri.org/IUpdateWcfService/UnInstallMSIResponse")]
        void UnInstallMSI(string productCode);
        
        /// <summary>
        /// The misspelled name is carried in the Action URI, so correcting it on the client alone
        /// breaks the call.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/RunApllication", ReplyAction="http://tempuri.org/IUpdateWcfService/RunApllicationResponse")]
        void RunApllication(string path, string argument, Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/RunIUmanagerApllication", ReplyAction="http://tempuri.org/IUpdateWcfService/RunIUmanagerApllicationResponse")]
        void RunIUmanagerApllication(string path, string argument, Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/SaveProductDataInfoIsolatedStorage", ReplyAction="http://tempuri.org/IUpdateWcfService/SaveProductDataInfoIsolatedStorageResponse")]
        bool SaveProductDataInfoIsolatedStorage(string fileName, Melrilix.Pfx.NGDeploy.Client.Common.ProductDataList productdataList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/GetProductDataFromIsolatedStorage", ReplyAction="http://tempuri.org/IUpdateWcfService/GetProductDataFromIsolatedStorageResponse")]
        Melrilix.Pfx.NGDeploy.Client.Common.ProductDataList GetProductDataFromIsolatedStorage(string fileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/CopyFolder", ReplyAction="http://tempuri.org/IUpdateWcfService/CopyFolderResponse")]
        void CopyFolder(string sourceFolder, string destinationFolder);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/UpdateIISConfiguration", ReplyAction="http://tempuri.org/IUpdateWcfService/UpdateIISConfigurationResponse")]
        bool UpdateIISConfiguration(string sourceDir, string targetDir);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/UninstallPatch", ReplyAction="http://tempuri.org/IUpdateWcfService/UninstallPatchResponse")]
        bool UninstallPatch(string patchGuid, string productGuid, string productName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/SetProductInstallEnvironmentKey", ReplyAction="http://tempuri.org/IUpdateWcfService/SetProductInstallEnvironmentKeyResponse")]
        bool SetProductInstallEnvironmentKey(bool isReset);
        
        /// <summary>
        /// All six arguments travel in one message, so a large file list or pods payload counts
        /// toward the binding's message size limit.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/UpdatePod", ReplyAction="http://tempuri.org/IUpdateWcfService/UpdatePodResponse")]
        bool UpdatePod(System.Collections.Generic.List<string> filePathList, string token, string newValue, bool isRepair, Melrilix.Pfx.NGDeploy.Client.Common.AvailablePodsData availablePods, Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/SavePreferences", ReplyAction="http://tempuri.org/IUpdateWcfService/SavePreferencesResponse")]
        bool SavePreferences(Melrilix.Pfx.NGDeploy.Client.Common.PreferenceManager preferences);
        
        /// <summary>
        /// Dictionary keys are unique, so one request can carry each key once only.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/RepairProducts", ReplyAction="http://tempuri.org/IUpdateWcfService/RepairProductsResponse")]
        void RepairProducts(System.Collections.Generic.Dictionary<string, System.Guid> repairProductList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/SaveAvailablePodsData", ReplyAction="http://tempuri.org/IUpdateWcfService/SaveAvailablePodsDataResponse")]
        bool SaveAvailablePodsData(Melrilix.Pfx.NGDeploy.Client.Common.AvailablePodsData availablePods);
        
        /// <summary>
        /// Each key maps to a list of strings; an empty list still serializes and reaches the
        /// service.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/CopyProxyOverrideFiles", ReplyAction="http://tempuri.org/IUpdateWcfService/CopyProxyOverrideFilesResponse")]
        void CopyProxyOverrideFiles(System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> copyFileList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/StopInstallProcess", ReplyAction="http://tempuri.org/IUpdateWcfService/StopInstallProcessResponse")]
        bool StopInstallProcess();
    }
}
