#pragma warning disable 1591

namespace MELRILIX.Pfx.MDS.Service.Staff {
    using MELRILIX.Pfx.MDS.DataContracts;
    using MELRILIX.Pfx.MDS.FaultContracts;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService", ConfigurationName="MELRILIX.Pfx.MDS.Service.Staff.StaffService")]
    public interface StaffService {
        
        [System.ServiceModel.OperationContractAttribute(Action="GetStaffOfficeHistoryDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffOfficeHistoryDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffOfficeHistoryDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffOfficeHistoryDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Staff.HistoricalDataForOfficeAndBUList GetStaffOfficeHistoryDetails(System.Guid staffGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetStaffOfficeHistoryDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffOfficeHistoryDetailsResponse")]
        System.IAsyncResult BeginGetStaffOfficeHistoryDetails(System.Guid staffGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.HistoricalDataForOfficeAndBUList EndGetStaffOfficeHistoryDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetStaffBusinessUnitHistoryDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffBusinessUnitHistoryDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffBusinessUnitHistoryDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffBusinessUnitHistoryDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Staff.HistoricalDataForOfficeAndBUList GetStaffBusinessUnitHistoryDetails(System.Guid staffGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetStaffBusinessUnitHistoryDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffBusinessUnitHistoryDetailsResponse")]
        System.IAsyncResult BeginGetStaffBusinessUnitHistoryDetails(System.Guid staffGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.HistoricalDataForOfficeAndBUList EndGetStaffBusinessUnitHistoryDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllStaffForComplexLookup", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllStaffForComplexLookupResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllStaffForComplexLookupSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllStaffForComplexLookupValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Staff.StaffList GetAllStaffForComplexLookup(System.Guid areaOfExpertiseGuid, System.Guid areaOfExpertiseLevelGuid, System.Guid firmPositionGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllStaffForComplexLookup", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllStaffForComplexLookupResponse")]
        System.IAsyncResult BeginGetAllStaffForComplexLookup(System.Guid areaOfExpertiseGuid, System.Guid areaOfExpertiseLevelGuid, System.Guid firmPositionGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.StaffList EndGetAllStaffForComplexLookup(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllStaffForTeam", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllStaffForTeamResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllStaffForTeamValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllStaffForTeamSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Staff.TeamMemberRoleDetailList GetAllStaffForTeam(System.Guid teamGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllStaffForTeam", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllStaffForTeamResponse")]
        System.IAsyncResult BeginGetAllStaffForTeam(System.Guid teamGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.TeamMemberRoleDetailList EndGetAllStaffForTeam(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllStaffForTeamCriteria", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllStaffForTeamCriteriaResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllStaffForTeamCriteriaValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllStaffForTeamCriteriaSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Staff.TeamStaffList GetAllStaffForTeamCriteria();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllStaffForTeamCriteria", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllStaffForTeamCriteriaResponse")]
        System.IAsyncResult BeginGetAllStaffForTeamCriteria(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.TeamStaffList EndGetAllStaffForTeamCriteria(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ResetStaffEmailSentFlagForAD", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Re" +
            "setStaffEmailSentFlagForADResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Re" +
            "setStaffEmailSentFlagForADValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Re" +
            "setStaffEmailSentFlagForADSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Staff.StaffList ResetStaffEmailSentFlagForAD();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ResetStaffEmailSentFlagForAD", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Re" +
            "setStaffEmailSentFlagForADResponse")]
        System.IAsyncResult BeginResetStaffEmailSentFlagForAD(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.StaffList EndResetStaffEmailSentFlagForAD(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetTeamProfileSecondaryReferenceDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tTeamProfileSecondaryReferenceDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tTeamProfileSecondaryReferenceDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tTeamProfileSecondaryReferenceDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.DataContracts.TeamProfileSRDetails GetTeamProfileSecondaryReferenceDetails();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetTeamProfileSecondaryReferenceDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tTeamProfileSecondaryReferenceDetailsResponse")]
        System.IAsyncResult BeginGetTeamProfileSecondaryReferenceDetails(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.DataContracts.TeamProfileSRDetails EndGetTeamProfileSecondaryReferenceDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetReportingManagers", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tReportingManagersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tReportingManagersValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tReportingManagersSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Staff.SimpleStaffBaseList GetReportingManagers();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetReportingManagers", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tReportingManagersResponse")]
        System.IAsyncResult BeginGetReportingManagers(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.SimpleStaffBaseList EndGetReportingManagers(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetStaffProfileAdministrativeReferenceDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffProfileAdministrativeReferenceDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffProfileAdministrativeReferenceDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffProfileAdministrativeReferenceDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.DataContracts.StaffProfileAdministrativeDetails GetStaffProfileAdministrativeReferenceDetails();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetStaffProfileAdministrativeReferenceDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffProfileAdministrativeReferenceDetailsResponse")]
        System.IAsyncResult BeginGetStaffProfileAdministrativeReferenceDetails(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.DataContracts.StaffProfileAdministrativeDetails EndGetStaffProfileAdministrativeReferenceDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="IsStaffReportingManager", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Is" +
            "StaffReportingManagerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Is" +
            "StaffReportingManagerSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Is" +
            "StaffReportingManagerValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        bool IsStaffReportingManager(System.Guid staffGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="IsStaffReportingManager", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Is" +
            "StaffReportingManagerResponse")]
        System.IAsyncResult BeginIsStaffReportingManager(System.Guid staffGuid, System.AsyncCallback callback, object asyncState);
        
        bool EndIsStaffReportingManager(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetStaffMinimumDetailsForDM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffMinimumDetailsForDMResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffMinimumDetailsForDMValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffMinimumDetailsForDMSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.DataContracts.StaffBasicDetailsList GetStaffMinimumDetailsForDM(long pageIndex, long pageSize);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetStaffMinimumDetailsForDM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffMinimumDetailsForDMResponse")]
        System.IAsyncResult BeginGetStaffMinimumDetailsForDM(long pageIndex, long pageSize, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.DataContracts.StaffBasicDetailsList EndGetStaffMinimumDetailsForDM(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetStaffTimeStamps", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffTimeStampsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffTimeStampsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffTimeStampsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.DataContracts.StaffIdentityList GetStaffTimeStamps(MELRILIX.Pfx.MDS.Service.Staff.guidList staffGuids);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetStaffTimeStamps", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffTimeStampsResponse")]
        System.IAsyncResult BeginGetStaffTimeStamps(MELRILIX.Pfx.MDS.Service.Staff.guidList staffGuids, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.DataContracts.StaffIdentityList EndGetStaffTimeStamps(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ManageStaffReportingManagers", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ma" +
            "nageStaffReportingManagersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ma" +
            "nageStaffReportingManagersSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ma" +
            "nageStaffReportingManagersValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.DataContracts.StaffReportingManagerList ManageStaffReportingManagers(MELRILIX.Pfx.MDS.DataContracts.StaffReportingManagerList staffReportingManagerList);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ManageStaffReportingManagers", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ma" +
            "nageStaffReportingManagersResponse")]
        System.IAsyncResult BeginManageStaffReportingManagers(MELRILIX.Pfx.MDS.DataContracts.StaffReportingManagerList staffReportingManagerList, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.DataContracts.StaffReportingManagerList EndManageStaffReportingManagers(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetOfficesAndBusinessUnits", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tOfficesAndBusinessUnitsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tOfficesAndBusinessUnitsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tOfficesAndBusinessUnitsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmDefaultSetup))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DefaultAdmin))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Note))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeAndBusinessUnitDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeLookUp))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BusinessUnitLookUp))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResetStaffPassword))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Phone))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmInstantMessengerProvider))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Criteria))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Address))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffTeamAssignmentCriteriaDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffAssignedTeam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeBusinessUnit))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StateProvinceForReferenceDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseAddress))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BusinessUnitSetUp))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmAreaOfExpertise))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmConfiguration))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Staff))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeBusinessUnitPosition))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ADIDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmDepartment))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LuEntityForReferenceDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SystemFaultContract))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BasePhone))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LoadStrategies))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffProfileGRDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Team))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UserStaffForNotification))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SystemEmailTypeDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffTeam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(User))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BusinessUnit))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HistoricalDataForOfficeAndBU))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffIdentity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleStaffBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmAddressType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffNote))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LookUpEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffProfileAddressPhoneReferenceDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamStaff))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmAreaOfExpertiseLevel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffSkill))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamProfileSRDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MultipleStaffBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffTeamRoles))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ValidationFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BasicBusinessUnit))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QueryCriteria))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffReportingManager))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffBasicDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmEmailType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ValidationDetail[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ValidationDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HistoricalDataForOfficeAndBUList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AddressList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PhoneList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(InstantMessengerList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EmailList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffSkillList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(stringList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamMemberRoleDetailList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffTeamList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamStaffList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmOfficeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BusinessUnitList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeBusinessUnitList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmRegionList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmDepartmentList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmPositionList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleStaffBaseList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmAreaOfExpertiseLevelList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmAreaOfExpertiseList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffBasicDetailsList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(guidList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffIdentityList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffReportingManagerList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeLookUpList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BusinessUnitLookUpList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeBusinessUnitPositionList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffTeamAssignmentCriteriaDetailList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffAssignedTeamList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamRoleList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffNoteList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BasicBusinessUnitList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LookUpEntityList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LuEntityForReferenceDetailsList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StateProvinceForReferenceDetailsList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EntityStatusList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UserStaffForNotificationList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamRole))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmPosition))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmInstantMessengerType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmRegion))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffUserDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamMemberRoleDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmEntityObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PermissionState))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UserBasicDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ValidationFaultContract))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmOffice))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EntityStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(InstantMessenger))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffProfileAdministrativeDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmPhoneType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EntityObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Email))]
        MELRILIX.Pfx.MDS.DataContracts.OfficeAndBusinessUnitDetails GetOfficesAndBusinessUnits(object permissionState);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetOfficesAndBusinessUnits", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tOfficesAndBusinessUnitsResponse")]
        System.IAsyncResult BeginGetOfficesAndBusinessUnits(object permissionState, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.DataContracts.OfficeAndBusinessUnitDetails EndGetOfficesAndBusinessUnits(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetOfficesAndBusinessUnitsForUser", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tOfficesAndBusinessUnitsForUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tOfficesAndBusinessUnitsForUserValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tOfficesAndBusinessUnitsForUserSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmDefaultSetup))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DefaultAdmin))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Note))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeAndBusinessUnitDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeLookUp))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BusinessUnitLookUp))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResetStaffPassword))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Phone))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmInstantMessengerProvider))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Criteria))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Address))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffTeamAssignmentCriteriaDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffAssignedTeam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeBusinessUnit))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StateProvinceForReferenceDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseAddress))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BusinessUnitSetUp))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmAreaOfExpertise))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmConfiguration))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Staff))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeBusinessUnitPosition))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ADIDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmDepartment))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LuEntityForReferenceDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SystemFaultContract))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BasePhone))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LoadStrategies))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffProfileGRDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Team))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UserStaffForNotification))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SystemEmailTypeDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffTeam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(User))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BusinessUnit))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HistoricalDataForOfficeAndBU))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffIdentity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleStaffBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmAddressType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffNote))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LookUpEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffProfileAddressPhoneReferenceDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamStaff))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmAreaOfExpertiseLevel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffSkill))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamProfileSRDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MultipleStaffBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffTeamRoles))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ValidationFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BasicBusinessUnit))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QueryCriteria))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffReportingManager))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffBasicDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmEmailType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ValidationDetail[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ValidationDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HistoricalDataForOfficeAndBUList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AddressList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PhoneList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(InstantMessengerList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EmailList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffSkillList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(stringList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamMemberRoleDetailList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffTeamList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamStaffList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmOfficeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BusinessUnitList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeBusinessUnitList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmRegionList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmDepartmentList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmPositionList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleStaffBaseList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmAreaOfExpertiseLevelList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmAreaOfExpertiseList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffBasicDetailsList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(guidList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffIdentityList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffReportingManagerList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeLookUpList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BusinessUnitLookUpList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeBusinessUnitPositionList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffTeamAssignmentCriteriaDetailList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffAssignedTeamList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamRoleList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffNoteList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BasicBusinessUnitList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LookUpEntityList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LuEntityForReferenceDetailsList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StateProvinceForReferenceDetailsList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EntityStatusList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UserStaffForNotificationList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamRole))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmPosition))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmInstantMessengerType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmRegion))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffUserDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamMemberRoleDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmEntityObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PermissionState))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UserBasicDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ValidationFaultContract))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmOffice))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EntityStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(InstantMessenger))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffProfileAdministrativeDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmPhoneType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EntityObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Email))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.DataContracts.OfficeAndBusinessUnitDetails))]
        MELRILIX.Pfx.MDS.DataContracts.OfficeAndBusinessUnitDetails GetOfficesAndBusinessUnitsForUser(long permissionId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetOfficesAndBusinessUnitsForUser", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tOfficesAndBusinessUnitsForUserResponse")]
        System.IAsyncResult BeginGetOfficesAndBusinessUnitsForUser(long permissionId, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.DataContracts.OfficeAndBusinessUnitDetails EndGetOfficesAndBusinessUnitsForUser(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateStaff", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Cr" +
            "eateStaffResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Cr" +
            "eateStaffValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Cr" +
            "eateStaffSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.TransactionFlowAttribute(System.ServiceModel.TransactionFlowOption.Allowed)]
        MELRILIX.Pfx.MDS.Service.Staff.Staff CreateStaff(MELRILIX.Pfx.MDS.Service.Staff.Staff request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateStaff", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Cr" +
            "eateStaffResponse")]
        System.IAsyncResult BeginCreateStaff(MELRILIX.Pfx.MDS.Service.Staff.Staff request, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.Staff EndCreateStaff(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateStaff", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Up" +
            "dateStaffResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Up" +
            "dateStaffValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Up" +
            "dateStaffSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Staff.StaffList UpdateStaff(MELRILIX.Pfx.MDS.Service.Staff.StaffList staffList);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateStaffV2", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Up" +
            "dateStaffV2Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Up" +
            "dateStaffV2ValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Up" +
            "dateStaffV2SystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Staff.Staff UpdateStaffV2(MELRILIX.Pfx.MDS.Service.Staff.Staff staffbase);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateStaff", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Up" +
            "dateStaffResponse")]
        System.IAsyncResult BeginUpdateStaff(MELRILIX.Pfx.MDS.Service.Staff.StaffList staffList, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.StaffList EndUpdateStaff(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="EditMultipleStaffSimultaneously", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ed" +
            "itMultipleStaffSimultaneouslyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ed" +
            "itMultipleStaffSimultaneouslyValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ed" +
            "itMultipleStaffSimultaneouslySystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Staff.MultipleStaffUpdResult EditMultipleStaffSimultaneously(MELRILIX.Pfx.MDS.Service.Staff.MultipleStaffBase multipleStaffRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="EditMultipleStaffSimultaneously", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ed" +
            "itMultipleStaffSimultaneouslyResponse")]
        System.IAsyncResult BeginEditMultipleStaffSimultaneously(MELRILIX.Pfx.MDS.Service.Staff.MultipleStaffBase multipleStaffRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.MultipleStaffUpdResult EndEditMultipleStaffSimultaneously(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="DeleteStaff", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/De" +
            "leteStaffResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/De" +
            "leteStaffSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/De" +
            "leteStaffValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        void DeleteStaff(MELRILIX.Pfx.MDS.Service.Staff.Staff staffRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="DeleteStaff", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/De" +
            "leteStaffResponse")]
        System.IAsyncResult BeginDeleteStaff(MELRILIX.Pfx.MDS.Service.Staff.Staff staffRequest, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteStaff(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetStaff", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Staff.Staff GetStaff(System.Guid staffGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetStaff", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffResponse")]
        System.IAsyncResult BeginGetStaff(System.Guid staffGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.Staff EndGetStaff(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetMinimumStaffDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tMinimumStaffDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tMinimumStaffDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tMinimumStaffDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Staff.SimpleStaffBaseList GetMinimumStaffDetails();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetMinimumStaffDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tMinimumStaffDetailsResponse")]
        System.IAsyncResult BeginGetMinimumStaffDetails(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.SimpleStaffBaseList EndGetMinimumStaffDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetMinimumStaffDetailsForClient", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tMinimumStaffDetailsForClientResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tMinimumStaffDetailsForClientValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tMinimumStaffDetailsForClientSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Staff.SimpleStaffBaseList GetMinimumStaffDetailsForClient();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetMinimumStaffDetailsForClient", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tMinimumStaffDetailsForClientResponse")]
        System.IAsyncResult BeginGetMinimumStaffDetailsForClient(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.SimpleStaffBaseList EndGetMinimumStaffDetailsForClient(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetMinimumStaffDetailsForClientWithPagination", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tMinimumStaffDetailsForClientWithPaginationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tMinimumStaffDetailsForClientWithPaginationSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tMinimumStaffDetailsForClientWithPaginationValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Staff.SimpleStaffBaseList GetMinimumStaffDetailsForClientWithPagination(long pageIndex, long pageSize);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetMinimumStaffDetailsForClientWithPagination", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tMinimumStaffDetailsForClientWithPaginationResponse")]
        System.IAsyncResult BeginGetMinimumStaffDetailsForClientWithPagination(long pageIndex, long pageSize, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.SimpleStaffBaseList EndGetMinimumStaffDetailsForClientWithPagination(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllStaff", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllStaffResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllStaffSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllStaffValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Staff.StaffList GetAllStaff(MELRILIX.Pfx.MDS.Service.Staff.QueryCriteria criteria);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllStaff", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllStaffResponse")]
        System.IAsyncResult BeginGetAllStaff(MELRILIX.Pfx.MDS.Service.Staff.QueryCriteria criteria, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.StaffList EndGetAllStaff(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllActiveStaff", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllActiveStaffResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllActiveStaffSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllActiveStaffValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Staff.StaffList GetAllActiveStaff();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllActiveStaff", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllActiveStaffResponse")]
        System.IAsyncResult BeginGetAllActiveStaff(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.StaffList EndGetAllActiveStaff(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="IsStaffDuplicate", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Is" +
            "StaffDuplicateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Is" +
            "StaffDuplicateSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        bool IsStaffDuplicate(string staffID);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="IsStaffDuplicate", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Is" +
            "StaffDuplicateResponse")]
        System.IAsyncResult BeginIsStaffDuplicate(string staffID, System.AsyncCallback callback, object asyncState);
        
        bool EndIsStaffDuplicate(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllReportingManagers", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllReportingManagersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllReportingManagersSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllReportingManagersValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Staff.SimpleStaffBaseList GetAllReportingManagers(MELRILIX.Pfx.MDS.Service.Staff.FirmEntityObject firmEntityObject, System.Guid homeOfficeGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllReportingManagers", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllReportingManagersResponse")]
        System.IAsyncResult BeginGetAllReportingManagers(MELRILIX.Pfx.MDS.Service.Staff.FirmEntityObject firmEntityObject, System.Guid homeOfficeGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.SimpleStaffBaseList EndGetAllReportingManagers(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="IsStaffUser", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Is" +
            "StaffUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Is" +
            "StaffUserSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Is" +
            "StaffUserValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Staff.StaffUserDetails IsStaffUser(System.Guid staffGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="IsStaffUser", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Is" +
            "StaffUserResponse")]
        System.IAsyncResult BeginIsStaffUser(System.Guid staffGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.StaffUserDetails EndIsStaffUser(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ManageTeamStaff", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ma" +
            "nageTeamStaffResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ma" +
            "nageTeamStaffSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ma" +
            "nageTeamStaffValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Staff.TeamStaff ManageTeamStaff(MELRILIX.Pfx.MDS.Service.Staff.TeamStaff teamStaffRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ManageTeamStaff", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ma" +
            "nageTeamStaffResponse")]
        System.IAsyncResult BeginManageTeamStaff(MELRILIX.Pfx.MDS.Service.Staff.TeamStaff teamStaffRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.TeamStaff EndManageTeamStaff(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetStaffTeamAssignmentCriteriaDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffTeamAssignmentCriteriaDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffTeamAssignmentCriteriaDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffTeamAssignmentCriteriaDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Staff.StaffTeamAssignmentCriteriaDetailList GetStaffTeamAssignmentCriteriaDetails(System.Guid staffGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetStaffTeamAssignmentCriteriaDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffTeamAssignmentCriteriaDetailsResponse")]
        System.IAsyncResult BeginGetStaffTeamAssignmentCriteriaDetails(System.Guid staffGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.StaffTeamAssignmentCriteriaDetailList EndGetStaffTeamAssignmentCriteriaDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetStaffAssignedTeams", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffAssignedTeamsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffAssignedTeamsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffAssignedTeamsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Staff.StaffAssignedTeamList GetStaffAssignedTeams(System.Guid staffGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetStaffAssignedTeams", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffAssignedTeamsResponse")]
        System.IAsyncResult BeginGetStaffAssignedTeams(System.Guid staffGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.StaffAssignedTeamList EndGetStaffAssignedTeams(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ManageStaffTeamRoles", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ma" +
            "nageStaffTeamRolesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ma" +
            "nageStaffTeamRolesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ma" +
            "nageStaffTeamRolesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Staff.StaffTeamRoles ManageStaffTeamRoles(MELRILIX.Pfx.MDS.Service.Staff.StaffTeamRoles staffTeamRolesRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ManageStaffTeamRoles", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ma" +
            "nageStaffTeamRolesResponse")]
        System.IAsyncResult BeginManageStaffTeamRoles(MELRILIX.Pfx.MDS.Service.Staff.StaffTeamRoles staffTeamRolesRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.StaffTeamRoles EndManageStaffTeamRoles(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetOrganizationalTeamsForStaff", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tOrganizationalTeamsForStaffResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tOrganizationalTeamsForStaffSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tOrganizationalTeamsForStaffValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Staff.TeamList GetOrganizationalTeamsForStaff(System.Guid staffGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetOrganizationalTeamsForStaff", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tOrganizationalTeamsForStaffResponse")]
        System.IAsyncResult BeginGetOrganizationalTeamsForStaff(System.Guid staffGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.TeamList EndGetOrganizationalTeamsForStaff(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateStaffNotes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Cr" +
            "eateStaffNotesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Cr" +
            "eateStaffNotesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Cr" +
            "eateStaffNotesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.TransactionFlowAttribute(System.ServiceModel.TransactionFlowOption.Allowed)]
        MELRILIX.Pfx.MDS.Service.Staff.StaffNoteList CreateStaffNotes(MELRILIX.Pfx.MDS.Service.Staff.StaffNoteList staffNotesRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateStaffNotes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Cr" +
            "eateStaffNotesResponse")]
        System.IAsyncResult BeginCreateStaffNotes(MELRILIX.Pfx.MDS.Service.Staff.StaffNoteList staffNotesRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.StaffNoteList EndCreateStaffNotes(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateStaffNotes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Up" +
            "dateStaffNotesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Up" +
            "dateStaffNotesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Up" +
            "dateStaffNotesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Staff.StaffNoteList UpdateStaffNotes(MELRILIX.Pfx.MDS.Service.Staff.StaffNoteList staffNotesRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateStaffNotes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Up" +
            "dateStaffNotesResponse")]
        System.IAsyncResult BeginUpdateStaffNotes(MELRILIX.Pfx.MDS.Service.Staff.StaffNoteList staffNotesRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.StaffNoteList EndUpdateStaffNotes(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="DeleteStaffNotes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/De" +
            "leteStaffNotesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/De" +
            "leteStaffNotesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/De" +
            "leteStaffNotesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        void DeleteStaffNotes(MELRILIX.Pfx.MDS.Service.Staff.StaffNoteList staffNotesRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="DeleteStaffNotes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/De" +
            "leteStaffNotesResponse")]
        System.IAsyncResult BeginDeleteStaffNotes(MELRILIX.Pfx.MDS.Service.Staff.StaffNoteList staffNotesRequest, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteStaffNotes(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllStaffNotes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllStaffNotesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllStaffNotesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllStaffNotesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Staff.StaffNoteList GetAllStaffNotes(System.Guid staffGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllStaffNotes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllStaffNotesResponse")]
        System.IAsyncResult BeginGetAllStaffNotes(System.Guid staffGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.StaffNoteList EndGetAllStaffNotes(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ResetLoginPassword", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Re" +
            "setLoginPasswordResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Re" +
            "setLoginPasswordValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Re" +
            "setLoginPasswordSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Staff.ResetStaffPassword ResetLoginPassword(System.Guid InitiatingUserGuid, System.Guid CaseStaffGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ResetLoginPassword", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Re" +
            "setLoginPasswordResponse")]
        System.IAsyncResult BeginResetLoginPassword(System.Guid InitiatingUserGuid, System.Guid CaseStaffGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.ResetStaffPassword EndResetLoginPassword(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ResetLoginPasswordByAccountNumber", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Re" +
            "setLoginPasswordByAccountNumberResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Re" +
            "setLoginPasswordByAccountNumberValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Re" +
            "setLoginPasswordByAccountNumberSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Staff.ResetStaffPassword ResetLoginPasswordByAccountNumber(System.Guid InitiatingUserGuid, System.Guid CaseStaffGuid, string AccountNumber, string overrideEmailAddress);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ResetLoginPasswordByAccountNumber", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Re" +
            "setLoginPasswordByAccountNumberResponse")]
        System.IAsyncResult BeginResetLoginPasswordByAccountNumber(System.Guid InitiatingUserGuid, System.Guid CaseStaffGuid, string AccountNumber, string overrideEmailAddress, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.ResetStaffPassword EndResetLoginPasswordByAccountNumber(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ResetLoginPasswordByAccountNumberNew", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Re" +
            "setLoginPasswordByAccountNumberNewResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Re" +
            "setLoginPasswordByAccountNumberNewValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Re" +
            "setLoginPasswordByAccountNumberNewSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Staff.ResetStaffPassword ResetLoginPasswordByAccountNumberNew(System.Guid CaseStaffGuid, string AccountNumber, string overrideEmailAddress);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ResetLoginPasswordByAccountNumberNew", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Re" +
            "setLoginPasswordByAccountNumberNewResponse")]
        System.IAsyncResult BeginResetLoginPasswordByAccountNumberNew(System.Guid CaseStaffGuid, string AccountNumber, string overrideEmailAddress, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.ResetStaffPassword EndResetLoginPasswordByAccountNumberNew(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetCurrentUserStaffDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tCurrentUserStaffDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tCurrentUserStaffDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tCurrentUserStaffDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Staff.Staff GetCurrentUserStaffDetails();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetCurrentUserStaffDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tCurrentUserStaffDetailsResponse")]
        System.IAsyncResult BeginGetCurrentUserStaffDetails(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.Staff EndGetCurrentUserStaffDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetUserDetailsForAccountNumber", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tUserDetailsForAccountNumberResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tUserDetailsForAccountNumberValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tUserDetailsForAccountNumberSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Staff.UserBasicDetails GetUserDetailsForAccountNumber(string accountNumber, string userId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetUserDetailsForAccountNumber", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tUserDetailsForAccountNumberResponse")]
        System.IAsyncResult BeginGetUserDetailsForAccountNumber(string accountNumber, string userId, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.UserBasicDetails EndGetUserDetailsForAccountNumber(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetUsersFromAccountAndSearchString", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tUsersFromAccountAndSearchStringResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tUsersFromAccountAndSearchStringValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tUsersFromAccountAndSearchStringSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchUsers))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UserDetailsList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ValidationFaultContract))]
        MELRILIX.Pfx.MDS.Service.Staff.SearchUsers GetUsersFromAccountAndSearchString(string accountNo, string searchString, object searchType);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetUsersFromAccountAndSearchString", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tUsersFromAccountAndSearchStringResponse")]
        System.IAsyncResult BeginGetUsersFromAccountAndSearchString(string accountNo, string searchString, object searchType, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.SearchUsers EndGetUsersFromAccountAndSearchString(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="SetStaffConfiguredFlag", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Se" +
            "tStaffConfiguredFlagResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Se" +
            "tStaffConfiguredFlagSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Staff.FirmConfiguration SetStaffConfiguredFlag(System.Guid userGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="SetStaffConfiguredFlag", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Se" +
            "tStaffConfiguredFlagResponse")]
        System.IAsyncResult BeginSetStaffConfiguredFlag(System.Guid userGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.FirmConfiguration EndSetStaffConfiguredFlag(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateAspDefaultAdmin", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Cr" +
            "eateAspDefaultAdminResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Cr" +
            "eateAspDefaultAdminSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Staff.DefaultAdmin CreateAspDefaultAdmin(MELRILIX.Pfx.MDS.Service.Staff.DefaultAdmin defaultAdmin);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateAspDefaultAdmin", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Cr" +
            "eateAspDefaultAdminResponse")]
        System.IAsyncResult BeginCreateAspDefaultAdmin(MELRILIX.Pfx.MDS.Service.Staff.DefaultAdmin defaultAdmin, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.DefaultAdmin EndCreateAspDefaultAdmin(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateDefaultAdmin", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Cr" +
            "eateDefaultAdminResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Cr" +
            "eateDefaultAdminSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Cr" +
            "eateDefaultAdminValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Staff.User CreateDefaultAdmin(string userId, string systemEmail);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateDefaultAdmin", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Cr" +
            "eateDefaultAdminResponse")]
        System.IAsyncResult BeginCreateDefaultAdmin(string userId, string systemEmail, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.User EndCreateDefaultAdmin(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateDefaultAdmin", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Up" +
            "dateDefaultAdminResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Up" +
            "dateDefaultAdminSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Up" +
            "dateDefaultAdminValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        bool UpdateDefaultAdmin(System.Guid userGuid, bool deleteSecurityGroupUserFlag, bool deleteAllGroupUserFlag);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateDefaultAdmin", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Up" +
            "dateDefaultAdminResponse")]
        System.IAsyncResult BeginUpdateDefaultAdmin(System.Guid userGuid, bool deleteSecurityGroupUserFlag, bool deleteAllGroupUserFlag, System.AsyncCallback callback, object asyncState);
        
        bool EndUpdateDefaultAdmin(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateDefaultAdminByAccountNumber", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Up" +
            "dateDefaultAdminByAccountNumberResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Up" +
            "dateDefaultAdminByAccountNumberSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Up" +
            "dateDefaultAdminByAccountNumberValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        bool UpdateDefaultAdminByAccountNumber(System.Guid userGuid, bool deleteSecurityGroupUserFlag, bool deleteAllGroupUserFlag, string accountNumber);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateDefaultAdminByAccountNumber", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Up" +
            "dateDefaultAdminByAccountNumberResponse")]
        System.IAsyncResult BeginUpdateDefaultAdminByAccountNumber(System.Guid userGuid, bool deleteSecurityGroupUserFlag, bool deleteAllGroupUserFlag, string accountNumber, System.AsyncCallback callback, object asyncState);
        
        bool EndUpdateDefaultAdminByAccountNumber(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetOfficeListForStaff", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tOfficeListForStaffResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tOfficeListForStaffSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmDefaultSetup))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DefaultAdmin))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Note))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeAndBusinessUnitDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeLookUp))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BusinessUnitLookUp))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResetStaffPassword))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Phone))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmInstantMessengerProvider))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Criteria))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Address))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffTeamAssignmentCriteriaDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffAssignedTeam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeBusinessUnit))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StateProvinceForReferenceDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseAddress))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BusinessUnitSetUp))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmAreaOfExpertise))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmConfiguration))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Staff))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeBusinessUnitPosition))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ADIDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmDepartment))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LuEntityForReferenceDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SystemFaultContract))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BasePhone))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LoadStrategies))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffProfileGRDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Team))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UserStaffForNotification))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SystemEmailTypeDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffTeam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(User))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BusinessUnit))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HistoricalDataForOfficeAndBU))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffIdentity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleStaffBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmAddressType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffNote))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LookUpEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffProfileAddressPhoneReferenceDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamStaff))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmAreaOfExpertiseLevel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffSkill))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamProfileSRDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MultipleStaffBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffTeamRoles))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ValidationFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BasicBusinessUnit))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QueryCriteria))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffReportingManager))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffBasicDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmEmailType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ValidationDetail[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ValidationDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HistoricalDataForOfficeAndBUList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AddressList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PhoneList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(InstantMessengerList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EmailList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffSkillList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(stringList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamMemberRoleDetailList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffTeamList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamStaffList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmOfficeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BusinessUnitList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeBusinessUnitList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmRegionList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmDepartmentList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmPositionList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleStaffBaseList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmAreaOfExpertiseLevelList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmAreaOfExpertiseList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffBasicDetailsList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(guidList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffIdentityList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffReportingManagerList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeLookUpList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BusinessUnitLookUpList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeBusinessUnitPositionList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffTeamAssignmentCriteriaDetailList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffAssignedTeamList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamRoleList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffNoteList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BasicBusinessUnitList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LookUpEntityList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LuEntityForReferenceDetailsList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StateProvinceForReferenceDetailsList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EntityStatusList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UserStaffForNotificationList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamRole))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmPosition))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmInstantMessengerType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmRegion))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffUserDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamMemberRoleDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmEntityObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PermissionState))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UserBasicDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ValidationFaultContract))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmOffice))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EntityStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(InstantMessenger))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffProfileAdministrativeDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmPhoneType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EntityObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Email))]
        MELRILIX.Pfx.MDS.Service.Staff.FirmOfficeList GetOfficeListForStaff(object permissionState);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetOfficeListForStaff", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tOfficeListForStaffResponse")]
        System.IAsyncResult BeginGetOfficeListForStaff(object permissionState, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.FirmOfficeList EndGetOfficeListForStaff(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetBusinessUnitForStaff", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tBusinessUnitForStaffResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tBusinessUnitForStaffValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tBusinessUnitForStaffSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmDefaultSetup))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DefaultAdmin))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Note))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeAndBusinessUnitDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeLookUp))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BusinessUnitLookUp))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResetStaffPassword))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Phone))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmInstantMessengerProvider))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Criteria))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Address))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffTeamAssignmentCriteriaDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffAssignedTeam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeBusinessUnit))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StateProvinceForReferenceDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseAddress))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BusinessUnitSetUp))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmAreaOfExpertise))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmConfiguration))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Staff))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeBusinessUnitPosition))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ADIDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmDepartment))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LuEntityForReferenceDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SystemFaultContract))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BasePhone))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LoadStrategies))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffProfileGRDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Team))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UserStaffForNotification))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SystemEmailTypeDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffTeam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(User))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BusinessUnit))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HistoricalDataForOfficeAndBU))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffIdentity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleStaffBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmAddressType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffNote))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LookUpEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffProfileAddressPhoneReferenceDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamStaff))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmAreaOfExpertiseLevel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffSkill))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamProfileSRDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MultipleStaffBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffTeamRoles))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ValidationFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BasicBusinessUnit))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QueryCriteria))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffReportingManager))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffBasicDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmEmailType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ValidationDetail[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ValidationDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HistoricalDataForOfficeAndBUList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AddressList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PhoneList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(InstantMessengerList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EmailList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffSkillList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(stringList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamMemberRoleDetailList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffTeamList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamStaffList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmOfficeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BusinessUnitList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeBusinessUnitList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmRegionList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmDepartmentList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmPositionList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleStaffBaseList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmAreaOfExpertiseLevelList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmAreaOfExpertiseList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffBasicDetailsList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(guidList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffIdentityList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffReportingManagerList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeLookUpList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BusinessUnitLookUpList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeBusinessUnitPositionList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffTeamAssignmentCriteriaDetailList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffAssignedTeamList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamRoleList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffNoteList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BasicBusinessUnitList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LookUpEntityList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LuEntityForReferenceDetailsList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StateProvinceForReferenceDetailsList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EntityStatusList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UserStaffForNotificationList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamRole))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmPosition))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmInstantMessengerType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmRegion))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffUserDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamMemberRoleDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmEntityObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PermissionState))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UserBasicDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ValidationFaultContract))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmOffice))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EntityStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(InstantMessenger))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffProfileAdministrativeDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmPhoneType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EntityObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Email))]
        MELRILIX.Pfx.MDS.Service.Staff.BasicBusinessUnitList GetBusinessUnitForStaff(System.Guid officeGuid, object permissionState);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetBusinessUnitForStaff", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tBusinessUnitForStaffResponse")]
        System.IAsyncResult BeginGetBusinessUnitForStaff(System.Guid officeGuid, object permissionState, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.BasicBusinessUnitList EndGetBusinessUnitForStaff(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllStaffForLookUp", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllStaffForLookUpResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllStaffForLookUpSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Staff.LookUpEntityList GetAllStaffForLookUp();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllStaffForLookUp", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllStaffForLookUpResponse")]
        System.IAsyncResult BeginGetAllStaffForLookUp(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.LookUpEntityList EndGetAllStaffForLookUp(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateMulitpleStaff", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Cr" +
            "eateMulitpleStaffResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Cr" +
            "eateMulitpleStaffSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Staff.StaffList CreateMulitpleStaff(MELRILIX.Pfx.MDS.Service.Staff.StaffList staffListRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateMulitpleStaff", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Cr" +
            "eateMulitpleStaffResponse")]
        System.IAsyncResult BeginCreateMulitpleStaff(MELRILIX.Pfx.MDS.Service.Staff.StaffList staffListRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.StaffList EndCreateMulitpleStaff(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetStaffProfileAddressPhoneReferenceDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffProfileAddressPhoneReferenceDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffProfileAddressPhoneReferenceDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffProfileAddressPhoneReferenceDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Staff.StaffProfileAddressPhoneReferenceDetails GetStaffProfileAddressPhoneReferenceDetails(bool checkPermissionFlag);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetStaffProfileAddressPhoneReferenceDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffProfileAddressPhoneReferenceDetailsResponse")]
        System.IAsyncResult BeginGetStaffProfileAddressPhoneReferenceDetails(bool checkPermissionFlag, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.StaffProfileAddressPhoneReferenceDetails EndGetStaffProfileAddressPhoneReferenceDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetStaffProfileGeneralReferenceDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffProfileGeneralReferenceDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffProfileGeneralReferenceDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffProfileGeneralReferenceDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmDefaultSetup))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DefaultAdmin))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Note))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeAndBusinessUnitDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeLookUp))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BusinessUnitLookUp))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResetStaffPassword))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Phone))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmInstantMessengerProvider))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Criteria))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Address))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffTeamAssignmentCriteriaDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffAssignedTeam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeBusinessUnit))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StateProvinceForReferenceDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseAddress))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BusinessUnitSetUp))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmAreaOfExpertise))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmConfiguration))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Staff))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeBusinessUnitPosition))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ADIDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmDepartment))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LuEntityForReferenceDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SystemFaultContract))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BasePhone))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LoadStrategies))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffProfileGRDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Team))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UserStaffForNotification))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SystemEmailTypeDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffTeam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(User))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BusinessUnit))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HistoricalDataForOfficeAndBU))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffIdentity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleStaffBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmAddressType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffNote))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LookUpEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffProfileAddressPhoneReferenceDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamStaff))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmAreaOfExpertiseLevel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffSkill))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamProfileSRDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MultipleStaffBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffTeamRoles))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ValidationFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BasicBusinessUnit))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QueryCriteria))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffReportingManager))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffBasicDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmEmailType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ValidationDetail[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ValidationDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HistoricalDataForOfficeAndBUList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AddressList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PhoneList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(InstantMessengerList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EmailList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffSkillList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(stringList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamMemberRoleDetailList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffTeamList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamStaffList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmOfficeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BusinessUnitList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeBusinessUnitList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmRegionList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmDepartmentList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmPositionList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleStaffBaseList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmAreaOfExpertiseLevelList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmAreaOfExpertiseList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffBasicDetailsList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(guidList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffIdentityList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffReportingManagerList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeLookUpList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BusinessUnitLookUpList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OfficeBusinessUnitPositionList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffTeamAssignmentCriteriaDetailList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffAssignedTeamList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamRoleList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffNoteList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BasicBusinessUnitList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LookUpEntityList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LuEntityForReferenceDetailsList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StateProvinceForReferenceDetailsList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EntityStatusList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UserStaffForNotificationList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamRole))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmPosition))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmInstantMessengerType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmRegion))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffUserDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamMemberRoleDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmEntityObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PermissionState))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UserBasicDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ValidationFaultContract))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmOffice))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EntityStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(InstantMessenger))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StaffProfileAdministrativeDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FirmPhoneType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EntityObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Email))]
        MELRILIX.Pfx.MDS.Service.Staff.StaffProfileGRDetails GetStaffProfileGeneralReferenceDetails(object permissionState, bool checkPermissionFlag, System.Guid officeGuid, System.Guid staffGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetStaffProfileGeneralReferenceDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffProfileGeneralReferenceDetailsResponse")]
        System.IAsyncResult BeginGetStaffProfileGeneralReferenceDetails(object permissionState, bool checkPermissionFlag, System.Guid officeGuid, System.Guid staffGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.StaffProfileGRDetails EndGetStaffProfileGeneralReferenceDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="SendEmailForUserStaff", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Se" +
            "ndEmailForUserStaffResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Se" +
            "ndEmailForUserStaffValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Se" +
            "ndEmailForUserStaffSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Staff.EntityStatusList SendEmailForUserStaff(MELRILIX.Pfx.MDS.Service.Staff.guidList staffGuidList);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="SendEmailForUserStaff", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Se" +
            "ndEmailForUserStaffResponse")]
        System.IAsyncResult BeginSendEmailForUserStaff(MELRILIX.Pfx.MDS.Service.Staff.guidList staffGuidList, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.EntityStatusList EndSendEmailForUserStaff(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllUserStaffForEmailNotification", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllUserStaffForEmailNotificationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllUserStaffForEmailNotificationSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Staff.UserStaffForNotificationList GetAllUserStaffForEmailNotification();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllUserStaffForEmailNotification", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tAllUserStaffForEmailNotificationResponse")]
        System.IAsyncResult BeginGetAllUserStaffForEmailNotification(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.UserStaffForNotificationList EndGetAllUserStaffForEmailNotification(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetStaffPositionHistoryDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffPositionHistoryDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffPositionHistoryDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffPositionHistoryDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Staff.HistoricalDataForOfficeAndBUList GetStaffPositionHistoryDetails(System.Guid staffGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetStaffPositionHistoryDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/StaffService/StaffService/Ge" +
            "tStaffPositionHistoryDetailsResponse")]
        System.IAsyncResult BeginGetStaffPositionHistoryDetails(System.Guid staffGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Staff.HistoricalDataForOfficeAndBUList EndGetStaffPositionHistoryDetails(System.IAsyncResult result);
    }
}

#pragma warning restore 1591
