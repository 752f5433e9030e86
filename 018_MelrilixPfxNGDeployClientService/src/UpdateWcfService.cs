using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Common.Helper;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using System;
using System.Collections.Generic;
using System.IO;

namespace Melrilix.Pfx.NGDeploy.Client.Service.Update
{
    /// <summary>
    /// UpdateWcfService Class
    /// </summary>
    public class UpdateWcfService : IUpdateWcfService
    {
        #region IUpdateWcfService Members

        /// <summary>
        /// InstallOperation method
        /// </summary>
        /// <param name="patchFile">Patch File Name</param>
        /// <param name="productCode">Product Code</param>
        /// <param name="isLastPatch">Is Last Patch</param>
        /// <param name="productInstallLocation">Product Install Location</param>
        /// <param name="updateOfficeFrameworkPlugin">Update Office Framework Plugin</param>
        public void InstallUpdateOperation(string patchFile, System.Guid productCode, bool isLastPatch, string productInstallLocation, bool updateOfficeFrameworkPlugin)
        {
            // None of the pass-through operations in this class catch exceptions. An exception
            // thrown by UpdateManager goes straight back to the caller of the service operation
            // instead of turning into a false result.
            UpdateManager.Instance.InstallUpdate(patchFile, productCode, isLastPatch, productInstallLocation, updateOfficeFrameworkPlugin);
            return;
        }
        /// <summary>
        /// UnInstallUpdateOperation method
        /// </summary>
        /// <param name="productCode">Product Code</param>
        public void UnInstallUpdateOperation(System.Guid packageCode, System.Guid productCode)
        {
            // The package code comes first and the product code second. Both are Guids, so
            // swapping them still compiles but passes the wrong identifiers.
            UpdateManager.Instance.UnInstallUpdate(packageCode, productCode);
            return;
        }

        /// <summary>
        /// Executes Hotfix located at the downloads folder
        /// </summary>
        public void ExecuteHotfix()
        {
            // Takes no arguments and returns nothing, so the client gets no result back. Any
            // failure shows up only as an exception from the hotfix manager.
            HotFixManager.GetHotFixManager().ExecuteHotfix();
        }

        /// <summary>
        /// Saves the Hotfix Information in the Hotfix info xml file
        /// </summary>
        /// <param name="saveHotfixInfoList"></param>
        /// <returns></returns>
        public bool SaveHotfixInfo(List<SaveHotfixInfo> saveHotfixInfoList)
        {
            // Tag passed to the error log so that entries from this operation can be found.
            string method = "UpdateWcfService:SaveHotfixInfo";
            bool result = false;
            // Any exception from the hotfix manager is caught and logged, and the method then
            // returns false. The caller cannot tell a failed save from an exception, and no fault
            // reaches the client for this operation.
            try
            {
                // Only this call sits inside the try, so the result stays false unless
                // SaveHotfixInfo returns normally.
                result = HotFixManager.GetHotFixManager().SaveHotfixInfo(saveHotfixInfoList);
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog(method, String.Format("EXCEPTION: {0}", ex.ToString()));
            }
            return result;
        }

        /// <summary>
        /// Used to install the root certificate to updater
        /// </summary>
        public bool InstallRootCertificate()
        {
            return UpdateManager.Instance.InstallRootCertificate();
        }

        /// <summary>
        /// Delete the Patch Data XMLs
        /// </summary>
        /// <returns></returns>
        public bool DeletePatchInfoXML()
        {
            return UpdateManager.Instance.DeletePatchInfoXML();
        }

        /// <summary>
        /// To Write Install Source to registry
        /// </summary>
        /// <param name="installSourceInfo">Install Source Metadata</param>
        public void WriteInstallSource(InstallSourceMetaData installSourceInfo)
        {
            UpdateManager.Instance.WriteInstallSource(installSourceInfo);
        }

        /// <summary>
        /// To Read Install Source
        /// </summary>
        /// <returns>InstallSourceMetaData</returns>
        public InstallSourceMetaData ReadInstallSource()
        {
            return UpdateManager.Instance.ReadInstallSource();
        }

