/*
 * Identity whose claims are looked up by name in a dictionary guarded by a reader-writer lock.
 */
using System.Security.Principal;
using System.Security.Permissions;
using System.Collections.Generic;
using System.Threading;

namespace Melrilix.ProSystemFx.Security
{
    public class PfxUserIdentity : PfxIdentity
    {
        /// <summary>
        /// Throws KeyNotFoundException if claimSet has no loginname entry. The dictionary is kept
        /// by reference, not copied.
        /// </summary>
        internal PfxUserIdentity(Dictionary<string, object> claimSet)
            : base((string)claimSet["loginname"])
        {
            __samlClaimSet = claimSet;
        }

        public override T Claims<T>(string name)
        {
            claimsLock.EnterReadLock();

            try
            {
                // A missing name yields default(T), such as null for string. A stored string read
                // as another T throws InvalidCastException.
                if (__samlClaimSet.ContainsKey(name))
                {
                    return (T)__samlClaimSet[name];
                }
            }
            finally
            {
                claimsLock.ExitReadLock();
            }
            return default(T);
        }

        protected PfxUserIdentity(string name, string type)
            : base(name, type)
        {
        }


        protected PfxUserIdentity(string name)
            : base(name)
        {
        }

        protected Dictionary<string, object> __samlClaimSet = new Dictionary<string, object>();

        protected ReaderWriterLockSlim claimsLock = new ReaderWriterLockSlim();
    }
}
