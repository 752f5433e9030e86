using System;
using System.Collections.Generic;
using System.IO;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.UpdateWcfServiceProxy;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    /// <summary>
    /// The local core service as the client agent calls it: one instance for the process. Each call
    /// opens a client of ClientCoreService (ClientCoreServiceClientFactory picks the endpoint), adds
    /// this machine's environment context where the service asks for one, and closes the client.
    /// Downloads go through the shared FileStreamClient, repairs through the update service.
    /// </summary>
    public sealed class CoreLocalSingleton
    {
        private static readonly CoreLocalSingleton _instance = new CoreLocalSingleton();

        private CoreLocalSingleton()
        {
        }

        public static CoreLocalSingleton Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// The folder of the install cache that holds a product's setup: the setup folder's path on the
        /// repository under the cache root (created when missing).
        /// </summary>
        public static string GetLocalFolderPath(string setupFolderUri, string shortName, Guid packageCode)
        {
            string cacheRoot = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"ELDETEC\" + IUManagerFields.InstallCacheFolder + @"\InstallCache");
            string folder = Path.Combine(cacheRoot, string.IsNullOrEmpty(setupFolderUri) ? shortName : setupFolderUri.TrimStart('\\', '/'));
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            return folder;
        }

        private static T Call<T>(Func<IClientCoreServiceClient, T> call)
        {
            IClientCoreServiceClient client = new ClientCoreServiceClientFactory().CreateClient();
            try
            {
                return call(client);
            }
            finally
            {
                try { client.Close(); } catch (Exception) { }
            }
        }

        private static void Call(Action<IClientCoreServiceClient> call)
        {
            Call(c => { call(c); return true; });
        }

        public List<ProductInfo> GetProductList(string accountNumber)
        {
            return Call(c => c.GetProductList(accountNumber, IUManagerHelper.GetEnviornmentContext()));
        }

        public List<ProductInfo> GetProductInfoList(string contextCode, Guid officeGuid)
        {
            return Call(c => c.GetProductInfoList(contextCode, officeGuid));
        }

        public List<ProductInfo> GetAvailableProductList()
        {
            return Call(c => c.GetAvailableProductList(IUManagerHelper.GetEnviornmentContext()));
        }

        public List<ProductInfo> GetAvailableDLMProductList()
        {
            return Call(c => c.GetDLMProductList(IUManagerHelper.GetEnviornmentContext()));
        }

        public Dictionary<Guid, List<ProductPatchInfo>> GetPatchList(List<Guid> installedProductCodes)
        {
            return Call(c => c.GetPatchList(installedProductCodes, IUManagerHelper.GetEnviornmentContext()));
        }

        public SyncProductInfo GetSyncProductInfo(EnvironmentContext context)
        {
            return Call(c => c.GetSyncProductInfo(context));
        }

        public bool CheckReleaseExist(IUProductKeyEnum productKey, Version productVersion)
        {
            return Call(c => c.CheckReleaseExist(productKey, productVersion));
        }

        public Dictionary<IUProductKeyEnum, string> GetReleaseGroupList(Dictionary<IUProductKeyEnum, Version> installedProductList)
        {
            return Call(c => c.GetReleaseGroupList(installedProductList));
        }

        public string GetIUComponentVersion(IUComponentType iuComponentType)
        {
            return Call(c => c.GetIUComponentVersion(iuComponentType));
        }

        public void RegisterOfficeNode(EnvironmentContext context, bool centralOfficeFlg)
        {
            Call(c => c.RegisterOfficeNode(context, centralOfficeFlg));
        }

        public void UnRegisterOfficeNode(EnvironmentContext context)
        {
            Call(c => c.UnregisterOfficeNode(context));
        }

        public void RegisterOfficeNodeRelease(EnvironmentContext context, NodeReleaseInfo nodeReleaseInfo)
        {
            Call(c => c.RegisterOfficeNodeRelease(context, nodeReleaseInfo));
        }

        public void UnregisterOfficeNodeRelease(EnvironmentContext context, string productToken)
        {
            Call(c => c.UnregisterOfficeNodeRelease(context, productToken));
        }

        public void ReportError(InstallUpdateErrorInfo installUpdateErrorInfo)
        {
            Call(c => c.ReportError(installUpdateErrorInfo));
        }

        /// <summary>
        /// Queues the product's setup folder on the repository for download into its FolderPath; the
        /// caller's timer follows FileStreamClient.Instance until it is no longer busy.
        /// </summary>
        public void OperatorDownloadProduct(SystemProductInfo productInfo)
        {
            FileStreamClient.Instance.QueueFolderDownload(productInfo.FolderPath, productInfo.SetupFolderUri, true);
        }

        /// <summary>Asks the update service (which runs with the rights to do so) to repair the product.</summary>
        public void OperatorRepairProduct(Guid productCode)
        {
            using (var client = new UpdateWcfServiceClient())
            {
                client.RepairProducts(new Dictionary<string, Guid> { { productCode.ToString(), productCode } });
            }
        }
    }
}
