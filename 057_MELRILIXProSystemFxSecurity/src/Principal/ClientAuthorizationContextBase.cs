using System;

namespace Melrilix.ProSystemFx.Security.Principal
{
    /// <summary>
    /// Defines security context levels.
    /// </summary>
    public abstract class ClientAuthorizationContextBase : OfficeBusinessUnitAuthorizationContext
    {
        #region Constructors
        ///<summary>
        /// Initializes a new instance of ClientAuthorizationContextBase. 
        ///</summary>
        ///<param name="clientGuid">The client GUID.</param>
        ///<param name="officeGuid">The office GUID.</param>
        ///<param name="businessUnitGuid">The business unit GUID.</param>
        protected ClientAuthorizationContextBase(Guid clientGuid, Guid officeGuid, Guid businessUnitGuid)
            : base(officeGuid, businessUnitGuid)
        {
            // Guid.Empty is accepted, as in the client-ID-only contexts.
            this.clientGuid = clientGuid;
        }
        #endregion

        #region Public properties
        ///<summary>
        /// Client Guid
        ///</summary>
        public Guid ClientGuid
        {
            get { return clientGuid; }
        }
        #endregion

        #region Private data members
        private readonly Guid clientGuid;
        #endregion
    }
}
