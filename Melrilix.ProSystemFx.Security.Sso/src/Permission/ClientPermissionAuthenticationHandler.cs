using System;
using System.Security.Principal;
using Melrilix.ProSystemFx.Security.Principal;

namespace Melrilix.ProSystemFx.Security.Permission
{
    /// <summary>
    /// Client-side permission step of the sign-in: the principal must be a signed-in PFX principal. Permission checks
    /// themselves go to the principal's PermissionChecker when one is set.
    /// </summary>
    public class ClientPermissionAuthenticationHandler : PfxAuthenticationHandler
    {
        public override IPrincipal Process(IPrincipal principal)
        {
            if (!(principal is PfxPrincipal) || principal.Identity == null || !principal.Identity.IsAuthenticated)
            {
                throw new UnauthorizedAccessException("The principal is not a signed-in PFX user.");
            }
            return principal;
        }
    }
}
