/*
 * Exposes authorization contexts paired with permissions, as key-value entries, on a target that
 * conditions can be evaluated against.
 */
using System.Collections.Generic;
using Melrilix.ProSystemFx.Common;

namespace Melrilix.ProSystemFx.Security
{
    public interface IPfxAuthorizationContextPermissionPair : IConditionEvaluationTarget
    {
        IEnumerable<KeyValuePair<PfxAuthorizationContext, PfxPermission>> AuthorizationContextPairs { get; }
    }
}
