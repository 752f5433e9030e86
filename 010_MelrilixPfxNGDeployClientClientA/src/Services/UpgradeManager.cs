/*
 * Runs the steps of the client and server upgrade wizards. The upgrade list, the install list and
 * the open window are static, so every manager instance a page resolves from the container works
 * on the same upgrade. ShowUpgradeWindow loads the installed entries of the stored upgrade list,
 * picks a wizard window by the configured install type and shows it modally; LaunchUpdateWizard
 * refreshes the installed products first. Each step (uninstall, install, alters, updates) then
 * tells that window to move on through CompletePage or to end through EnableFinish, and reports
 * progress through properties that raise PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Windows;
using Infrastructure.Interfaces;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.DBExecution;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NgDeploy.Client.CommonServices;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.UpdateWcfServiceProxy;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace Melrilix.Pfx.NgDeploy.Client.Upgrade
{
    /// <summary>
    /// The upgrade to a new release, run by the upgrade wizards (022): the products listed for upgrade
    /// are kept in the update service's isolated storage (UpgradeList.xml); the wizard removes them
    /// (StartUninstall), installs the new release's products (ApplyUpgrade) and applies the updates
    /// (StartUpdate); the server wizard first checks the database backup and hotfixes and runs the alters.
    /// Each page resolves its own manager, so the upgrade's state is kept for the process.
    /// The OP server's update wizard (IOPUpdateService) is the same server wizard.
    /// </summary>
    public class UpgradeManager : IUpgradeService, IOPUpdateService, INotifyPropertyChanged
    {
        /// <summary>
        /// Name of the stored list that GetInstalledProductList asks the update service to read
        /// from its isolated storage.
        /// </summary>
        public const string UpgradeListFileName = "UpgradeList.xml";
        /// <summary>
        /// Database name passed both to the backup check and to every alter run.
        /// </summary>
        private const string CommonDatabase = "MDSCommonDB";

        /// <summary>
        /// Read once, when the type is first used, from the "IUInsatllType" app setting;
        /// ShowUpgradeWindow compares it with the name of DZClientTypes.OpServer to choose the
        /// wizard.
        /// </summary>
        private static readonly string _IUClientType = ConfigurationManager.AppSettings["IUInsatllType"].ToString();
        /// <summary>
        /// The wizard last opened by ShowUpgradeWindow; CompletePage and EnableFinish signal it. It
        /// is static so a manager resolved by a page can reach the window that another instance
        /// opened.
        /// </summary>
        private static Window _window;
        /// <summary>
        /// Static so all instances share one upgrade list; the UpgradeList setter never stores null
        /// here.
        /// </summary>
        private static List<ProductDataInfo> _upgradeList = new List<ProductDataInfo>();
        /// <summary>
        /// Static for the same reason; ShowUpgradeWindow replaces it with the list it is given.
        /// </summary>
        private static ObservableCollection<SystemProductInfo> _upgradeInstallList = new ObservableCollection<SystemProductInfo>();

        private readonly IRegionManager _regions;
        private readonly IUnityContainer _container;
        /// <summary>
        /// Fields behind properties whose setters go through Set and so notify bound pages; the
        /// plain auto-properties below raise no PropertyChanged when changed.
        /// </summary>
        private double _unInstallProgress;
        private string _currentProductText;
        private string _unInstallText;
        private Visibility _unInstalledRunning = Visibility.Collapsed;
        private Visibility _unInstalledFailed = Visibility.Collapsed;
        private Visibility _unInstallProgressVisibility = Visibility.Collapsed;
        private Visibility _alterExecutionInProgress = Visibility.Collapsed;
        private Visibility _alterExecutionFailure = Visibility.Collapsed;

        /// <summary>
        /// The constructor resets only this instance's flags and failure list; the static lists and
        /// window keep whatever an earlier instance left there.
        /// </summary>
        public UpgradeManager(IRegionManager regions, IUnityContainer container)
        {
            _regions = regions;
            _container = container;
            IsWSMProcessingStarted = Visibility.Collapsed;
            IsUpgradeProcessingStarted = Visibility.Collapsed;
            IsGridVisible = Visibility.Collapsed;
            // Per instance, so products that fail to uninstall are recorded only on the manager
            // that ran StartUninstall.
            UpgradeFailedList = new ObservableCollection<ProductDataInfo>();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Percent of the uninstall list done, from 0 to 100, written after each product.
        /// </summary>
        public double UNInstallProgress { get { return _unInstallProgress; } set { Set(ref _unInstallProgress, value, "UNInstallProgress"); } }

        public bool InstallIsinProgress { get; set; }

        public bool UNInstallIsinProgress { get; set; }

        /// <summary>
        /// Set together with IsUpgradeFailed by ApplyUpgrade, always to opposite values.
        /// </summary>
        public bool IsUpgradeSuccessful { get; set; }

        public bool IsUpgradeFailed { get; set; }

        public Visibility IsWSMProcessingStarted { get; set; }

        public Visibility IsGridVisible { get; set; }

        public Visibility UnInstalledFailed { get { return _unInstalledFailed; } set { Set(ref _unInstalledFailed, value, "UnInstalledFailed"); } }

        public Visibility UnInstalledRunning { get { return _unInstalledRunning; } set { Set(ref _unInstalledRunning, value, "UnInstalledRunning"); } }

        public Visibility UNInstallProgressVisibility { get { return _unInstallProgressVisibility; } set { Set(ref _unInstallProgressVisibility, value, "UNInstallProgressVisibility"); } }

        public Visibility IsUpgradeProcessingStarted { get; set; }

        /// <summary>
        /// A null value becomes an empty list, so StartUninstall and CopyFile can enumerate it
        /// without a check; ShowUpgradeWindow passes null when no list is stored.
        /// </summary>
        public List<ProductDataInfo> UpgradeList { get { return _upgradeList; } set { _upgradeList = value ?? new List<ProductDataInfo>(); } }

        public ObservableCollection<ProductDataInfo> UpgradeFailedList { get; set; }

        public string CurrentProductText { get { return _currentProductText; } set { Set(ref _currentProductText, value, "CurrentProductText"); } }

        public string UNInstallText { get { return _unInstallText; } set { Set(ref _unInstallText, value, "UNInstallText"); } }

        public string DBBackupLocation { get; set; }

        public string DBUserName { get; set; }

        public string DBPassWord { get; set; }

        /// <summary>
        /// Stored as given, with no null replacement.
        /// </summary>
        public ObservableCollection<SystemProductInfo> UpgradeInstallList { get { return _upgradeInstallList; } set { _upgradeInstallList = value; } }

        public Visibility AlterExecutionInProgress { get { return _alterExecutionInProgress; } set { Set(ref _alterExecutionInProgress, value, "AlterExecutionInProgress"); } }

        public Visibility AlterExecutionFailure { get { return _alterExecutionFailure; } set { Set(ref _alterExecutionFailure, value, "AlterExecutionFailure"); } }

        /// <summary>The installed products listed for upgrade, or null when there is no list.</summary>
        public ProductDataList GetInstalledProductList()
        {
            // A new service client for each call, disposed when the list is returned.
            using (var client = new UpdateWcfServiceClient())
            {
                ProductDataList list = client.GetProductDataFromIsolatedStorage(UpgradeListFileName);
                // A missing list, or one without its inner product list, is returned unchanged.
                if (list != null && list.ProductDataInfoList != null)
                {
                    // Keeps only installed entries, replacing the inner list on the returned
                    // object.
                    list.ProductDataInfoList = list.ProductDataInfoList.Where(p => p.IsInstalled).ToList();
                }
                return list;
            }
        }

        /// <summary>Opens the wizard: the server one on an OP server, else the client one.</summary>
        public void ShowUpgradeWindow(ObservableCollection<SystemProductInfo> productList)
        {
            // State is set before the window opens because its pages read these lists while the
            // dialog is showing.
            UpgradeInstallList = productList;
            ProductDataList list = GetInstalledProductList();
            // A null list from storage becomes an empty UpgradeList through the setter.
            UpgradeList = list == null ? null : list.ProductDataInfoList;
            if (_IUClientType == DZClientTypes.OpServer.ToString())
            {
                // _window is assigned before ShowDialog, which blocks until the wizard closes, so
                // callbacks made during the dialog can reach it.
                var window = new ServerUpgradeWindow(_regions, _container);
                _window = window;
                window.ShowDialog();
            }
            else
            {
                var window = new UpgradeWindow(_regions, _container);
                _window = window;
                window.ShowDialog();
            }
        }

        /// <summary>The shell's update wizard on an OP server: the server wizard over the products installed now.</summary>
        public void LaunchUpdateWizard()
        {
            // Refresh runs before InstallDataInfo is read, so the wizard gets the products
            // installed at this moment.
            IInstallProductService install = _container.Resolve<IInstallProductService>();
            install.Refresh();
            ShowUpgradeWindow(install.InstallDataInfo);
        }

        public Visibility IUUpdateExecutionInProgress { get; set; }

        public Visibility IUExecutionFailure { get; set; }

        // The update wizard's steps below have no caller: the server wizard's pages run the upgrade's own.
        bool IOPUpdateService.IsBackupValid(DBProductType productType) { throw new NotSupportedException(); }
        /// <summary>
        /// Any call through the IOPUpdateService interface to one of these throws
        /// NotSupportedException.
        /// </summary>
        bool IOPUpdateService.IsAltersExecuted(DBProductType productType) { throw new NotSupportedException(); }
        bool IOPUpdateService.PublishUpdates() { throw new NotSupportedException(); }
        bool IOPUpdateService.EnterMaintenanceMode() { throw new NotSupportedException(); }
        bool IOPUpdateService.ExitMaintenanceModeAfterRollback() { throw new NotSupportedException(); }
        bool IOPUpdateService.ExitMaintenanceMode() { throw new NotSupportedException(); }
        bool IOPUpdateService.StartIUUpdate() { throw new NotSupportedException(); }
        ObservableCollection<UpdateMonitorInfo> IOPUpdateService.GetMaintenanceStatus() { throw new NotSupportedException(); }
        ObservableCollection<UpdateMonitorInfo> IOPUpdateService.UpdateOfficeMaintenance(MaintenanceStatusEnum maintenanceStatus) { throw new NotSupportedException(); }
        bool IOPUpdateService.UpdateOfficeMaintenanceAfterRollback(MaintenanceStatusEnum maintenanceStatus) { throw new NotSupportedException(); }
        bool IOPUpdateService.StartUpdates(ObservableCollection<UpdateProductInfo> updateList) { throw new NotSupportedException(); }
        bool IOPUpdateService.PublishPreviousRelease() { throw new NotSupportedException(); }
        bool IOPUpdateService.RollbackUpdates() { throw new NotSupportedException(); }
        bool IOPUpdateService.UpgradeFailedProducts() { throw new NotSupportedException(); }

        /// <summary>Removes the listed products; the wizard moves on when all are removed.</summary>
        public bool StartUninstall()
        {
            // Shows the running state and clears an earlier failure before the loop starts.
            UNInstallIsinProgress = true;
            UnInstalledRunning = Visibility.Visible;
            UNInstallProgressVisibility = Visibility.Visible;
            UnInstalledFailed = Visibility.Collapsed;
            bool success = true;
            // Copied to a list so that products.Count, which the progress formula uses, is fixed
            // before the loop changes IsInstalled flags.
            List<ProductDataInfo> products = UpgradeList.Where(p => p.IsInstalled).ToList();
            int done = 0;
            foreach (ProductDataInfo product in products)
            {
                UNInstallText = product.ProductName;
                try
                {
                    // One at a time: the update service answers each over the IU manager's pipe.
                    product.IsInstalled = !ForceUpgradeManager.UnInstallMSI(product.ProductCode);
                }
                catch (Exception ex)
                {
                    // After an exception IsInstalled keeps its value of true, so the product is
                    // counted as failed below.
                    LogHelper.LogHelperInstance.WriteErrorLog("UpgradeManager.StartUninstall", ex);
                }
                // A product still installed goes on the failure list and makes the whole step
                // fail, but the loop goes on with the remaining products.
                if (product.IsInstalled)
                {
                    UpgradeFailedList.Add(product);
                    success = false;
                }
                // Pre-increment, then division as a double: with 4 products the bar reads 25, 50,
                // 75 and 100. An empty list never enters the loop, so there is no division by zero
                // and the step succeeds.
                UNInstallProgress = 100.0 * ++done / products.Count;
            }
            UNInstallIsinProgress = false;
            UnInstalledRunning = Visibility.Collapsed;
            // Success moves the wizard to its next page; failure only shows the failure panel and
            // leaves the wizard where it is.
            if (success)
            {
                CompletePage();
            }
            else
            {
                UnInstalledFailed = Visibility.Visible;
            }
            return success;
        }

        /// <summary>Installs the new release's products of the upgrade list, then lets the wizard finish or go on.</summary>
        public void ApplyUpgrade()
        {
            // Every product of the install list is marked selected before the install service is
            // called with true.
            InstallIsinProgress = true;
            IsUpgradeProcessingStarted = Visibility.Visible;
            foreach (SystemProductInfo product in UpgradeInstallList)
            {
                product.IsSelected = true;
            }
            bool installed = false;
            try
            {
                // An exception is logged and leaves installed false, so it is handled as a failed
                // install.
                installed = _container.Resolve<IInstallProductService>().InstallProduct(true);
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("UpgradeManager.ApplyUpgrade", ex);
            }
            InstallIsinProgress = false;
            IsUpgradeProcessingStarted = Visibility.Collapsed;
            // The outcome flags and the result grid are set before the wizard is signalled.
            IsUpgradeSuccessful = installed;
            IsUpgradeFailed = !installed;
            IsGridVisible = Visibility.Visible;
            // A successful install moves the wizard on; a failed one only enables Finish.
            if (installed)
            {
                CompletePage();
            }
            else
            {
                EnableFinish();
            }
        }

        /// <summary>Runs the updates of the given list; the wizard's Finish is enabled when they end.</summary>
        public bool StartUpdate(ObservableCollection<UpdateProductInfo> updateList)
        {
            IUpdateService updateService = _container.Resolve<IUpdateService>();
            // The list has to be assigned before StartUpdate, which runs the updates this service
            // holds.
            updateService.UpdateData = updateList;
            // With no catch, an exception from StartUpdate reaches the caller, but the finally
            // block still enables Finish; true is returned only when StartUpdate returns normally.
            try
            {
                updateService.StartUpdate();
                return true;
            }
            finally
            {
                EnableFinish();
            }
        }

        public bool IsBackupValid()
        {
            // Checks the backup of the common database only.
            return DbBackupUtility.DbBackupUtilityInstance.IsBackupValid(CommonDatabase);
        }

        public bool IsDBHotFixExecuted()
        {
            return DbBackupUtility.DbBackupUtilityInstance.DBHotFixExecuted();
        }

        /// <summary>Runs the database alters of each product of the upgrade; the wizard moves on when all ran.</summary>
        public bool IsAltersExecuted()
        {
            AlterExecutionInProgress = Visibility.Visible;
            AlterExecutionFailure = Visibility.Collapsed;
            bool executed = true;
            foreach (SystemProductInfo product in UpgradeInstallList)
            {
                // &= always evaluates its right side, so alters run for every product even after
                // one fails: results true, false, true give false, and all three ran.
                executed &= DBAlterExecution.DBAlterExecutionInstance.ExecuteAlters(product, CommonDatabase);
            }
            // As in StartUninstall, success moves to the next page, and failure shows the failure
            // panel without moving on.
            AlterExecutionInProgress = Visibility.Collapsed;
            if (executed)
            {
                CompletePage();
            }
            else
            {
                AlterExecutionFailure = Visibility.Visible;
            }
            return executed;
        }

        public BackupFileList GetBackUpFilesList()
        {
            return UpgradeBackupManager.UpgradeBackupManagerInstance.GetBackUpFilesList();
        }

        /// <summary>Backs up ("BackUP") or restores the configuration files of each listed product's install location.</summary>
        public void CopyFile(string operation)
        {
            // Products without an install location are skipped; each remaining product gets its
            // own service client.
            foreach (ProductDataInfo product in UpgradeList.Where(p => !string.IsNullOrEmpty(p.InstallLocation)))
            {
                using (var client = new UpdateWcfServiceClient())
                {
                    // Each pair from the backup manager becomes one CopyFolder call, from the key
                    // to the value; the operation string decides the pairs, and so whether this
                    // backs up or restores.
                    foreach (KeyValuePair<string, string> copy in UpgradeBackupManager.UpgradeBackupManagerInstance.CopyFile(operation, product.InstallLocation))
                    {
                        client.CopyFolder(copy.Key, copy.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Only the window type that matches _window is signalled; if no wizard has been opened,
        /// nothing happens.
        /// </summary>
        private static void CompletePage()
        {
            var client = _window as UpgradeWindow;
            if (client != null) client.SetPageCompleted = true;
            var server = _window as ServerUpgradeWindow;
            if (server != null) server.SetPageCompleted = true;
        }

        /// <summary>
        /// Same dispatch as CompletePage, but it enables the Finish button instead of completing
        /// the page.
        /// </summary>
        private static void EnableFinish()
        {
            var client = _window as UpgradeWindow;
            if (client != null) client.SetFinishButton = true;
            var server = _window as ServerUpgradeWindow;
            if (server != null) server.SetFinishButton = true;
        }

        /// <summary>
        /// Always raises PropertyChanged, even when the value is unchanged. The handler is copied
        /// first, so an unsubscribe between the null check and the call cannot make the call fail.
        /// </summary>
        private void Set<T>(ref T field, T value, string propertyName)
        {
            field = value;
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
