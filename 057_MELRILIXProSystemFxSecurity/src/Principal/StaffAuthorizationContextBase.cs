using System;

namespace Melrilix.ProSystemFx.Security.Principal
{
    /// <summary>
    /// Authorization context of a staff member.
    /// </summary>
    public abstract class StaffAuthorizationContextBase : OfficeBusinessUnitAuthorizationContext
    {
        #region Constructors
        ///<summary>
        /// Initializes a new instance of StaffAuthorization. 
        ///</summary>
        ///<param name="staffGuid">The Staff GUID.</param>
        ///<param name="officeGuid">The office GUID.</param>
        ///<param name="businessUnitGuid">The business unit GUID.</param>
        protected StaffAuthorizationContextBase(Guid staffGuid, Guid officeGuid, Guid businessUnitGuid)
            : base(officeGuid, businessUnitGuid)
        {
            // Guid.Empty is accepted. The factory builds StaffAuthorizationContext, the exact type
            // HasPermissionOnAnyContext accepts.
            this.staffGuid = staffGuid;
        }
        #endregion

        #region Public properties
        ///<summary>
        /// Staff Guid
        ///</summary>
        public Guid StaffGuid
        {
            get { return staffGuid; }
        }
        #endregion

        #region Private data members
        private readonly Guid staffGuid;
        #endregion
    }
}
