namespace Melrilix.Pfx.NGDeploy.Client.Enitities
{
    /// <summary>
    /// State of a product download, live in the install grid and stored in the past-download
    /// history (by name), under the names the client's services use.
    /// </summary>
    public enum DownloadStatus
    {
        Initializing,
        Pending,
        Queued,
        InQueue,
        Downloading,
        InProgress,
        Inprogress,
        Paused,
        Cancel,
        Incomplete,
        Completed,
        Success,
        Failed,
        Error,
        Installed,
        NotDownloaded
    }
}
