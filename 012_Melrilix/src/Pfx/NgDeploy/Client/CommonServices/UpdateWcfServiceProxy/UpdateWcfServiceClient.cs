namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.UpdateWcfServiceProxy {
    using System.Diagnostics;
    using System;
    using System.Collections.Generic;
    using Melrilix.Pfx.NGDeploy.Shared.Helper;
    using Melrilix.Pfx.NGDeploy.Client.Common;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UpdateWcfServiceClient : System.ServiceModel.ClientBase<IUpdateWcfService>, IUpdateWcfService {
        
        /// <remarks/>
        public UpdateWcfServiceClient() {
        }
        
        /// <remarks/>
        public UpdateWcfServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public UpdateWcfServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public UpdateWcfServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public UpdateWcfServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public void InstallUpdateOperation(string patchFile, System.Guid productCode, bool isLastPatch, string productInstallLocation, bool updateOfficeFrameworkPlugin) {
            base.Channel.InstallUpdateOperation(patchFile, productCode, isLastPatch, productInstallLocation, updateOfficeFrameworkPlugin);
        }
        
        /// <remarks/>
        public void UnInstallUpdateOperation(System.Guid packageCode, System.Guid productCode) {
            base.Channel.UnInstallUpdateOperation(packageCode, productCode);
        }
        
        /// <remarks/>
        public void ExecuteHotfix() {
            base.Channel.ExecuteHotfix();
        }
        
        /// <remarks/>
        public bool SaveHotfixInfo(System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.SaveHotfixInfo> saveHotfixInfoList) {
            return base.Channel.SaveHotfixInfo(saveHotfixInfoList);
        }
        
        /// <remarks/>
        public bool InstallRootCertificate() {
            return base.Channel.InstallRootCertificate();
        }
        
        /// <remarks/>
        public bool StopInstallProcess() {
            return base.Channel.StopInstallProcess();
        }
        
        /// <remarks/>
        public bool DeletePatchInfoXML() {
            return base.Channel.DeletePatchInfoXML();
        }
        
        /// <remarks/>
        public void WriteInstallSource(Melrilix.Pfx.NGDeploy.Client.Common.InstallSourceMetaData installSourceInfo) {
            base.Channel.WriteInstallSource(installSourceInfo);
        }
        
        /// <remarks/>
        public Melrilix.Pfx.NGDeploy.Client.Common.InstallSourceMetaData ReadInstallSource() {
            return base.Channel.ReadInstallSource();
        }
        
        /// <remarks/>
        public void CopyLocalPacakgeToInstallCache(System.Collections.Generic.Dictionary<string, string> missingFileList) {
            base.Channel.CopyLocalPacakgeToInstallCache(missingFileList);
        }
        
        /// <remarks/>
        public Melrilix.Pfx.NGDeploy.Client.Common.Products ReadProductXML(string productName) {
            return base.Channel.ReadProductXML(productName);
        }
        
        /// <remarks/>
        public Melrilix.Pfx.NGDeploy.Client.Common.Products GetMultiProductXMLs(System.Collections.Generic.List<string> fullXMLFilePaths) {
            return base.Channel.GetMultiProductXMLs(fullXMLFilePaths);
        }
        
        /// <remarks/>
        public void SaveProductXMLToSetupLocation(Melrilix.Pfx.NGDeploy.Client.Common.Products productData, string productName, string destinationPath) {
            base.Channel.SaveProductXMLToSetupLocation(productData, productName, destinationPath);
        }
        
        /// <remarks/>
        public void SaveMultiProductXMLs(System.Collections.Generic.List<string> fullXMLFilePaths, string productName, string destinationPath) {
            base.Channel.SaveMultiProductXMLs(fullXMLFilePaths, productName, destinationPath);
        }
        
        /// <remarks/>
        public void WriteToRegistry(string subkey, string value) {
            base.Channel.WriteToRegistry(subkey, value);
        }
        
        /// <remarks/>
        public void DeleteFromRegistry(string subkey) {
            base.Channel.DeleteFromRegistry(subkey);
        }
        
        /// <remarks/>
        public bool StartService(string serviceName, string machineName, string userName, string passWord) {
            return base.Channel.StartService(serviceName, machineName, userName, passWord);
        }
        
        /// <remarks/>
        public bool StopService(string serviceName, string machineName, string userName, string passWord) {
            return base.Channel.StopService(serviceName, machineName, userName, passWord);
        }
        
        /// <remarks/>
        public bool RestartService(string serviceName, string machineName) {
            return base.Channel.RestartService(serviceName, machineName);
        }
        
        /// <remarks/>
        public bool DeleteFileWithPrivilege(string fileType, string fileNameorPath, Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context) {
            return base.Channel.DeleteFileWithPrivilege(fileType, fileNameorPath, context);
        }
        
        /// <remarks/>
        public void UnInstallMSI(string productCode) {
            base.Channel.UnInstallMSI(productCode);
        }
        
        /// <remarks/>
        public void RunApllication(string path, string argument, Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context) {
            base.Channel.RunApllication(path, argument, context);
        }
        
        /// <remarks/>
        public void RunIUmanagerApllication(string path, string argument, Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context) {
            base.Channel.RunIUmanagerApllication(path, argument, context);
        }
        
        /// <remarks/>
        public bool SaveProductDataInfoIsolatedStorage(string fileName, Melrilix.Pfx.NGDeploy.Client.Common.ProductDataList productdataList) {
            return base.Channel.SaveProductDataInfoIsolatedStorage(fileName, productdataList);
        }
        
        /// <remarks/>
        public Melrilix.Pfx.NGDeploy.Client.Common.ProductDataList GetProductDataFromIsolatedStorage(string fileName) {
            return base.Channel.GetProductDataFromIsolatedStorage(fileName);
        }
        
        /// <remarks/>
        public void CopyFolder(string sourceFolder, string destinationFolder) {
            base.Channel.CopyFolder(sourceFolder, destinationFolder);
        }
        
        /// <remarks/>
        public bool UpdateIISConfiguration(string sourceDir, string targetDir) {
            return base.Channel.UpdateIISConfiguration(sourceDir, targetDir);
        }
        
        /// <remarks/>
        public bool UninstallPatch(string patchGuid, string productGuid, string productName) {
            return base.Channel.UninstallPatch(patchGuid, productGuid, productName);
        }
        
        /// <remarks/>
        public bool SetProductInstallEnvironmentKey(bool isReset) {
            return base.Channel.SetProductInstallEnvironmentKey(isReset);
        }

        public bool SaveAvailablePodsData(Melrilix.Pfx.NGDeploy.Client.Common.AvailablePodsData availablePods)
        {
            return base.Channel.SaveAvailablePodsData(availablePods);
        }

        public bool UpdatePod(System.Collections.Generic.List<string> filePathList, string token, string newValue, bool isRepair, AvailablePodsData availablePods, EnvironmentContext context)
        {
            return base.Channel.UpdatePod(filePathList, token, newValue, isRepair, availablePods, context);
        }

        public bool SavePreferences(PreferenceManager preferences)
        {
            return base.Channel.SavePreferences(preferences);
        }

        public void RepairProducts(Dictionary<string, Guid> repairProductList)
        {
            base.Channel.RepairProducts(repairProductList);
        }

        public void CopyProxyOverrideFiles(Dictionary<string, List<string>> copyFileList)
        {
            base.Channel.CopyProxyOverrideFiles(copyFileList);
        }
    }
}
