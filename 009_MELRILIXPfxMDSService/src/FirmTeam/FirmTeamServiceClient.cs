namespace MELRILIX.Pfx.MDS.Service.FirmTeam {
    using System.Diagnostics;
    using System.ServiceModel;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class FirmTeamServiceClient : System.ServiceModel.ClientBase<MELRILIX.Pfx.MDS.Service.FirmTeam.FirmTeamService>, MELRILIX.Pfx.MDS.Service.FirmTeam.FirmTeamService {
        
        public FirmTeamServiceClient() {
        }
        
        public FirmTeamServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public FirmTeamServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FirmTeamServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FirmTeamServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public MELRILIX.Pfx.MDS.Service.FirmTeam.TeamList GetAllTeams() {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.GetDateForTeamList(base.Channel.GetAllTeams());
        }
        
        public MELRILIX.Pfx.MDS.Service.FirmTeam.TeamList GetAllTeamsForDM() {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.GetDateForTeamList(base.Channel.GetAllTeamsForDM());
        }
        
        public MELRILIX.Pfx.MDS.Service.FirmTeam.Team GetTeam(MELRILIX.Pfx.MDS.Service.FirmTeam.UniqueCriteria criteria) {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.GetDateForTeam(base.Channel.GetTeam(criteria));
        }
        
        public MELRILIX.Pfx.MDS.Service.FirmTeam.EntityObject Create(MELRILIX.Pfx.MDS.Service.FirmTeam.Team teamRequest) {
            return base.Channel.Create(teamRequest);
        }
        
        public MELRILIX.Pfx.MDS.Service.FirmTeam.EntityObjectList Update(MELRILIX.Pfx.MDS.Service.FirmTeam.TeamList teamList) {
            return base.Channel.Update(teamList);
        }
        
        public void Delete(MELRILIX.Pfx.MDS.Service.FirmTeam.Team team) {
            base.Channel.Delete(team);
        }
        
        public bool IsTeamDuplicate(string teamName) {
            return base.Channel.IsTeamDuplicate(teamName);
        }
        
        public MELRILIX.Pfx.MDS.Service.FirmTeam.AssignedTeamStaffList DefineTeamCriteria(MELRILIX.Pfx.MDS.Service.FirmTeam.TeamMembershipCriteria teamCriteria, MELRILIX.Pfx.MDS.Service.FirmTeam.PaginationIdentity identity, ref long recordCount) {
            return MELRILIX.Pfx.MDS.Service.Proxy.FirmLocalizationHelper.LocalizeAssignedTeamStaff(base.Channel.DefineTeamCriteria(teamCriteria, identity, ref recordCount));
        }
        
        public MELRILIX.Pfx.MDS.Service.FirmTeam.TeamMembershipCriteriaResults ManageTeamMembers(MELRILIX.Pfx.MDS.Service.FirmTeam.TeamMembershipCriteriaResults teamMembershipCriteria) {
            return base.Channel.ManageTeamMembers(teamMembershipCriteria);
        }
        
        public MELRILIX.Pfx.MDS.Service.FirmTeam.TeamStaffRole ManageTeamRoles(MELRILIX.Pfx.MDS.Service.FirmTeam.TeamStaffRole teamStaffRole) {
            return base.Channel.ManageTeamRoles(teamStaffRole);
        }
        
        public MELRILIX.Pfx.MDS.Service.FirmTeam.StaffRoleList GetStaffTeamByTeamGuid(System.Guid teamGuid) {
            return base.Channel.GetStaffTeamByTeamGuid(teamGuid);
        }
        
        public MELRILIX.Pfx.MDS.Service.FirmTeam.TeamMembershipCriteria GetTeamCriteria(System.Guid teamGuid) {
            return base.Channel.GetTeamCriteria(teamGuid);
        }
        
        public MELRILIX.Pfx.MDS.Service.FirmTeam.TeamMemberRoles GetTeamMembersRoles(MELRILIX.Pfx.MDS.Service.FirmTeam.TeamMemberRoles teamMemberRoles) {
            return MELRILIX.Pfx.MDS.Service.Proxy.FirmLocalizationHelper.LocalizeTeamMemberRoles(base.Channel.GetTeamMembersRoles(teamMemberRoles));
        }
        
        public MELRILIX.Pfx.MDS.Service.FirmTeam.TeamProfileGRDetails GetTeamProfileGenaralReferenceDetails(System.Guid teamGuid, MELRILIX.Pfx.MDS.Service.FirmTeam.PaginationIdentity identity) {
            return MELRILIX.Pfx.MDS.Service.Proxy.FirmLocalizationHelper.LocalizeTeamProfileGenaralReferenceDetails(base.Channel.GetTeamProfileGenaralReferenceDetails(teamGuid, identity));
        }
        
        public MELRILIX.Pfx.MDS.Service.FirmTeam.TeamMemberRoles GetTeamMembers(MELRILIX.Pfx.MDS.Service.FirmTeam.guidList teamGuidList) {
            return MELRILIX.Pfx.MDS.Service.Proxy.FirmLocalizationHelper.LocalizeTeamMemberRoles(base.Channel.GetTeamMembers(teamGuidList));
        }
        
        public MELRILIX.Pfx.MDS.Service.FirmTeam.TeamList GetAllTeamsForFAM(out long recordCount, MELRILIX.Pfx.MDS.Service.FirmTeam.PaginationIdentity identity) {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.GetDateForTeamList(base.Channel.GetAllTeamsForFAM(out recordCount, identity));
        }
        
        public MELRILIX.Pfx.MDS.Service.FirmTeam.AssignedTeamStaffList ManageTeamStaffAssignments(MELRILIX.Pfx.MDS.Service.FirmTeam.TeamStaffAssignmentDetailsList teamStaffassignments, MELRILIX.Pfx.MDS.Service.FirmTeam.PaginationIdentity identity, ref long recordCount) {
            return MELRILIX.Pfx.MDS.Service.Proxy.FirmLocalizationHelper.LocalizeAssignedTeamStaff(base.Channel.ManageTeamStaffAssignments(teamStaffassignments, identity, ref recordCount));
        }
        
        public MELRILIX.Pfx.MDS.Service.FirmTeam.AssignedTeamStaffList GetAllAssignedStaffs(MELRILIX.Pfx.MDS.Service.FirmTeam.TeamMembershipCriteria criteria) {
            return MELRILIX.Pfx.MDS.Service.Proxy.FirmLocalizationHelper.LocalizeAssignedTeamStaff(base.Channel.GetAllAssignedStaffs(criteria));
        }
        
        public MELRILIX.Pfx.MDS.Service.FirmTeam.AssignedTeamStaffList ManageTeamFilters(MELRILIX.Pfx.MDS.DataContracts.FilterDetails teamCriteria, out long recordCount) {
            return MELRILIX.Pfx.MDS.Service.Proxy.FirmLocalizationHelper.LocalizeAssignedTeamStaff(base.Channel.ManageTeamFilters(teamCriteria, out recordCount));
        }
        
        public System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.Filter> GetFilters(System.Guid entityGuid, System.Enum entityType) {
            return base.Channel.GetFilters(entityGuid, entityType);
        }
    }
}
