using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Infrastructure.Interfaces;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.UpdateWcfServiceProxy;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    /// <summary>
    /// Forced upgrade: the products that must be removed before the new release are kept in the
    /// update service's isolated storage (ForceUpgradeList.xml); StartUninstall removes them one by one
    /// through the update service, each after the service has answered for the one before, with progress, and
    /// ShowUpgradeWindow shows the FourceUpgrade dialog.
    /// </summary>
    public class ForceUpgradeManager : IForceUpgrade
    {
        public const string UpgradeListFileName = "ForceUpgradeList.xml";

        private static readonly AutoResetEvent UnInstallAnswered = new AutoResetEvent(false);

        public bool UpgradesFailed { get; set; }

        public bool UpgradesRunning { get; set; }

        public bool UpgradesCompleted { get; set; }

        public double UpgradeProgress { get; set; }

        public string UpgradeStatusText { get; set; }

        public static void SetRunAppMessage(string message)
        {
            RunAppMessage.Write("ForceUpgradeManager", message);
        }

        /// <summary>The service's last uninstall answer ("FourceUpgradeMSI:True"/"False", or a run-app code).</summary>
        public static string UnInstallTier3Status { get; private set; }

        public static void SetUnInstallTier3Status(string message)
        {
            UnInstallTier3Status = message.Substring(message.IndexOf(':') + 1).Trim();
            SetRunAppMessage(message);
            if (message.Contains("FourceUpgradeMSI")) UnInstallAnswered.Set();
        }

        /// <summary>
        /// Has the update service uninstall one product and waits for its answer, which comes over the IU
        /// manager's pipe (SetUnInstallTier3Status): the service keeps one pending product at a time.
        /// True when the product was uninstalled.
        /// </summary>
        public static bool UnInstallMSI(string productCode)
        {
            UnInstallAnswered.Reset();
            using (var client = new UpdateWcfServiceClient())
            {
                client.UnInstallMSI(productCode);
            }
            UnInstallAnswered.WaitOne();
            return UnInstallTier3Status == "True";
        }

        public ProductDataList GetUpgradeList()
        {
            using (var client = new UpdateWcfServiceClient())
            {
                return client.GetProductDataFromIsolatedStorage(UpgradeListFileName);
            }
        }

        public bool SaveUpgradeList(List<ProductDataInfo> upgradeList)
        {
            using (var client = new UpdateWcfServiceClient())
            {
                return client.SaveProductDataInfoIsolatedStorage(UpgradeListFileName, new ProductDataList { ProductDataInfoList = upgradeList });
            }
        }

        /// <summary>Removes the installed products of the saved list, then marks the upgrade completed, or failed where one stays.</summary>
        public void ApplyUpgrade()
        {
            UpgradesRunning = true;
            UpgradesFailed = false;
            UpgradesCompleted = false;
            try
            {
                ProductDataList list = GetUpgradeList();
                List<ProductDataInfo> products = list == null || list.ProductDataInfoList == null
                    ? new List<ProductDataInfo>()
                    : list.ProductDataInfoList.Where(p => p.IsInstalled).ToList();
                int done = 0;
                foreach (ProductDataInfo product in products)
                {
                    UpgradeStatusText = product.ProductName;
                    product.IsInstalled = !UnInstallMSI(product.ProductCode);
                    UpgradesFailed |= product.IsInstalled;
                    UpgradeProgress = 100.0 * ++done / products.Count;
                }
                SaveUpgradeList(list == null ? new List<ProductDataInfo>() : list.ProductDataInfoList);
                UpgradesCompleted = !UpgradesFailed;
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("ForceUpgradeManager.ApplyUpgrade", ex);
                UpgradesFailed = true;
                SetRunAppMessage("ForceUpgradeRunApp: -2");
            }
            finally
            {
                UpgradesRunning = false;
            }
        }

        /// <summary>Starts ApplyUpgrade in the background; the dialog refuses to close while it runs.</summary>
        public void StartUninstall()
        {
            UpgradesRunning = true;
            Task.Run(() => ApplyUpgrade());
        }

        public void ShowUpgradeWindow(ObservableCollection<SystemProductInfo> productList)
        {
            SaveUpgradeList(productList.Select(p => new ProductDataInfo
            {
                ProductCode = p.ProductCode.ToString("B"),
                ProductName = p.Title,
                ProductToken = p.ShortName,
                IsInstalled = true
            }).ToList());
            new FourceUpgrade(this).ShowDialog();
        }
    }
}
