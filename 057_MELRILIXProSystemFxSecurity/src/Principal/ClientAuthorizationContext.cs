using System;

namespace Melrilix.ProSystemFx.Security.Principal
{
    /// <summary>
    /// Defines security context levels.
    /// </summary>
    public class ClientAuthorizationContext : ClientAuthorizationContextBase
    {
        #region Constructors
        ///<summary>
        /// Initializes a new instance of ClientAuthorizationContext. 
        ///</summary>
        ///<param name="clientGuid">The client GUID.</param>
        ///<param name="officeGuid">The office GUID.</param>
        ///<param name="businessUnitGuid">The business unit GUID.</param>
        public ClientAuthorizationContext(Guid clientGuid, Guid officeGuid, Guid businessUnitGuid)
            : base(clientGuid, officeGuid, businessUnitGuid)
        {
        }
        #endregion
    }
}
