/*
 * An authorization context type that adds no data to its PfxAuthorizationContext base.
 */
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;

namespace Melrilix.ProSystemFx.Security.Principal
{
    public class UserActionAuthorizationContext : PfxAuthorizationContext
    {
    }
}
