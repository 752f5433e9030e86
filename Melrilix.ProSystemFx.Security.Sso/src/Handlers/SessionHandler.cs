using System.Security.Principal;
using Melrilix.ProSystemFx.Security.Sso.Session;

namespace Melrilix.ProSystemFx.Security.Sso.Handlers
{
    /// <summary>Tells the registered session strategies that a session was created for the signed-in principal.</summary>
    public class SessionHandler : PfxAuthenticationHandler
    {
        public override IPrincipal Process(IPrincipal principal)
        {
            var args = new SessionCreatedEventArgs(principal);
            foreach (PfxSessionStrategy strategy in SessionManager.Instance().Strategies)
            {
                strategy.OnSessionCreated(this, args);
            }
            return principal;
        }
    }
}
