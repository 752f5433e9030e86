using System.Security.Principal;
using System.Collections.Generic;

using Melrilix.ProSystemFx.Common;

namespace Melrilix.ProSystemFx.Security
{
   /// <summary>
   /// Exposes generic SecureObject.AuthorizationContexts interface to allow listlevel participation in 
   /// workflow operations.
   /// </summary>
   /// <typeparam name="T">Any type that implements IPfxAuthorizationContext.</typeparam>
    public class SecureObjectList<T>: List<T>, IPfxAuthorizationContext, IConditionEvaluationTarget
        where T : IPfxAuthorizationContext
    {
        #region IPfxAuthorizationContext Members

        /// <summary>
        /// Returns all security contexts that the object resides in.
        /// </summary>
        public IEnumerable<PfxAuthorizationContext> AuthorizationContexts
        {
            get
            {
                // A new list is built on every read. Contexts keep item order, duplicates are
                // kept, and an empty list yields an empty result.
                List<PfxAuthorizationContext> allAuthorizations = new List<PfxAuthorizationContext>();

                foreach (T item in this)
                {
                    // A null item, or an item whose AuthorizationContexts is null, throws
                    // NullReferenceException here.
                    foreach (PfxAuthorizationContext authContext in item.AuthorizationContexts)
                    {
                        allAuthorizations.Add(authContext);
                    }
                }

                return allAuthorizations;
            }
        }

        #endregion
    }
}
