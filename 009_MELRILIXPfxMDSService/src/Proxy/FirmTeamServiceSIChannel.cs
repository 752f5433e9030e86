using System;
using System.Runtime;
using MELRILIX.Pfx.MDS.ResourceWrapper;
using Melrilix.ProSystemFx.Security;
using Melrilix.ProSystemFx.Security.Authorization;
using System.Linq;
using System.ServiceModel;
using TeamServiceDataContracts = MELRILIX.Pfx.MDS.Service.FirmTeam;
using MELRILIX.Pfx.MDS.Service.Faults;
using MELRILIX.Pfx.MDS.Service.FirmTeam;

namespace MELRILIX.Pfx.MDS.Service.Proxy
{
    /// <summary>
    /// Client proxy for the firm team service. Each synchronous call forwards to Channel and passes
    /// the reply through a localization helper wherever one is applied. On any exception the call
    /// sets Channel to null and then rethrows the original exception unchanged, so callers still
    /// see the same fault types.
    /// </summary>
    public class FirmTeamServiceSIChannel : ProxyBase<FirmTeamService>, FirmTeamService
    {
        /// <summary>
        /// Reads its endpoint settings from the configuration entry named here. That name has to
        /// match an endpoint in the client configuration, or the channel cannot be built.
        /// </summary>
        public FirmTeamServiceSIChannel()
            : base("FirmTeamServiceEndpointConfigurationName")
        {
        }

        /// <summary>
        /// Same endpoint as the default constructor. The two flags go straight to ProxyBase, which
        /// decides whether to retry after a communication exception or a channel timeout.
        /// </summary>
        public FirmTeamServiceSIChannel(System.Boolean retryOnCommunicationException, System.Boolean retryOnChannelTimeout)
            : base("FirmTeamServiceEndpointConfigurationName", retryOnCommunicationException, retryOnChannelTimeout)
        {
        }

        #region FirmTeamServiceSIChannel Locale Specific Code

        /// <summary>
        /// Retrieves a list of team.
        /// </summary>
        /// <returns>returns a list of teams</returns>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public TeamList GetAllTeams()
        {
            try
            {
                // Team list dates are adjusted on the way back. Callers get the list only after
                // GetDateForTeamList has run, never the raw service reply.
                return StaffLocalizationHelper.GetDateForTeamList(Channel.GetAllTeams());
          
            }
            catch
            {
                // Clearing Channel after a failure means the next call on this proxy does not
                // reuse a channel that may be faulted. This is the pattern used by every wrapped
                // call in this class.
                Channel = null;
                // A bare throw keeps the original stack trace and the FaultException type. Callers
                // rely on that type to tell the documented faults apart.
                throw;
            }
        }

        /// <summary>
        /// Retrieves a list of team for DM.
        /// </summary>
        /// <returns>returns a list of teams</returns>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public TeamList GetAllTeamsForDM()
        {
            try
            {
                // Uses the same date adjustment as GetAllTeams, so both team lists come back in
                // the same form.
                return StaffLocalizationHelper.GetDateForTeamList(Channel.GetAllTeamsForDM());
            }
            catch
            {
                Channel = null;
                throw;
            }
        }


        /// <summary>
        /// Retrieves a team.
        /// </summary>
        /// <param name="criteria">unique Identifier of the Team.</param>
        /// <returns>returns a collection of teams</returns>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public Team GetTeam(UniqueCriteria criteria)
        {
            try
            {
                // A single team gets the same date handling as the list calls. This keeps team
                // dates consistent whichever call returned them.
                return StaffLocalizationHelper.GetDateForTeam(Channel.GetTeam(criteria));

            }
            catch
            {
                Channel = null;
                throw;
            }

        }

        #endregion

        #region FirmTeamServiceSIChannel Default Code

