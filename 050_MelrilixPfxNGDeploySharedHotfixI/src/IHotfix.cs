namespace Melrilix.Pfx.NGDeploy.Shared.HotfixInterface
{
    /// <summary>
    /// Contract implemented by every hotfix.
    /// </summary>
    public interface IHotfix
    {
        /// <summary>
        /// Runs the hotfix.
        /// </summary>
        bool Execute();
        /// <summary>
        /// Checks whether the hotfix is already applied.
        /// </summary>
        bool IsInstalled();
        /// <summary>
        /// Name is kept separate from HotfixMetaData.Name, so an implementation can carry its own
        /// identifier; nothing here keeps the two in step.
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// Must be set before IsInstalled or GetCurrentDirectory is called on a HotfixBase, since
        /// both dereference it without a null check.
        /// </summary>
        Hotfix HotfixMetaData { get; set; }
    }
}
