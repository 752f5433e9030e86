/*
 * Lists the contexts a tray icon can be in.
 */
namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    public enum TrayIconContext
    {
        /// <summary>
        /// Values are set explicitly, so stored or cast integers keep their meaning.
        /// </summary>
        CheckUpdates = 0,
        UpdateCompleted = 1,
        UpdateFailed = 2,
        UpdatesAreAvailable = 3,
        UnableToConnect = 4,
        AutoRunMode = 5,
        AutoUpdateMode = 6,
        AutoUpdateNotifyMode = 7,
        HotFixMode = 8,
        UpgradeMode = 9,
        DownloadMode = 10,
        CentralServerUpgrade = 11,
        DownloadRelease = 12,
        DownloadComplete = 13,
        ShellAutoUpdateMode = 14,

        /// <summary>
        /// None is 15, the highest value, after ShellAutoUpdateMode at 14.
        /// </summary>
        None = 15
    }
}