        /// <summary>
        /// Creates a team Details.
        /// </summary>
        /// <param name="teamRequest">The input.</param>
        /// <returns>EntityObject with Object type and Object Guid</returns>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public TeamServiceDataContracts.EntityObject Create(TeamServiceDataContracts.Team teamRequest)
        {
            try
            {

                // Write calls such as Create, Update, Delete and IsTeamDuplicate send their input
                // unchanged and return the reply with no localization. Only their failure path
                // resets Channel.
                return Channel.Create(teamRequest);

            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Updates a team Details.
        /// </summary>
        /// <param name="teamList">The input.</param>
        /// <returns>EntityObjectList with Object type and Object Guid</returns>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public TeamServiceDataContracts.EntityObjectList Update(TeamServiceDataContracts.TeamList teamList)
        {
            try
            {

                return Channel.Update(teamList);

            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Deletes the specified teams.
        /// </summary>
        /// <param name="team">The input.</param>
        /// <returns>System.Void instance.</returns>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public void Delete(TeamServiceDataContracts.Team team)
        {
            try
            {
                // Delete returns nothing, so the only sign that it failed is the exception, which
                // is rethrown after Channel is reset.
                Channel.Delete(team);

            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Checks if team is duplicate
        /// </summary>
        /// <param name="teamName">The input.</param>
        /// <returns>True/False.</returns>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public bool IsTeamDuplicate(string teamName)
        {

            try
            {
                return Channel.IsTeamDuplicate(teamName);

            }
            catch
            {
                Channel = null;
                throw;
            }
        }


        #endregion

        #region FirmTeamServiceSIChannel Locale Specific Code

        /// <summary>
        /// Define the team criteria
        /// </summary>
        /// <param name="teamCriteria">Team Membership Criteria</param>
        /// <returns>Collection of assigned team and staff</returns>
        /// <exception cref="System.ServiceModel.FaultException">A DBConcurrencyFault instance is sent to the caller, if user clicks on "Save" in the edit page
        /// but in between someone has updated or deleted the record, Once the user logs-off and if the record
        /// is not deleted and if someone has not made changes still "Save" does not work with DB concurrency Exception.</exception>
        /// <exception cref="MELRILIX.Pfx.MDS.Service.Faults.DBAccessFault"> exception is sent to the caller when there is a problem retriving data from the PFX
        /// database or downloaded data file.This could be due to any one or more of the folowing reasons</exception>
        /// 
        ///  <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public AssignedTeamStaffList DefineTeamCriteria(TeamMembershipCriteria teamCriteria, PaginationIdentity identity, ref long recordCount)
        {
            try
            {
                // recordCount is passed by ref. It carries the caller's value to the service, and
                // the value written back by the call replaces it. The returned list is localized
                // before the caller sees it.
                return FirmLocalizationHelper.LocalizeAssignedTeamStaff(Channel.DefineTeamCriteria(teamCriteria, identity, ref recordCount));

            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Manage the selected members.
        /// </summary>
        /// <param name="teamMembershipCriteria">Team Membership Criteria to be updated</param>
        /// <returns>Team Membership Criteria results which contains errors details while adding members</returns>
        /// <exception cref="System.ServiceModel.FaultException">A DBConcurrencyFault instance is sent to the caller, if user clicks on "Save" in the edit page
        /// but in between someone has updated or deleted the record, Once the user logs-off and if the record
        /// is not deleted and if someone has not made changes still "Save" does not work with DB concurrency Exception.</exception>
        /// <exception cref="MELRILIX.Pfx.MDS.Service.Faults.DBAccessFault"> exception is sent to the caller when there is a problem retriving data from the PFX
        /// database or downloaded data file.This could be due to any one or more of the folowing reasons</exception>
        /// 
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>

		public TeamMembershipCriteriaResults ManageTeamMembers(TeamMembershipCriteriaResults teamMembershipCriteria)
        {
            try
            {
                // The results object is returned as the service sent it. Any errors recorded while
                // adding members sit inside that object and are not raised here as exceptions.
                return Channel.ManageTeamMembers(teamMembershipCriteria);

            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Manages the team roles.
        /// </summary>
        /// <param name="teamStaffRole">The team staff role.</param>
        /// <returns>TeamStaffRole</returns>
        /// <exception cref="System.ServiceModel.FaultException">A DBConcurrencyFault instance is sent to the caller, if user clicks on "Save" in the edit page
        /// but in between someone has updated or deleted the record, Once the user logs-off and if the record
        /// is not deleted and if someone has not made changes still "Save" does not work with DB concurrency Exception.</exception>
        /// <exception cref="MELRILIX.Pfx.MDS.Service.Faults.DBAccessFault"> exception is sent to the caller when there is a problem retriving data from the PFX
        /// database or downloaded data file.This could be due to any one or more of the following reasons</exception>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public TeamStaffRole ManageTeamRoles(TeamStaffRole teamStaffRole)
        {
            try
            {
                return Channel.ManageTeamRoles(teamStaffRole);

            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Gets the staff team by team GUID.
        /// </summary>
        /// <param name="teamGuid">The team GUID.</param>
        /// <returns>StaffRoleList</returns>
        /// <exception cref="System.ServiceModel.FaultException">A DBConcurrencyFault instance is sent to the caller, if user clicks on "Save" in the edit page
        /// but in between someone has updated or deleted the record, Once the user logs-off and if the record
        /// is not deleted and if someone has not made changes still "Save" does not work with DB concurrency Exception.</exception>
        /// <exception cref="MELRILIX.Pfx.MDS.Service.Faults.DBAccessFault"> exception is sent to the caller when there is a problem retriving data from the PFX
        /// database or downloaded data file.This could be due to any one or more of the folowing reasons</exception>
        /// 
        ///  <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public StaffRoleList GetStaffTeamByTeamGuid(System.Guid teamGuid)
        {
            try
            {
                return Channel.GetStaffTeamByTeamGuid(teamGuid);

            }
            catch
            {
                Channel = null;
                throw;
            }
        }


        /// <summary>
        /// Send a list of the criteria associated with membership in given team.
        /// </summary>
        /// <param name="teamGuid">Team guid</param>
        /// <returns>TeamMembershipCriteria</returns>
        /// <exception cref="System.ServiceModel.FaultException`1" >A DBConcurrencyFault instance is sent to the caller, if user clicks on "Save" in the edit page
        /// but in between someone has updated or deleted the record, Once the user logs-off and if the record
        /// is not deleted and if someone has not made changes still "Save" does not work with DB concurrency Exception.</exception>
        /// <exception cref="MELRILIX.Pfx.MDS.Service.Faults.DBAccessFault"> exception is sent to the caller when there is a problem retriving data from the PFX
        /// database or downloaded data file.This could be due to any one or more of the folowing reasons</exception>
        /// 
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public TeamMembershipCriteria GetTeamCriteria(System.Guid teamGuid)
        {
            try
            {
                return Channel.GetTeamCriteria(teamGuid);

            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// local channel for GetTeamMemberRoles parameter staff and staff groups.
        /// </summary>
        /// <param name="teamMemberRoles">Contains data containing either staff or staff groups to be returned</param>
        /// <returns>a list of staff group and staff and their roles</returns>
        /// <exception cref="System.ServiceModel.FaultException`1">A FaultException`1 instance is sent to the caller if overall error occurs with the
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public TeamMemberRoles GetTeamMembersRoles(TeamMemberRoles teamMemberRoles)
        {
            try
            {
                // Member roles are localized after the call. GetTeamMembers runs the same helper,
                // so both calls return role data in the same form.
                return FirmLocalizationHelper.LocalizeTeamMemberRoles(Channel.GetTeamMembersRoles(teamMemberRoles));

            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns the team profile general reference details.
        /// </summary>
        /// <param name="teamGuid">The team guid.</param>
        /// <param name="identity">The identity.</param>
        /// <returns>TeamProfileGRDetails with List of Staff, Staff Group and Roles connected with team</returns>
        /// <exception cref="System.ServiceModel.FaultException`1">A FaultException`1 instance is sent to the caller if overall error occurs with the
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public TeamProfileGRDetails GetTeamProfileGenaralReferenceDetails(System.Guid teamGuid, PaginationIdentity identity)
        {
            try
            {
                // Localizes the general reference details. The paging identity is passed through
                // without change.
                return FirmLocalizationHelper.LocalizeTeamProfileGenaralReferenceDetails(Channel.GetTeamProfileGenaralReferenceDetails(teamGuid, identity));

            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Send a list of the criteria associated with membership in given team.
        /// </summary>
        /// <param name="teamGuidList">List of team guids</param>
        /// <returns>A list of staff and staff group as member and manager.</returns>
        /// <exception cref="System.ServiceModel.FaultException`1">A FaultException`1 instance is sent to the caller if overall error occurs with the
		/// request and the processing could not complete.</exception>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public TeamMemberRoles GetTeamMembers(guidList teamGuidList)
        {
            try
            {
                return FirmLocalizationHelper.LocalizeTeamMemberRoles(Channel.GetTeamMembers(teamGuidList));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Retrieves a list of team for FAM
        /// </summary>
        /// <returns>returns a list of teams</returns>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public TeamList GetAllTeamsForFAM(out long recordCount, PaginationIdentity identity)
        {
            try
            {
                // recordCount is an out value set by the service call. The team list then gets the
                // same date handling as GetAllTeams.
                return StaffLocalizationHelper.GetDateForTeamList(Channel.GetAllTeamsForFAM(out recordCount, identity));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        ///  Manages the team staff assignments.
        /// </summary>
        /// <param name="teamStaffassignments">The team staffassignments.</param>
        /// <param name="identity">The identity.</param>
        /// <param name="recordCount">The record count.</param>
        /// <returns>Returns assigned team staff list depending on paging</returns>
        /// <exception cref="System.ServiceModel.FaultException`1">A FaultException`1 instance is sent to the caller if overall error occurs with the
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public AssignedTeamStaffList ManageTeamStaffAssignments(TeamStaffAssignmentDetailsList teamStaffassignments, PaginationIdentity identity, ref long recordCount)
        {
            try
            {
                // Applies the same localization as DefineTeamCriteria and GetAllAssignedStaffs, so
                // every call that returns an assigned staff list hands back the same form.
                return FirmLocalizationHelper.LocalizeAssignedTeamStaff(Channel.ManageTeamStaffAssignments(teamStaffassignments, identity, ref recordCount));
            }
            catch
            {
                Channel = null;
                throw;
            }

        }

        /// <summary>
        /// Returns collection of assigned team staff.
        /// </summary>
        /// <param name="criteria">The Criteria Details</param>
        /// <returns>collection of assigned team staff</returns>
        /// <exception cref="System.ServiceModel.FaultException`1">A FaultException`1 exception is sent to the caller if overall error occurs with the
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public AssignedTeamStaffList GetAllAssignedStaffs(TeamMembershipCriteria criteria)
        {

            try
            {
                return FirmLocalizationHelper.LocalizeAssignedTeamStaff(Channel.GetAllAssignedStaffs(criteria));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Defines the staffassignment filter
        /// </summary>
        /// <param name="teamCriteria"></param>
        /// <returns></returns>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>

        public AssignedTeamStaffList ManageTeamFilters(MELRILIX.Pfx.MDS.DataContracts.FilterDetails teamCriteria, out long recordCount)
        {
            try
            {
                // recordCount is an out value taken from the service reply. The returned list is
                // localized the same way as the other assigned staff results.
                return FirmLocalizationHelper.LocalizeAssignedTeamStaff(Channel.ManageTeamFilters(teamCriteria, out recordCount));

            }
            catch
            {
                Channel = null;
                throw;
            }
        }


        /// <summary>
        /// Method to retrieve filters associated with an entity
        /// </summary>
        /// <param name="entityGuid">GUID of the entity</param>
        /// <returns>Returns a list of filters</returns>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        public System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.Filter> GetFilters(System.Guid entityGuid, System.Enum entityType)
        {
            try
            {
                // The filter list goes back to the caller unchanged. entityType is typed as
                // System.Enum, so whatever enum value the caller passes is forwarded without any
                // check.
                return Channel.GetFilters(entityGuid, entityType);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        #endregion


    }
}
