/*
 * Contract for checking for and downloading new releases, with settable flags for a new release
 * and a sync in progress.
 */
namespace Infrastructure.Interfaces
{
    public interface ISyncService
    {
        bool IsNewReleaseAvailable { get; set; }

        bool IsSyncInProgress { get; set; }

        void DownloadUpdates();

        void ShowDownloadSyncWindow();

        void CheckForUpdate();

        void DownLoadRelease();

        bool CheckUpdateIsinProgress();
    }
}
