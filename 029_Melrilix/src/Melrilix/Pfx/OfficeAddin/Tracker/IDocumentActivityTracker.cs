namespace Melrilix.Pfx.OfficeAddin.Tracker
{
    /// <summary>
    /// Marks the Document modules' activity tracker: UserActivityTracker keeps one tracking session per marker type,
    /// so the Document add-ins share theirs.
    /// </summary>
    public interface IDocumentActivityTracker
    {
    }
}
