namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    /// <summary>
    /// Cancel is the first member, so a default-initialised result reads as Cancel, not Completed.
    /// </summary>
    public enum DownloadResultEnum
    {
        Cancel,
        Completed,
        Downloading,
        Error,

        // Other names that the callers (012, 013) give the same results.
        Failed = Error,
        DOWNLOADFAILED = Error,
        DOWNLOADSUCCESS = Completed
    }    
}
