/*
 * Extends the project authorization context with a work object Guid, so a check can name the work
 * object as well as its project, client, office and business unit. The constructor hands the other
 * four Guids to the base and keeps only the work object Guid here, which is read-only after
 * construction.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;

namespace Melrilix.ProSystemFx.Security.Principal
{
    public class RoleAuthorizationContext : ProjectAuthorizationContext
    {
        #region Fields (1) 

        private readonly Guid workObjectGuid;

        #endregion Fields 

        #region Constructors (1) 

        public RoleAuthorizationContext(Guid workObjectGuid, Guid projectGuid, Guid clientGuid, Guid officeGuid, Guid businessUnitGuid) : base(projectGuid, clientGuid, officeGuid, businessUnitGuid)
        {
            this.workObjectGuid = workObjectGuid;
        }
        #endregion Constructors 

        #region Properties (1) 

        public Guid WorkObjectGuid
        {
            get { return workObjectGuid; }
        }
        #endregion Properties 
    }
}
