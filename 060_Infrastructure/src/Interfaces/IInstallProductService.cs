/*
 * Service contract behind the install view. It lists client and server products, runs refresh,
 * repair, install and uninstall with a silent flag and a bool result for success, and drives
 * per-product downloads that can be started, stopped, paused, resumed, opened in their folder and
 * deleted. InstallData and InstallDataInfo expose product collections, and DownloadCompleted lets
 * callers react when a download ends.
 */
namespace Infrastructure.Interfaces
{
    using System;
    using System.Collections.ObjectModel;

    using Melrilix.Pfx.NGDeploy.Client.Enitities;

    public interface IInstallProductService
    {
        ObservableCollection<SystemProductInfo> GetAvailableProducts();

        ObservableCollection<SystemProductInfo> GetAvailableServerProducts();

        bool Refresh();

        bool Repair(bool IsSilent);

        bool InstallProduct(bool IsSilent);

        bool Uninstall(bool isSilent);

        /// <summary>
        /// The parameterless overload names no product; the next overload targets a single product.
        /// </summary>
        void StartDownload();

        void StartDownload(SystemProductInfo systemProductInfo);

        void StopDownload(SystemProductInfo systemProductInfo);

        void PauseDownload(SystemProductInfo systemProductInfo);

        void ResumeDownload(SystemProductInfo productInfo);

        bool OpenDownloadFolder(SystemProductInfo systemProductInfo);

        void DeleteDownloadData(SystemProductInfo systemProductInfo);

        ObservableCollection<SystemProductInfo> InstallData { get; }

        ObservableCollection<SystemProductInfo> InstallDataInfo { get; }

        bool IsDownloadIsPaused();

        /// <summary>
        /// Gets a value indicating whether IS OfficeFrameworkPlugIn update required.
        /// </summary>
        /// <value>
        /// The IS office framework plug in update required.
        /// </value>
        bool ISOfficeFrameworkPlugInUpdateRequired { get; }

        event EventHandler DownloadCompleted;
    }
}
