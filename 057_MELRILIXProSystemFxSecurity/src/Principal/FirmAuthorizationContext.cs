#region Using directives
using System;
#endregion

namespace Melrilix.ProSystemFx.Security.Principal
{
    /// <summary>
    /// Defines security context levels.
    /// </summary>
    public class FirmAuthorizationContext : PfxAuthorizationContext
    {
        #region Contructor
        ///<summary>
        /// Initializes a new instance of FirmAuthorizationContext. 
        ///</summary>
        ///<param name="firmGuid">The firm GUID.</param>
        public FirmAuthorizationContext(Guid firmGuid)
        {
            // This context sits directly under PfxAuthorizationContext, so no other context type
            // satisfies a firm-level requirement.
            this.firmGuid = firmGuid;
        }

        /// <summary>
        /// Gets the firm GUID 
        /// </summary>
        public Guid FirmGuid
        {
            get { return firmGuid; }
        }
        #endregion

        #region Member Variables
        private Guid firmGuid;
        #endregion
    }
}
