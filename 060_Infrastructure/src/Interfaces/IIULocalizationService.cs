namespace Infrastructure.Interfaces
{
    using Melrilix.Pfx.NGDeploy.Shared.Helper;

    /// <summary>
    /// Localized strings and product names for the current book source.
    /// </summary>
    public interface IIULocalizationService
    {
        /// <summary>
        /// Gets Resource filename
        /// </summary>
        string ResourceFilename { get; }

        /// <summary>
        /// Gets the resource assembly.
        /// </summary>
        string ResourceAssembly { get; }

        /// <summary>
        /// Gets Booksource specific translated string.
        /// </summary>
        /// <param name="resourceKey">Resource key value</param>
        /// <param name="productBrandName">app.ID</param>
        /// <returns>
        /// Booksource specific value
        /// </returns>
        string GetString(string resourceKey, string productBrandName = null);

        /// <summary>
        /// Gets Booksource specific name based upon product key
        /// </summary>
        /// <param name="iuProductKeyEnum">current product key based upon book source</param>
        /// <returns>
        /// Booksource specific translated string
        /// </returns>
        string GetProductTitle(IUProductKeyEnum iuProductKeyEnum);

        /// <summary>
        /// Companion to GetProductTitle that returns the description for the same key.
        /// </summary>
        string GetProductDescription(IUProductKeyEnum iuProductKeyEnum);

        /// <summary>
        /// Unloads the assembly
        /// </summary>
        void Dispose();
    }
}
