/*
 * Sets up the document library's shared services: Intialize stores validation, help, exception and
 * authentication services as static properties on the common UI Main class, and
 * InitializeCacheManager starts the local cache for the current user.
 */
namespace Melrilix.Pfx.OfficeAddin.Document.Library
{
    using MELRILIX.CommonUIFramework.Infrastructure.Interface.Services.HelpServices;
    using MELRILIX.CommonUIFramework.Infrastructure.Module.Services;
    using MELRILIX.CommonUIFramework.Infrastructure.Module.Services.HelpServices;
    using MELRILIX.Document.UI.Common.Services;
    using MELRILIX.Document.UI.Common.UIClasses;
    using MELRILIX.CommonUIFramework.Infrastructure.Interface.Services;
    using MELRILIX.Pfx.Document.Services;

    /// <summary>
    /// Startup class of document library
    /// </summary>
    public static class Main
    {
        /// <summary>
        /// Intializes the specified authentication service.
        /// </summary>
        /// <param name="authService">The authentication service.</param>
        public static void Intialize(IAuthenticationService authService)
        {
            // Each assignment replaces any service the common UI held before, so calling Intialize
            // again swaps all four.
            MELRILIX.Document.UI.Common.Main.ValidationServices = new Validations();
            MELRILIX.Document.UI.Common.Main.HelpService =
                new HelpService();
            MELRILIX.Document.UI.Common.Main.PfxExceptionService = new DocumentExceptionService();
            // The caller's service is stored as given, with no null check.
            MELRILIX.Document.UI.Common.Main.AuthenticationService = authService;
        }

        /// <summary>
        /// Initializes the Cache Manager.
        /// </summary>
        public static void InitializeCacheManager()
        {
            // The user GUID is read from LoginInfo when this runs, so the cache is tied to
            // whichever user LoginInfo holds at that moment.
            LocalCacheManager.Initialize(LoginInfo.Instance.UserGuid);
        }
    }
}
