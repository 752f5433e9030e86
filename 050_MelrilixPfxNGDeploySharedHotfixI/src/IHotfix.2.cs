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
        string Name { get; set; }
        /// <summary>
        /// Must be set before IsInstalled or GetCurrentDirectory is called on a HotfixBase, since
        /// both dereference it without a null check.
        /// </summary>
        Hotfix HotfixMetaData { get; set; }
    }
}
