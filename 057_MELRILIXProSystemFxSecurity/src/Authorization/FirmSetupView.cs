using Melrilix.ProSystemFx.Security.Principal;

namespace Melrilix.ProSystemFx.Security.Authorization.Permissions.FAM.Firm
{
    /// <summary>
    /// Permission to view the firm setup (FAM work product 1, module 1001), checked on the firm context.
    /// </summary>
    public sealed class FirmSetupView : PfxPermission
    {
        private static readonly FirmSetupView instance = new FirmSetupView();

        private FirmSetupView()
            : base(1001001, typeof(FirmSetupView).FullName, "View firm setup", typeof(FirmAuthorizationContext), 1, 1001)
        {
        }

        public static FirmSetupView Instance()
        {
            return instance;
        }
    }
}
