using System;

namespace Melrilix.ProSystemFx.Security.Principal
{
    /// <summary>
    /// Authorization context of an office.
    /// </summary>
    public class OfficeAuthorizationContext : PfxAuthorizationContext
    {
        #region Constructors
        ///<summary>
        /// Initializes a new instance of OfficeAuthorizationContext.
        ///</summary>
        ///<param name="officeGuid">The office GUID.</param>
        public OfficeAuthorizationContext(Guid officeGuid)
        {
            // This does not derive from OfficeBusinessUnitAuthorizationContext, so it will not
            // satisfy a permission requiring that type.
            this.officeGuid = officeGuid;
        }
        #endregion

        #region Public properties
        ///<summary>
        /// Office Guid
        ///</summary>
        public Guid OfficeGuid
        {
            get { return officeGuid; }
        }
        #endregion

        #region Private data members
        private readonly Guid officeGuid;
        #endregion
    }
}
