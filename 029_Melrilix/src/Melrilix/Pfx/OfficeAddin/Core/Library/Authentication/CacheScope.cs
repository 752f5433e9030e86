namespace Melrilix.Pfx.OfficeAddin.Core.Library.Authentication
{
    /// <summary>
    /// Enumerates the levels of cache scope that can be requested.
    /// </summary>
    internal enum CacheScope
    {
        /// <summary>
        /// User Cache Scope
        /// </summary>
        User,

        /// <summary>
        /// None Cache Scope
        /// </summary>
        None
    }
}
