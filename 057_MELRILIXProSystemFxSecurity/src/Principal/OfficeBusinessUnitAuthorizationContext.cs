using System;

namespace Melrilix.ProSystemFx.Security.Principal
{
    /// <summary>
    /// Authorization context of an office and business unit.
    /// </summary>
    public class OfficeBusinessUnitAuthorizationContext : PfxAuthorizationContext
    {
        #region Constructors
        ///<summary>
        /// Initializes a new instance of OfficeBusinessUnitAuthorizationContext.
        ///</summary>
        ///<param name="officeGuid">The office GUID.</param>
        ///<param name="businessUnitGuid">The business unit GUID.</param>
        public OfficeBusinessUnitAuthorizationContext(Guid officeGuid, Guid businessUnitGuid)
        {
            // Client, project and staff contexts derive from this class. A permission requiring
            // this type therefore accepts them in HasPermission through IsAssignableFrom.
            this.officeGuid = officeGuid;
            this.businessUnitGuid = businessUnitGuid;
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

        ///<summary>
        /// Business Unit Guid
        ///</summary>
        public Guid BusinessUnitGuid
        {
            get { return businessUnitGuid; }
        }
        #endregion

        #region Private data members
        private readonly Guid officeGuid;
        private readonly Guid businessUnitGuid;
        #endregion
    }
}