        /// <summary>
        /// To copy local package from repository path to download folder
        /// </summary>
        /// <param name="missingFileList">Missing File Download Path</param>
        public void CopyLocalPacakgeToInstallCache(Dictionary<string, string> missingFileList)
        {
            // The dictionary is passed on as received. An empty or null dictionary is handled, or
            // rejected, by UpdateManager, not here.
            UpdateManager.Instance.CopyLocalPacakgeToInstallCache(missingFileList);
        }

        /// <summary>
        /// To Read Product XML
        /// </summary>
        /// <param name="productName">Product Name</param>
        /// <returns>Products</returns>
        public Products ReadProductXML(string productName)
        {
            return UpdateManager.Instance.ReadProductXML(productName);
        }

        /// <summary>
        /// To Save Product XML
        /// </summary>
        /// <param name="productData">Products</param>
        /// <param name="productName">Product Name</param>
        /// <param name="destinationPath">Destination Path</param>
        public void SaveProductXMLToSetupLocation(Products productData, string productName, string destinationPath)
        {
            UpdateManager.Instance.SaveProductXMLToSetupLocation(productData, productName, destinationPath);
        }

        /// <summary>
        /// WriteToRegistry method
        /// </summary>
        /// <param name="subkey">subkey</param>
        /// <param name="value">value</param>
        public void WriteToRegistry(string subkey, string value)
        {
            UpdateManager.Instance.WriteToRegistry(subkey, value);
        }

        /// <summary>
        /// DeleteFromRegistry method
        /// </summary>
        /// <param name="subkey">subkey</param>
        public void DeleteFromRegistry(string subkey)
        {
            UpdateManager.Instance.DeleteFromRegistry(subkey);
        }

        /// <summary>
        /// StartService method
        /// </summary>
        /// <param name="serviceName">Service Name</param>
        /// <param name="machineName">Machine Name</param>
        /// <param name="userName">UserName</param>
        /// <param name="passWord">PassWord</param>
        /// <returns>True if sucessfully start service else false.</returns>
        public bool StartService(string serviceName, string machineName, string userName, string passWord)
        {
            // The user name and password are forwarded unchanged as plain strings. This class
            // neither checks nor stores them.
            return UpdateManager.Instance.StartService(serviceName, machineName, userName, passWord);
        }

        /// <summary>
        /// StopService method
        /// </summary>
        /// <param name="serviceName">Service Name</param>
        /// <param name="machineName">Machine Name</param>
        /// <param name="userName">UserName</param>
        /// <param name="passWord">PassWord</param>
        /// <returns>True if sucessfully stop service else false.</returns>
        public bool StopService(string serviceName, string machineName, string userName, string passWord)
        {
            return UpdateManager.Instance.StopService(serviceName, machineName, userName, passWord);
        }
        /// <summary>
        /// RestartService method
        /// </summary>
        /// <param name="serviceName">serviceName</param>
        /// <param name="machineName">machineName</param>
        /// <returns>return true if sucessfully else returns false </returns>
        public bool RestartService(string serviceName, string machineName)
        {
            // Unlike StartService and StopService, this operation takes no user name or password,
            // so only serviceName and machineName are forwarded.
            return UpdateManager.Instance.RestartService(serviceName, machineName);
        }

