namespace MELRILIX.Synelio.AccountRouting.DirectoryServiceClient
{
    /// <summary>
    /// Per-request overrides handed through the directory service calls. The callers pass none,
    /// so it carries no setting yet.
    /// </summary>
    public class RequestOptions
    {
    }
}
