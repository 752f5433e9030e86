/*
 * Exposes a sequence of authorization contexts on a target that conditions can be evaluated
 * against.
 */
using System.Collections.Generic;

using Melrilix.ProSystemFx.Common;

namespace Melrilix.ProSystemFx.Security
{
    public interface IPfxAuthorizationContext : IConditionEvaluationTarget
    {
        IEnumerable<PfxAuthorizationContext> AuthorizationContexts { get; }
    }
}
