using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Common.ClientService;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Melrilix.Pfx.NGDeploy.Shared.Helper;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    /// <summary>
    /// Patch updates of the installed products: which products have updates (ClientUpdateManager
    /// computes their batches from the patch list), and the state that the screens read while updates run.
    /// </summary>
    public class UpdateService
    {
        /// <summary>The short names of the document-server (DSP) products, updated from the add-in window.</summary>
        private static readonly string[] DSPProducts = { "ADSComponent", "DocumentDSP" };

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

        public ObservableCollection<UpdateProductInfo> UpdateData { get; set; }

        /// <summary>The products of this account that have updates; each carries its batch for StartUpdate.</summary>
        public ObservableCollection<UpdateProductInfo> GetAllClientUpdateProductList()
        {
            List<ProductInfo> products = CoreLocalSingleton.Instance.GetProductList(PreferenceManager.GetAccountNumber()) ?? new List<ProductInfo>();
            _batches = _updateManager.CalculateUpdateOperationBatches(products) ?? new Dictionary<IUProductKeyEnum, ProductUpdateOperationBatchInfo>();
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
