using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Common.ClientService;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper;
using Infrastructure.Interfaces;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    /// <summary>
    /// Patch updates of the installed products: which products have updates (ClientUpdateManager
    /// computes their batches from the patch list), and the state that the screens read while updates run.
    /// </summary>
    public class UpdateService : IUpdateService
    {
        /// <summary>The short names of the document-server (DSP) products, updated from the add-in window.</summary>
        private static readonly string[] DSPProducts = { "ADSComponent", "DocumentDSP" };

        /// <summary>The Office programs that must be closed before an add-in update.</summary>
        private static readonly string[] MicrosoftApplications = { "WINWORD", "EXCEL", "OUTLOOK", "POWERPNT", "MSACCESS", "ONENOTE" };

        private readonly ClientUpdateManager _updateManager;
        private Dictionary<IUProductKeyEnum, ProductUpdateOperationBatchInfo> _batches = new Dictionary<IUProductKeyEnum, ProductUpdateOperationBatchInfo>();

        public UpdateService()
            : this(new ClientUpdateManager())
        {
        }

        public UpdateService(ClientUpdateManager updateManager)
        {
            _updateManager = updateManager;
        }

        public static bool IsUpdatesAreInProgress { get; set; }

        public static bool ISDSPUpdateInprogress { get; set; }

        public static bool IsUpdateDownloadFailure { get; set; }

        public static bool ISOfficeFrameworkPlugInUpdateRequired { get; set; }

        /// <summary>True when the last fetch found a product whose patches do not match its installed version.</summary>
        public static bool MismatchIsAvaiable { get; set; }

        /// <summary>True when the last fetch could not reach the update service.</summary>
        public static bool NoConnectivity { get; set; }

        public ObservableCollection<UpdateProductInfo> UpdateData { get; set; }

        public bool UpdatesAreRunning
        {
            get { return IsUpdatesAreInProgress; }
            set { IsUpdatesAreInProgress = value; }
        }

        public bool DownloadInProgress { get; set; }

        public bool ISDSPUpdateISRunning
        {
            get { return ISDSPUpdateInprogress; }
            set { ISDSPUpdateInprogress = value; }
        }

        public static bool AnyMicrosoftApplicationRunning()
        {
            return MicrosoftApplications.Any(name => Process.GetProcessesByName(name).Length > 0);
        }

        public static void SetRunAppMessage(string message)
        {
            RunAppMessage.Write("UpdateService", message);
        }

        /// <summary>Adds the agent's startup value (Windows Run key).</summary>
        public static void WriteToRegistry(string subkey, string value)
        {
            RegistryHelper.WriteToRegistry(subkey, value);
        }

        public static void DeleteFromRegistry(string subkey)
        {
            RegistryHelper.DeleteFromRegistry(subkey);
        }

        public ObservableCollection<UpdateProductInfo> GetAllUpdateProductList()
        {
            return GetAllClientUpdateProductList();
        }

        public bool RefreshAllProductList()
        {
            return RefreshClientProductList();
        }

        public bool RefreshClientProductList()
        {
            GetAllClientUpdateProductList();
            return !NoConnectivity;
        }

        void IUpdateService.StartUpdate()
        {
            StartUpdate();
        }

        /// <summary>Cancels the queued and running update operations.</summary>
        public bool CancelUpdate()
        {
            _updateManager.CancelAllOperations();
            IsUpdatesAreInProgress = false;
            return true;
        }

        /// <summary>No DCS component is in this code base: the call is traced only.</summary>
        public void LauchDCSBackgroungWorker()
        {
            LogHelper.LogHelperInstance.WriteTraceLog("UpdateService.LauchDCSBackgroungWorker", "no DCS worker");
        }

        public void LauchDashbaorad()
        {
            IUManagerHelper.LauchProduct();
        }

        public bool ISDSPProductUpdateAvailable()
        {
            return GetAllClientUpdateProductList().Any(p => DSPProducts.Contains(p.ShortName));
        }

        public void DSPUpdate()
        {
            ConfigureDSP();
        }

        public void StartUpgrade()
        {
            new ForceUpgradeManager().StartUninstall();
        }

        /// <summary>The products of this account that have updates; each carries its batch for StartUpdate.</summary>
        public ObservableCollection<UpdateProductInfo> GetAllClientUpdateProductList()
        {
            List<ProductInfo> products = new List<ProductInfo>();
            try
            {
                products = CoreLocalSingleton.Instance.GetProductList(PreferenceManager.GetAccountNumber()) ?? products;
                _batches = _updateManager.CalculateUpdateOperationBatches(products) ?? new Dictionary<IUProductKeyEnum, ProductUpdateOperationBatchInfo>();
                NoConnectivity = false;
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("UpdateService.GetAllClientUpdateProductList", ex);
                NoConnectivity = true;
                _batches = new Dictionary<IUProductKeyEnum, ProductUpdateOperationBatchInfo>();
            }
            MismatchIsAvaiable = _batches.Values.Any(b => b.IsMismatch);
            UpdateData = new ObservableCollection<UpdateProductInfo>(
                products.Where(p => _batches.ContainsKey(p.ProductKey)).Select(ToUpdateProductInfo));
            return UpdateData;
        }

        /// <summary>Queues the batches of the selected products; false when none is selected or the queue refuses them.</summary>
        public bool StartUpdate()
        {
            List<ProductUpdateOperationBatchInfo> batches = (UpdateData ?? new ObservableCollection<UpdateProductInfo>())
                .Where(p => p.IsSelected && _batches.ContainsKey(p.ProductKey))
                .Select(p => _batches[p.ProductKey]).ToList();
            IsUpdateDownloadFailure = false;
            IsUpdatesAreInProgress = batches.Count > 0 && _updateManager.QueueUpdateOperationBatch(batches);
            return IsUpdatesAreInProgress;
        }

        /// <summary>Applies the updates of the document-server products (the add-in update window).</summary>
        public void ConfigureDSP()
        {
            ISDSPUpdateInprogress = true;
            try
            {
                GetAllClientUpdateProductList();
                foreach (UpdateProductInfo product in UpdateData)
                {
                    product.IsSelected = DSPProducts.Contains(product.ShortName);
                }
                StartUpdate();
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("UpdateService.ConfigureDSP", ex);
            }
            finally
            {
                ISDSPUpdateInprogress = false;
            }
        }

        private static UpdateProductInfo ToUpdateProductInfo(ProductInfo product)
        {
            var info = new UpdateProductInfo();
            foreach (PropertyInfo property in typeof(ProductInfo).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
                {
                    property.SetValue(info, property.GetValue(product, null), null);
                }
            }
            return info;
        }
    }
}
