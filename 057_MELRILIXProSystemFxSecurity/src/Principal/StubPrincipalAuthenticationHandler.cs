/*
 * Replaces the incoming principal with a StubPfxPrincipal that has an empty role array and the
 * original identity cast to PfxIdentity; an identity of any other type becomes null.
 */
using System.Security.Principal;

namespace Melrilix.ProSystemFx.Security.Principal
{
    public class StubPrincipalAuthenticationHandler : PfxAuthenticationHandler
    {
        public override IPrincipal Process(IPrincipal principal)
        {
            PfxIdentity lcl_PfxIdentity = principal.Identity as PfxIdentity;

            string[] lcl_Role = new string[0];

            PfxPrincipal lcl_PfxPrincipal = new StubPfxPrincipal(lcl_PfxIdentity, lcl_Role);

            return lcl_PfxPrincipal;
        }
    }
}
