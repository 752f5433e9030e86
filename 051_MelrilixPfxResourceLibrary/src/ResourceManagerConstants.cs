/*
 * Keeps paired string constants for several resource sets: each base name names a resources file
 * and sits next to the name of the assembly that holds it.
 */
namespace Melrilix.Pfx.ResourceLibrary
{
    internal class ResourceManagerConstants
    {
        #region constants
        public const string CommonMessagesResourceBaseName = "Melrilix.Pfx.CommonMessages.CommonMessagesResources";
        public const string CommonMessagesResourceAssemblyName = "Melrilix.Pfx.CommonMessages";
        public const string PfxExceptionsResourceBaseName = "Melrilix.ProSystemFx.PfxExceptions.Resources.CommonErrorCodes";
        public const string PfxExceptionsResourceAssemblyName = "Melrilix.ProSystemFx.PfxExceptions";
        /// <summary>
        /// These two equal the private resourceBaseName and resourceAssembly strings in
        /// CommonUIStrings, which holds its own copies, so editing one pair leaves the other
        /// unchanged.
        /// </summary>
        public const string CommonUIStringsResourceBaseName = "Melrilix.Pfx.UI.Text.TextResources";
        public const string CommonUIStringsResourceAssemblyName = "Melrilix.Pfx.UI.Text";
        public const string FAMCommonResourceBaseName = "Melrilix.Pfx.FAMCommonResources.FAMCommonResources";
        public const string FAMCommonResourceAssemblyName = "Melrilix.Pfx.FAMCommonResources";
        public const string LookupDataResourceBaseName = "Melrilix.Pfx.LookupData.LookupDataResources";
        public const string LookupDataResourceAssemblyName = "Melrilix.Pfx.LookupData";
        public const string BrandingResourceBaseName = "Melrilix.Pfx.BrandingCommonResources.BrandingResources";
        public const string BrandingResourceAssemblyName = "Melrilix.Pfx.BrandingCommonResources";
        public const string BrandingResourceBaseNameOP = "Melrilix.Pfx.BrandingCommonResources.BrandingResourcesOP";
        #endregion constants
    }


}
