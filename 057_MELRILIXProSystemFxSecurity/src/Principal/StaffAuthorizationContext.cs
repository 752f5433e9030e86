/*
 * Adds a staff Guid to the office and business unit authorization context. The constructor passes
 * the office and business unit Guids to the base and stores the staff Guid, which cannot change
 * afterwards.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;

namespace Melrilix.ProSystemFx.Security.Principal
{
    public class StaffAuthorizationContext : OfficeBusinessUnitAuthorizationContext
    {
        #region Fields (1) 

        private readonly Guid staffGuid;

        #endregion Fields 

        #region Constructors (1) 

        public StaffAuthorizationContext(Guid staffGuid, Guid officeGuid, Guid businessUnitGuid)
            : base(officeGuid, businessUnitGuid)
        {
            this.staffGuid = staffGuid;
        }
        #endregion Constructors 

        #region Properties (1) 

        public Guid StaffGuid
        {
            get { return staffGuid; }
        }
        #endregion Properties 
    }
}
