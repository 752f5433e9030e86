using System;

namespace Melrilix.ProSystemFx.Security.Principal
{
    /// <summary>
    /// Authorization context of a project.
    /// </summary>
    public class ProjectAuthorizationContext : ClientAuthorizationContextBase
    {
        #region Constructors
        ///<summary>
        /// Initializes a new instance of ProjectAuthorizationContext. 
        ///</summary>
        ///<param name="projectGuid">The project GUID.</param>
        ///<param name="clientGuid">The client GUID.</param>
        ///<param name="officeGuid">The office GUID.</param>
        ///<param name="businessUnitGuid">The business unit GUID.</param>
        public ProjectAuthorizationContext(Guid projectGuid, Guid clientGuid, Guid officeGuid, Guid businessUnitGuid)
            : base(clientGuid, officeGuid, businessUnitGuid)
        {
            // Derives from ClientAuthorizationContextBase, not ClientAuthorizationContext. A
            // permission requiring ClientAuthorizationContext rejects it.
            this.projectGuid = projectGuid;
        }
        #endregion

        #region Public properties
        ///<summary>
        /// Project Guid
        ///</summary>
        public Guid ProjectGuid
        {
            get { return projectGuid; }
        }
        #endregion
        #region Private data members
        private readonly Guid projectGuid;
        #endregion
    }
}
