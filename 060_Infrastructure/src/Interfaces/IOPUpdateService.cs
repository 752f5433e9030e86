namespace Infrastructure.Interfaces
{
    using System.Collections.ObjectModel;
    using System.Windows;

    using Melrilix.Pfx.NGDeploy.Client.Enitities;
    using Melrilix.Pfx.NGDeploy.Shared.Helper;

    /// <summary>
    /// Drives server updates through maintenance mode, publishing and rollback.
    /// </summary>
    public interface IOPUpdateService
    {
        /// <summary>
        /// Method to initiate Update wizard
        /// </summary>
        void LaunchUpdateWizard();

        /// <summary>
        /// Backup and alter checks are made for IU or product data, chosen by DBProductType.
        /// </summary>
        bool IsBackupValid(DBProductType productType);

        bool IsAltersExecuted(DBProductType productType);

        bool PublishUpdates();

        /// <summary>
        /// Entering maintenance mode comes before updates; after a rollback, leave it through
        /// ExitMaintenanceModeAfterRollback.
        /// </summary>
        bool EnterMaintenanceMode();

        bool ExitMaintenanceModeAfterRollback();

        bool ExitMaintenanceMode();

        bool StartIUUpdate();

        /// <summary>
        /// Get the Update monitor Status report
        /// </summary>
        ObservableCollection<UpdateMonitorInfo> GetMaintenanceStatus();

        /// <summary>
        /// Sets the office maintenance status and returns the refreshed monitor rows.
        /// </summary>
        ObservableCollection<UpdateMonitorInfo> UpdateOfficeMaintenance(MaintenanceStatusEnum maintenanceStatus);

        /// <summary>
        /// Status update for the rollback path, which returns only success.
        /// </summary>
        bool UpdateOfficeMaintenanceAfterRollback(MaintenanceStatusEnum maintenanceStatus);

        bool StartUpdates(ObservableCollection<UpdateProductInfo> updateList);

        /// <summary>
        /// Pairs with RollbackUpdates to restore the prior release.
        /// </summary>
        bool PublishPreviousRelease();

        bool RollbackUpdates();

        /// <summary>
        /// Retries products whose upgrade failed.
        /// </summary>
        bool UpgradeFailedProducts();

        /// <summary>
        /// Gets or sets the DB alters execution visibility on setup window.
        /// </summary>
        /// <value>
        /// The alter execution progress visibility.
        /// </value>
        Visibility AlterExecutionInProgress { get; set; }

        /// <summary>
        /// Gets or sets the db alters failure visibility.
        /// </summary>
        /// <value>
        /// The alter execution failure visibility.
        /// </value>
        Visibility AlterExecutionFailure { get; set; }

        /// <summary>
        /// Gets or sets the back end IU executable execution visibility
        /// </summary>
        Visibility IUUpdateExecutionInProgress { get; set; }

        /// <summary>
        /// Gets or sets the visibility of error message
        /// </summary>
        Visibility IUExecutionFailure { get; set; }
    }
}
