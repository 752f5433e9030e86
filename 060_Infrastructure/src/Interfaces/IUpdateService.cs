namespace Infrastructure.Interfaces
{
    using System.Collections.ObjectModel;

    using Melrilix.Pfx.NGDeploy.Client.Enitities;

    /// <summary>
    /// Lists, runs and cancels product updates, with DSP update and upgrade.
    /// </summary>
    public interface IUpdateService
    {
        /// <summary>
        /// Gets all products that can be updated downloaded or not downloaded for the current iu release
        /// </summary>
        ObservableCollection<UpdateProductInfo> GetAllUpdateProductList();

        /// <summary>
        /// Get all client products that can be updated downloaded or not downloaded for the current iu release
        /// </summary>
        ObservableCollection<UpdateProductInfo> GetAllClientUpdateProductList();

        /// <summary>
        /// Runs the updates in UpdateData; UpdatesAreRunning and DownloadInProgress show the state.
        /// </summary>
        void StartUpdate();

        /// <summary>
        /// Cancel the updates
        /// </summary>
        /// <returns>True if no issues all canceled else returns false with error message</returns>
        bool CancelUpdate();

        /// <summary>
        /// Refreshes Product List
        /// </summary>
        bool RefreshAllProductList();

        /// <summary>
        ///  Refreshes client Product List
        /// </summary>
        bool RefreshClientProductList();

        /// <summary>
        /// Gets or sets a value indicating whether updates are running.
        /// </summary>
        /// <value>
        ///   <c>true</c> if updates are running; otherwise, <c>false</c>.
        /// </value>
        bool UpdatesAreRunning { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [download in progress].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [download in progress]; otherwise, <c>false</c>.
        /// </value>
        bool DownloadInProgress { get; set; }

        /// <summary>
        /// Names keep their spelling as shown; callers must use these exact names.
        /// </summary>
        void LauchDCSBackgroungWorker();

        ObservableCollection<UpdateProductInfo> UpdateData { get; set; }

        void LauchDashbaorad();

        /// <summary>
        /// Check this before DSPUpdate; ISDSPUpdateISRunning shows progress.
        /// </summary>
        bool ISDSPProductUpdateAvailable();

        void DSPUpdate();

        bool ISDSPUpdateISRunning { get; set; }

        /// <summary>
        /// Starts an upgrade, separate from StartUpdate.
        /// </summary>
        void StartUpgrade();
    }
}
