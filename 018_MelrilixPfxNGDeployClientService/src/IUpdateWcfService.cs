/*
 * Declares the request-reply WCF contract that a deploy client calls on this service: installing
 * and removing patches, MSIs and hotfixes, reading and saving product XML, pod and preference
 * data, editing registry keys, starting and stopping services, copying and deleting files, and
 * running programs. Every parameter and return type crosses the channel through WCF serialization,
 * so each one must stay serializable by the contract's serializer.
 */
using System;
using System.Collections.Generic;
using System.Configuration.Install;
using System.ServiceProcess;

namespace Melrilix.Pfx.NGDeploy.Client.Service.Update
{
    using System.ServiceModel;

    /// <summary>
    /// WCF exposes only members marked OperationContract; renaming or reordering parameters changes
    /// the message shape, and clients built against the old contract then fail.
    /// </summary>
    [ServiceContract]
    public interface IUpdateWcfService
    {
        /// <summary>
        /// A void operation still waits for the service's reply, because IsOneWay is not set, so an
        /// unhandled exception in the service reaches the caller as a fault.
        /// </summary>
        [OperationContract]
        void InstallUpdateOperation(string patchFile, Guid productCode, bool isLastPatch, string productInstallLocation, bool updateOfficeFrameworkPlugin);

        [OperationContract]
        void UnInstallUpdateOperation(Guid packageCode, Guid productCode);

        [OperationContract]
        void ExecuteHotfix();

        /// <summary>
        /// The bool result is the only success signal the contract returns; callers must check it.
        /// </summary>
        [OperationContract]
        bool SaveHotfixInfo(List<Shared.Helper.SaveHotfixInfo> saveHotfixInfoList);

        [OperationContract]
        bool InstallRootCertificate();

        [OperationContract]
        bool DeletePatchInfoXML();

        [OperationContract]
        void WriteInstallSource(Client.Common.InstallSourceMetaData installSourceInfo);

        [OperationContract]
        Client.Common.InstallSourceMetaData ReadInstallSource();

        /// <summary>
        /// Dictionary parameters are serialized as lists of key/value pairs, so keys must be unique
        /// on the sending side.
        /// </summary>
        [OperationContract]
        void CopyLocalPacakgeToInstallCache(Dictionary<string, string> missingFileList);

        [OperationContract]
        Client.Common.Products ReadProductXML(string productName);

        [OperationContract]
        void SaveProductXMLToSetupLocation(Client.Common.Products productData, string productName, string destinationPath);

        [OperationContract]
        void SaveMultiProductXMLs(List<string> fullXMLFilePaths, string productName, string destinationPath);

        [OperationContract]
        void WriteToRegistry(string subkey, string value);

        [OperationContract]
        void DeleteFromRegistry(string subkey);

        /// <summary>
        /// The credentials travel in the message body as plain string parameters, like every other
        /// argument.
        /// </summary>
        [OperationContract]
        bool StartService(string serviceName, string machineName, string userName, string passWord);

        [OperationContract]
        bool StopService(string serviceName, string machineName, string userName, string passWord);

        /// <summary>
        /// Unlike StartService and StopService, this operation takes no credentials.
        /// </summary>
        [OperationContract]
        bool RestartService(string serviceName, string machineName);

        /// <summary>
        /// Adding an overload with the same name would need a distinct Name in OperationContract,
        /// since WCF requires unique operation names.
        /// </summary>
        [OperationContract]
        bool DeleteFileWithPrivilege(string fileType, string fileNameorPath, Shared.Helper.EnvironmentContext context);

        [OperationContract]
        void UnInstallMSI(string productCode);

        [OperationContract]
        void RunApllication(string path, string argument, Shared.Helper.EnvironmentContext context);

        [OperationContract]
        bool SaveProductDataInfoIsolatedStorage(string fileName, Client.Common.ProductDataList productdataList);

        [OperationContract]
        Client.Common.ProductDataList GetProductDataFromIsolatedStorage(string fileName);

        [OperationContract]
        Client.Common.Products GetMultiProductXMLs(List<string> fullXMLFilePaths);

        [OperationContract]
        void CopyFolder(string sourceFolder, string destinationFolder);

        [OperationContract]
        bool UpdateIISConfiguration(string sourceDir, string targetDir);
        
        [OperationContract]
        void RunIUmanagerApllication(string path, string argument, Shared.Helper.EnvironmentContext context);
        
        [OperationContract]
        bool UninstallPatch(string patchGuid, string productGuid, string productName);

        [OperationContract]
        bool SetProductInstallEnvironmentKey(bool isReset);

        /// <summary>
        /// The pods data is sent as one serialized object on each call.
        /// </summary>
        [OperationContract]
        bool UpdatePod(List<string> filePathList, string token, string newValue, bool isRepair, Client.Common.AvailablePodsData availablePods, Shared.Helper.EnvironmentContext context);

        [OperationContract]
        bool SavePreferences(Client.Common.PreferenceManager preferences);

        [OperationContract]
        void RepairProducts(Dictionary<string, Guid> repairProductList);

        [OperationContract]
        bool SaveAvailablePodsData(Client.Common.AvailablePodsData availablePods);

        [OperationContract]
        void CopyProxyOverrideFiles(Dictionary<string, List<string>> copyFileList);
        
        /// <summary>
        /// Returns a bool so the caller can tell whether stopping the install process succeeded.
        /// </summary>
        [OperationContract]
        bool StopInstallProcess();
    }

}
