namespace Infrastructure.Interfaces
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;

    using Melrilix.Pfx.NGDeploy.Client.Common;
    using Melrilix.Pfx.NGDeploy.Client.Enitities;

    /// <summary>
    /// Uninstall-then-install upgrade with database backup and alter checks. Its Visibility
    /// properties drive the upgrade window's state.
    /// </summary>
    public interface IUpgradeService
    {
        /// <summary>
        /// Gets or sets the progress done so far on un-installation
        /// </summary>
        double UNInstallProgress { get; set; }

        /// <summary>
        /// Gets a value indicating whether [if install in progress]
        /// </summary>
        bool InstallIsinProgress { get; set; }

        /// <summary>
        /// Gets a value indicating whether [un install in progress]
        /// </summary>
        bool UNInstallIsinProgress { get; set; }

        /// <summary>
        /// Gets a value indicating whether [is upgrade successful]
        /// </summary>
        bool IsUpgradeSuccessful { get; set; }

        /// <summary>
        /// Gets a value indicating whether [is upgrade failed]
        /// </summary>
        bool IsUpgradeFailed { get; set; }

        /// <summary>
        /// Gets a value indicating whether [if standing by visible] is visible
        /// </summary>
        Visibility IsWSMProcessingStarted { get; set; }

        /// <summary>
        /// Gets a value indicating whether [is grid visible]
        /// </summary>
        Visibility IsGridVisible { get; set; }

        /// <summary>
        /// Gets a value indicating whether [if un installed failed] 
        /// </summary>
        Visibility UnInstalledFailed { get; set; }

        /// <summary>
        /// Gets a value indicating whether [if un installed running]
        /// </summary>
        Visibility UnInstalledRunning { get; set; }

        /// <summary>
        /// Gets a value indicating whether [is UN install progress visible]
        /// </summary>
        Visibility UNInstallProgressVisibility { get; set; }

        /// <summary>
        /// Gets a value indicating whether [if upgrade now enable] is enable
        /// </summary>
        Visibility IsUpgradeProcessingStarted { get; set; }

        /// <summary>
        /// Gets or sets the upgrade installed list
        /// </summary>
        List<ProductDataInfo> UpgradeList { get; set; }

        /// <summary>
        /// Gets or sets the upgrade failed products list
        /// </summary>
        ObservableCollection<ProductDataInfo> UpgradeFailedList { get; set; }

        /// <summary>
        /// Starts upgrade
        /// </summary>
        /// <param name="updateList">upgrade list</param>
        /// <returns>Successful upgrade else false</returns>
        bool StartUpdate(ObservableCollection<UpdateProductInfo> updateList);

        /// <summary>
        /// Gets or sets the upgrade progress details
        /// </summary>
        string CurrentProductText { get; set; }

        /// <summary>
        /// Gets or sets the un install text (contains product name being installed) in the view model
        /// </summary>
        string UNInstallText { get; set; }

        /// <summary>
        /// Gets or sets the Db Backup Files location
        /// </summary>
        string DBBackupLocation { get; set; }

        /// <summary>
        /// Database credentials used by the upgrade steps.
        /// </summary>
        string DBUserName { get; set; }

        string DBPassWord { get; set; }

        /// <summary>
        /// Gets from registry current product list with version
        /// </summary>
        /// <returns>Product list</returns>
        ProductDataList GetInstalledProductList();

        /// <summary>
        /// Show Upgrade window screen
        /// </summary>
        /// <param name="productList">current product list</param>
        void ShowUpgradeWindow(ObservableCollection<SystemProductInfo> productList);

        /// <summary>
        /// Apply upgrade
        /// </summary>
        void ApplyUpgrade();

        /// <summary>
        /// Uninstall products
        /// </summary>
        bool StartUninstall();

        /// <summary>
        /// Products to install once the uninstall step is done.
        /// </summary>
        ObservableCollection<SystemProductInfo> UpgradeInstallList { get; set; }

        /// <summary>
        /// Determines whether [is backup is taken on DB Server]
        /// </summary>
        /// <returns>True if DB is Backup else false</returns>
        bool IsBackupValid();

        /// <summary>
        /// Determines whether [is alters are executed]
        /// </summary>
        /// <returns>True if Alters are Applied else false</returns>
        bool IsAltersExecuted();

        /// <summary>
        /// Determines whether [is data base hot fix is execuuted]
        /// </summary>
        /// <returns>true it executed else false</returns>
        bool IsDBHotFixExecuted();

        /// <summary>
        /// Gets or sets the alter progress in-progress.
        /// </summary>
        /// <value>
        /// The alter progress in-progress.
        /// </value>
        Visibility AlterExecutionInProgress { get; set; }

        /// <summary>
        /// Gets or sets the alter progress failure.
        /// </summary>
        /// <value>
        /// The alter progress failure.
        /// </value>
        Visibility AlterExecutionFailure { get; set; }

        /// <summary>
        /// Return the back up status data using file name
        /// </summary>
        /// <returns>The back up files list</returns>
        BackupFileList GetBackUpFilesList();

        /// <summary>
        /// Copy/Move BackUp files To Update Folder
        /// </summary>
        /// <param name="operation">if operation is move, backup files are moved, else files are just copied</param>
        void CopyFile(string operation);
    }
}
