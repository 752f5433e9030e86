namespace MELRILIX.Pfx.MDS.Service.FirmTeam {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService", ConfigurationName="MELRILIX.Pfx.MDS.Service.FirmTeam.FirmTeamService")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.DataContracts.EntityType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.SearchType))]
    public interface FirmTeamService {
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllTeams", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/GetAllTeamsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/GetAllTeamsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.FirmTeam.TeamList GetAllTeams();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllTeamsForDM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/GetAllTeamsForDMResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/GetAllTeamsForDMSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.FirmTeam.TeamList GetAllTeamsForDM();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetTeam", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/GetTeamResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/GetTeamSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.FirmTeam.Team GetTeam(MELRILIX.Pfx.MDS.Service.FirmTeam.UniqueCriteria criteria);
        
        [System.ServiceModel.OperationContractAttribute(Action="Create", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/CreateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/CreateValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/CreateSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.FirmTeam.EntityObject Create(MELRILIX.Pfx.MDS.Service.FirmTeam.Team teamRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="Update", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/UpdateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/UpdateSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/UpdateValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.FirmTeam.EntityObjectList Update(MELRILIX.Pfx.MDS.Service.FirmTeam.TeamList teamList);
        
        [System.ServiceModel.OperationContractAttribute(Action="Delete", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/DeleteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/DeleteValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/DeleteSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        void Delete(MELRILIX.Pfx.MDS.Service.FirmTeam.Team team);
        
        [System.ServiceModel.OperationContractAttribute(Action="IsTeamDuplicate", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/IsTeamDuplicateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/IsTeamDuplicateValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/IsTeamDuplicateSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        bool IsTeamDuplicate(string teamName);
        
        [System.ServiceModel.OperationContractAttribute(Action="DefineTeamCriteria", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/DefineTeamCriteriaResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/DefineTeamCriteriaSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/DefineTeamCriteriaValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.FirmTeam.AssignedTeamStaffList DefineTeamCriteria(MELRILIX.Pfx.MDS.Service.FirmTeam.TeamMembershipCriteria teamCriteria, MELRILIX.Pfx.MDS.Service.FirmTeam.PaginationIdentity identity, ref long recordCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="ManageTeamMembers", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/ManageTeamMembersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/ManageTeamMembersValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/ManageTeamMembersSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.FirmTeam.TeamMembershipCriteriaResults ManageTeamMembers(MELRILIX.Pfx.MDS.Service.FirmTeam.TeamMembershipCriteriaResults teamMembershipCriteria);
        
        [System.ServiceModel.OperationContractAttribute(Action="ManageTeamRoles", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/ManageTeamRolesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/ManageTeamRolesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/ManageTeamRolesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.FirmTeam.TeamStaffRole ManageTeamRoles(MELRILIX.Pfx.MDS.Service.FirmTeam.TeamStaffRole teamStaffRole);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetStaffTeamByTeamGuid", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/GetStaffTeamByTeamGuidResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/GetStaffTeamByTeamGuidSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.FirmTeam.StaffRoleList GetStaffTeamByTeamGuid(System.Guid teamGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetTeamCriteria", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/GetTeamCriteriaResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/GetTeamCriteriaValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/GetTeamCriteriaSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.FirmTeam.TeamMembershipCriteria GetTeamCriteria(System.Guid teamGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetTeamMembersRoles", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/GetTeamMembersRolesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/GetTeamMembersRolesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/GetTeamMembersRolesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.FirmTeam.TeamMemberRoles GetTeamMembersRoles(MELRILIX.Pfx.MDS.Service.FirmTeam.TeamMemberRoles teamMemberRoles);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetTeamProfileGenaralReferenceDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/GetTeamProfileGenaralReferenceDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/GetTeamProfileGenaralReferenceDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/GetTeamProfileGenaralReferenceDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.FirmTeam.TeamProfileGRDetails GetTeamProfileGenaralReferenceDetails(System.Guid teamGuid, MELRILIX.Pfx.MDS.Service.FirmTeam.PaginationIdentity identity);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetTeamMembers", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/GetTeamMembersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/GetTeamMembersSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/GetTeamMembersValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.FirmTeam.TeamMemberRoles GetTeamMembers(MELRILIX.Pfx.MDS.Service.FirmTeam.guidList teamGuidList);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllTeamsForFAM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/GetAllTeamsForFAMResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/GetAllTeamsForFAMSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/GetAllTeamsForFAMValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.FirmTeam.TeamList GetAllTeamsForFAM(out long recordCount, MELRILIX.Pfx.MDS.Service.FirmTeam.PaginationIdentity identity);
        
        [System.ServiceModel.OperationContractAttribute(Action="ManageTeamStaffAssignments", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/ManageTeamStaffAssignmentsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/ManageTeamStaffAssignmentsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/ManageTeamStaffAssignmentsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.FirmTeam.AssignedTeamStaffList ManageTeamStaffAssignments(MELRILIX.Pfx.MDS.Service.FirmTeam.TeamStaffAssignmentDetailsList teamStaffassignments, MELRILIX.Pfx.MDS.Service.FirmTeam.PaginationIdentity identity, ref long recordCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllAssignedStaffs", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/GetAllAssignedStaffsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/GetAllAssignedStaffsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/GetAllAssignedStaffsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.FirmTeam.AssignedTeamStaffList GetAllAssignedStaffs(MELRILIX.Pfx.MDS.Service.FirmTeam.TeamMembershipCriteria criteria);
        
        [System.ServiceModel.OperationContractAttribute(Action="ManageTeamFilters", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/ManageTeamFiltersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/ManageTeamFiltersValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/ManageTeamFiltersSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.FirmTeam.AssignedTeamStaffList ManageTeamFilters(MELRILIX.Pfx.MDS.DataContracts.FilterDetails teamCriteria, out long recordCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetFilters", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/GetFiltersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/GetFiltersValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmTeamService/FirmTeamServi" +
            "ce/GetFiltersSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.Filter> GetFilters(System.Guid entityGuid, System.Enum entityType);
    }
}