        /// <summary>
        /// DeleteFileWithPrivilege method
        /// </summary>
        /// <param name="fileType">fileType</param>
        /// <param name="fileNameorPath">fileNameorPath</param>
        /// <returns>True if delete successfully else returns false.</returns>
        public bool DeleteFileWithPrivilege(string fileType, string fileNameorPath, EnvironmentContext context)
        {
            // Stays false unless the delete call returns. A bad file type name and an exception
            // thrown by the delete both give the caller false, with the detail only in the error
            // log.
            bool retVal = false;
            // The log tag here is the bare method name, while SaveHotfixInfo puts the class name
            // in front of its tag. Searches of the error log need to allow for both forms.
            string methodName = "DeleteFileWithPrivilege";
            try
            {
                // Enum.Parse is case-sensitive here. It throws on a null, empty or unknown name,
                // and those cases end in the catch below. A numeric string such as "7" parses even
                // when no member has that value, so it reaches DeleteFileWithPrivilege as an
                // undefined file type.
                IsolatedStorageHelper.FileTypeEnum FileTypeEnum = (IsolatedStorageHelper.FileTypeEnum)Enum.Parse(typeof(IsolatedStorageHelper.FileTypeEnum), fileType);
                // The parsed enum value, the original path string and the context go through
                // unchanged. Checking the path is left to UpdateManager.
                retVal = UpdateManager.Instance.DeleteFileWithPrivilege(FileTypeEnum, fileNameorPath, context);
            }
            catch (Exception ex)
            {
                // ex.ToString() records the exception type, message, stack trace and any inner
                // exceptions, so the log line can span several lines.
                LogHelper.LogHelperInstance.WriteErrorLog(methodName, String.Format("EXCEPTION: {0}", ex.ToString()));
            }
            return retVal;
        }

        /// <summary>
        /// To Uninstall MSI
        /// </summary>
        /// <param name="productCode">Product Code</param>
        public void UnInstallMSI(string productCode)
        {
            UpdateManager.Instance.UnInstallMSI(productCode);
        }

        /// <summary>
        /// To Run Application
        /// </summary>
        /// <param name="path">File Name</param>
        /// <param name="argument">Argument List</param>
        public void RunApllication(string path, string argument, EnvironmentContext context)
        {
            UpdateManager.Instance.RunApllication(path, argument, context);
        }

        /// <summary>
        /// To Save Product Data 
        /// </summary>
        /// <param name="fileName">File Name</param>
        /// <param name="productdataList">ProductData List</param>
        /// <returns>True if data saved successfully. False if data saving is unsuccessful</returns>
        public bool SaveProductDataInfoIsolatedStorage(string fileName, ProductDataList productdataList)
        {
            return UpdateManager.Instance.SaveProductDataInfoIsolatedStorage(fileName, productdataList);
        }

        /// <summary>
        /// To Get Product Data from Isolated Storage
        /// </summary>
        /// <param name="fileName">File Name</param>
        /// <returns>Product Data List</returns>
        public ProductDataList GetProductDataFromIsolatedStorage(string fileName)
        {
            return UpdateManager.Instance.GetProductDataFromIsolatedStorage(fileName);
        }

        /// <summary>
        /// to copy the folder
        /// </summary>
        /// <param name="sourceFolder"></param>
        /// <param name="destinationFolder"></param>
        public void CopyFolder(String sourceFolder, String destinationFolder)
        {
            UpdateManager.Instance.CopyFolder(sourceFolder, destinationFolder);
        }

        /// <summary>
        /// Updating IIS configuration to new dir
        /// </summary>
        /// <param name="sourceDir"></param>
        /// <param name="targetDir"></param>
        /// <returns></returns>
        public bool UpdateIISConfiguration(string sourceDir, string targetDir)
        {
            // This operation calls IISConfigurationHelper directly and does not go through
            // UpdateManager.Instance. Anything that wraps or intercepts UpdateManager calls will
            // not see it.
            return IISConfigurationHelper.ConfigureIISRepositoryPath(sourceDir, targetDir);
        }

        /// <summary>
        /// RunIUmanagerApllication method
        /// </summary>
        /// <param name="path">File path</param>
        /// <param name="argument">Argument List</param>
        public void RunIUmanagerApllication(string path, string argument, EnvironmentContext context)
        {
            UpdateManager.Instance.RunIUmanagerApllication(path, argument, context);
        }

