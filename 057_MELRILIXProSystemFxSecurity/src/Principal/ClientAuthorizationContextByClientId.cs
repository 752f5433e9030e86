using System;

namespace Melrilix.ProSystemFx.Security.Principal
{
    /// <summary>
    /// Defines security context levels.
    /// </summary>
    public class ClientAuthorizationContextByClientId : ClientAuthorizationContextBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of ClientAuthorizationContextByClientId. 
        /// </summary>
        /// <param name="clientId">The client ID.</param>
        /// <param name="clientSubId">The client's Sub ID.</param>
        public ClientAuthorizationContextByClientId(string clientId, string clientSubId)
            : base(Guid.Empty, Guid.Empty, Guid.Empty)
        {
            // Only client ID and sub-ID identify the client. All three GUIDs are Guid.Empty.
            // RealPfxPrincipal passes this type to the checker whatever context the permission
            // requires.
            this.clientId = clientId;
            this.clientSubId = clientSubId;
        }

        /// <summary>
        /// Initializes a new instance of ClientAuthorizationContextByClientId. 
        /// </summary>
        /// <param name="clientId">The client ID.</param>
        /// <param name="clientSubId">The client's Sub ID.</param>
        /// <param name="clientGuid">The client GUID.</param>
        /// <param name="officeGuid">The office GUID.</param>
        /// <param name="businessUnitGuid">The business unit GUID.</param>
        public ClientAuthorizationContextByClientId(string clientId, string clientSubId, Guid clientGuid, Guid officeGuid, Guid businessUnitGuid)
            : base(clientGuid, officeGuid, businessUnitGuid)
        {
            // Supplies both the ID pair and the GUIDs. It follows the same pass-through rule in
            // RealPfxPrincipal as the ID-only constructor.
            this.clientId = clientId;
            this.clientSubId = clientSubId;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Client ID
        /// </summary>
        public string ClientId
        {
            get { return clientId; }
        }

        /// <summary>
        /// Client Sub ID
        /// </summary>
        public string ClientSubId
        {
            get { return clientSubId; }
        }

        #endregion

        #region Private data members
        private readonly string clientId;
        private readonly string clientSubId;
        #endregion
    }
}