        /// <summary>
        /// Uninstall Patch
        /// </summary>
        /// <param name="patchGuid"></param>
        /// <param name="productGuid"></param>
        /// <param name="productName"></param>
        /// <returns></returns>
        public bool UninstallPatch(string patchGuid, string productGuid, string productName)
        {
            // The patch and product identifiers arrive here as strings, while
            // UnInstallUpdateOperation takes Guids. No parsing happens at this level.
            return UpdateManager.Instance.UninstallPatch(patchGuid, productGuid, productName);
        }

        /// <summary>
        /// To set Additional Command Line Arguments for Product Attribute
        /// </summary> 
        /// <param name="isReset">isReset</param>
        public bool SetProductInstallEnvironmentKey(bool isReset)
        {
            return UpdateManager.Instance.SetProductInstallEnvironmentKey(isReset);
        }

        /// <summary>
        /// To Update PODs Information
        /// </summary>
        /// <param name="filePathList">Config File Path List</param>
        /// <param name="token">Token</param>
        /// <param name="newValue">New Value</param>
        /// <param name="isRepair">Is Repair</param>
        /// <param name="availablePods">AvailablePodsData</param>
        /// <returns>True if update successfully else false</returns>
        public bool UpdatePod(List<string> filePathList, string token, string newValue, bool isRepair, AvailablePodsData availablePods, EnvironmentContext context)
        {
            // Every argument, including the token and replacement value, goes through unchanged. A
            // false result comes from UpdateManager, because this layer adds no checks of its own.
            return UpdateManager.Instance.UpdatePod(filePathList, token, newValue, isRepair, availablePods, context);
        }

        /// <summary>
        /// SavePreferences method
        /// </summary>
        /// <param name="preferences">PreferenceManager</param>
        /// <returns>If save successfully return true else false.</returns>
        public bool SavePreferences(PreferenceManager preferences)
        {
            return UpdateManager.Instance.SavePreferences(preferences);
        }

        /// <summary>
        /// GetMultiProductXML method
        /// </summary>
        /// <param name="fullXMLFilePaths">Full XML File Paths</param>
        /// <returns>Products.</returns>
        public Products GetMultiProductXMLs(List<string> fullXMLFilePaths)
        {
            return UpdateManager.Instance.GetMultiProductXMLs(fullXMLFilePaths);
        }

        /// <summary>
        /// SaveMultiProductXMLs method
        /// </summary>
        /// <param name="fullXMLFilePaths">Full XML File Paths</param>
        /// <param name="productName">Product Name</param>
        /// <param name="destinationPath">Destination Path</param>
        public void SaveMultiProductXMLs(List<string> fullXMLFilePaths, string productName, string destinationPath)
        {
            UpdateManager.Instance.SaveMultiProductXMLs(fullXMLFilePaths, productName, destinationPath);
        }

        /// <summary>
        /// To Repair Products
        /// </summary>
        /// <param name="repairProductList">Repair Product List</param>
        public void RepairProducts(Dictionary<string, Guid> repairProductList)
        {
            UpdateManager.Instance.RepairProducts(repairProductList);
        }

        /// <summary>
        /// To Save Available Pods Data
        /// </summary>
        /// <param name="availablePods">AvailablePodsData</param>
        /// <returns>True if Successfully else false.</returns>
        public bool SaveAvailablePodsData(AvailablePodsData availablePods)
        {
            return UpdateManager.Instance.SaveAvailablePodsData(availablePods);
        }

        /// <summary>
        /// To Copy proxy_ovveride Files
        /// </summary>
        /// <param name="copyFileList">Copy File List</param>
        public void CopyProxyOverrideFiles(Dictionary<String, List<string>> copyFileList)
        {
            UpdateManager.Instance.CopyProxyOverrideFiles(copyFileList);
        }

        /// <summary>
        /// To StopInstallProcess
        /// </summary>
        /// <returns>True if Successfully else false.</returns>
        public bool StopInstallProcess()
        {
            // Returns UpdateManager's result directly. An exception raised while stopping still
            // propagates and is not turned into false.
            return UpdateManager.Instance.StopInstallProcess();
        }

        #endregion

    }
}
