namespace MELRILIX.Pfx.MDS.Service.Common
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService", ConfigurationName="MELRILIX.Pfx.MDS.Service.Common.CommonService")]
    public interface CommonService
    {
        [System.ServiceModel.OperationContractAttribute(Action="GetStaffProfileGeneralReferenceDetailsInfo", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetStaffProfileGeneralReferenceDetailsInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/GetStaf" +
            "fProfileGeneralReferenceDetailsInfoSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/GetStaf" +
            "fProfileGeneralReferenceDetailsInfoValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.DataContracts.StaffProfileGRDetailsInfo GetStaffProfileGeneralReferenceDetailsInfo();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetStaffProfileGeneralReferenceDetailsInfo", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetStaffProfileGeneralReferenceDetailsInfoResponse")]
        System.IAsyncResult BeginGetStaffProfileGeneralReferenceDetailsInfo(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.DataContracts.StaffProfileGRDetailsInfo EndGetStaffProfileGeneralReferenceDetailsInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetStaffGeneralTabDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetStaffGeneralTabDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/GetStaf" +
            "fGeneralTabDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/GetStaf" +
            "fGeneralTabDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.DataContracts.SimpleStaffBaseInfo[] GetStaffGeneralTabDetails(System.Collections.Generic.List<System.Guid> staffGuidList);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetStaffGeneralTabDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetStaffGeneralTabDetailsResponse")]
        System.IAsyncResult BeginGetStaffGeneralTabDetails(System.Collections.Generic.List<System.Guid> staffGuidList, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.DataContracts.SimpleStaffBaseInfo[] EndGetStaffGeneralTabDetails(System.IAsyncResult result);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melrilix.ProSystemFx.Security.Authorization.PermissionState))]
        [System.ServiceModel.OperationContractAttribute(Action="GetClientProfileSecondryReferenceDetailsUM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetClientProfileSecondryReferenceDetailsUMResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/GetCli" +
            "entProfileSecondryReferenceDetailsUMValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/GetCli" +
            "entProfileSecondryReferenceDetailsUMSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.DataContracts.ClientProfileGenUM GetClientProfileSecondryReferenceDetailsUM(object permissionState, System.Guid officeGuid, System.Collections.Generic.List<System.Guid> clientGuidList);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientProfileSecondryReferenceDetailsUM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetClientProfileSecondryReferenceDetailsUMResponse")]
        System.IAsyncResult BeginGetClientProfileSecondryReferenceDetailsUM(object permissionState, System.Guid officeGuid, System.Collections.Generic.List<System.Guid> clientGuidList, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.DataContracts.ClientProfileGenUM EndGetClientProfileSecondryReferenceDetailsUM(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllActiveClientsWithMinimumDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetAllActiveClientsWithMinimumDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/Ge" +
            "tAllActiveClientsWithMinimumDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/Ge" +
            "tAllActiveClientsWithMinimumDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.ClientMinimumInfo> GetAllActiveClientsWithMinimumDetails();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllActiveClientsWithMinimumDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetAllActiveClientsWithMinimumDetailsResponse")]
        System.IAsyncResult BeginGetAllActiveClientsWithMinimumDetails(System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.ClientMinimumInfo> EndGetAllActiveClientsWithMinimumDetails(System.IAsyncResult result);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melrilix.ProSystemFx.Security.Authorization.PermissionState))]
        [System.ServiceModel.OperationContractAttribute(Action="GetStaffProfileGeneralReferenceDetailsUM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetStaffProfileGeneralReferenceDetailsUMResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/GetSta" +
            "ffProfileGeneralReferenceDetailsUMValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/GetSta" +
            "ffProfileGeneralReferenceDetailsUMSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.DataContracts.StaffProfileGenUM GetStaffProfileGeneralReferenceDetailsUM(object permissionState, bool checkPermissionFlag, System.Guid officeGuid, System.Guid[] staffGuidList);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetStaffProfileGeneralReferenceDetailsUM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetStaffProfileGeneralReferenceDetailsUMResponse")]
        System.IAsyncResult BeginGetStaffProfileGeneralReferenceDetailsUM(object permissionState, bool checkPermissionFlag, System.Guid officeGuid, System.Guid[] staffGuidList, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.DataContracts.StaffProfileGenUM EndGetStaffProfileGeneralReferenceDetailsUM(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="GetClientProfileAdminReferenceDetailsUM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetClientProfileAdminReferenceDetailsUMResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/GetCli" +
            "entProfileAdminReferenceDetailsUMValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/GetCli" +
            "entProfileAdminReferenceDetailsUMSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.DataContracts.ClientProfileARDetailsInfo GetClientProfileAdminReferenceDetailsUM();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientProfileAdminReferenceDetailsUM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetClientProfileAdminReferenceDetailsUMResponse")]
        System.IAsyncResult BeginGetClientProfileAdminReferenceDetailsUM(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.DataContracts.ClientProfileARDetailsInfo EndGetClientProfileAdminReferenceDetailsUM(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="GetAllStaffForTeamCriteriaInfo", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetAllStaffForTeamCriteriaInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/Get" +
            "AllStaffForTeamCriteriaInfoValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/Get" +
            "AllStaffForTeamCriteriaInfoSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.TeamStaffInfo> GetAllStaffForTeamCriteriaInfo();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllStaffForTeamCriteriaInfo", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetAllStaffForTeamCriteriaInfoResponse")]
        System.IAsyncResult BeginGetAllStaffForTeamCriteriaInfo(System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.TeamStaffInfo> EndGetAllStaffForTeamCriteriaInfo(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="GetClientGeneralTabDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetClientGeneralTabDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/GetCli" +
            "entGeneralTabDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/GetCli" +
            "entGeneralTabDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.SimpleClientBaseInfo> GetClientGeneralTabDetails(System.Collections.Generic.List<System.Guid> clientGuidList);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientGeneralTabDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetClientGeneralTabDetailsResponse")]
        System.IAsyncResult BeginGetClientGeneralTabDetails(System.Collections.Generic.List<System.Guid> clientGuidList, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.SimpleClientBaseInfo> EndGetClientGeneralTabDetails(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="GetClientGroupForAssignmentWithRecordCount", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetClientGroupForAssignmentWithRecordCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/GetCli" +
            "entGroupForAssignmentWithRecordCountValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/GetCli" +
            "entGroupForAssignmentWithRecordCountSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.ClientGroupAssignments> GetClientGroupForAssignmentWithRecordCount(System.Guid clientGuid, MELRILIX.Pfx.MDS.DataContracts.PageParameter pageParameter, out long dbRecordCount);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientGroupForAssignmentWithRecordCount", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetClientGroupForAssignmentWithRecordCountResponse")]
        System.IAsyncResult BeginGetClientGroupForAssignmentWithRecordCount(System.Guid clientGuid, MELRILIX.Pfx.MDS.DataContracts.PageParameter pageParameter, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.ClientGroupAssignments> EndGetClientGroupForAssignmentWithRecordCount(out long dbRecordCount, System.IAsyncResult result);
 
        [System.ServiceModel.OperationContractAttribute(Action="ManageClientAssignments", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "ManageClientAssignmentsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/Man" +
            "ageClientAssignmentsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/Man" +
            "ageClientAssignmentsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        bool ManageClientAssignments(System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.ClientAssignmentDetails> clientAssignments);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ManageClientAssignments", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "ManageClientAssignmentsResponse")]
        System.IAsyncResult BeginManageClientAssignments(System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.ClientAssignmentDetails> clientAssignments, System.AsyncCallback callback, object asyncState);
        
        bool EndManageClientAssignments(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllAssignedClientGroups", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetAllAssignedClientGroupsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/Get" +
            "AllAssignedClientGroupsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/Get" +
            "AllAssignedClientGroupsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.ClientGroupAssignments> GetAllAssignedClientGroups(System.Guid clientGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllAssignedClientGroups", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetAllAssignedClientGroupsResponse")]
        System.IAsyncResult BeginGetAllAssignedClientGroups(System.Guid clientGuid, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.ClientGroupAssignments> EndGetAllAssignedClientGroups(System.IAsyncResult result);
 
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melrilix.ProSystemFx.Security.Authorization.PermissionState))]
        [System.ServiceModel.OperationContractAttribute(Action="GetClientGeneralTabLookupLists", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetClientGeneralTabLookupListsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/Get" +
            "ClientGeneralTabLookupListsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/Get" +
            "ClientGeneralTabLookupListsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melrilix.ProSystemFx.Security.Authorization.PermissionState))]
        MELRILIX.Pfx.MDS.DataContracts.ClientGeneralTabInfoUM GetClientGeneralTabLookupLists(object permissionState, System.Collections.Generic.List<System.Guid> clientGuidList);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientGeneralTabLookupLists", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetClientGeneralTabLookupListsResponse")]
        System.IAsyncResult BeginGetClientGeneralTabLookupLists(object permissionState, System.Collections.Generic.List<System.Guid> clientGuidList, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.DataContracts.ClientGeneralTabInfoUM EndGetClientGeneralTabLookupLists(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="GetAllCommonEntities", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetAllCommonEntitiesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/Get" +
            "AllCommonEntitiesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/Get" +
            "AllCommonEntitiesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.DataContracts.CommonEntity))]
        System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.LookupInfo> GetAllCommonEntities(object entityName, long permissionIntId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllCommonEntities", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetAllCommonEntitiesResponse")]
        System.IAsyncResult BeginGetAllCommonEntities(object entityName, long permissionIntId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.LookupInfo> EndGetAllCommonEntities(System.IAsyncResult result);
 
        [System.ServiceModel.OperationContractAttribute(Action="GetClientAddressPhoneEmailDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetClientAddressPhoneEmailDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/Get" +
            "ClientAddressPhoneEmailDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/Get" +
            "ClientAddressPhoneEmailDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.DataContracts.CommonEntity))]
        MELRILIX.Pfx.MDS.DataContracts.AddressPhoneEmailDetails GetClientAddressPhoneEmailDetails(System.Guid clientGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientAddressPhoneEmailDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetClientAddressPhoneEmailDetailsResponse")]
        System.IAsyncResult BeginGetClientAddressPhoneEmailDetails(System.Guid clientGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.DataContracts.AddressPhoneEmailDetails EndGetClientAddressPhoneEmailDetails(System.IAsyncResult result);
 
        [System.ServiceModel.OperationContractAttribute(Action="GetAllClientCriteriaResults", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetAllClientCriteriaResultsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/Get" +
            "AllClientCriteriaResultsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/Get" +
            "AllClientCriteriaResultsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.DataContracts.CommonEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.DataContracts.ClientMatchCriteria))]
        MELRILIX.Pfx.MDS.DataContracts.ClientCriteriaResult GetAllClientCriteriaResults(System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.ClientCriteriaEntity> criteriaList, System.Enum matchCriteria, int externalSourceId, bool exactMatchesOnly);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllClientCriteriaResults", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetAllClientCriteriaResultsResponse")]
        System.IAsyncResult BeginGetAllClientCriteriaResults(System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.ClientCriteriaEntity> criteriaList, System.Enum matchCriteria, int externalSourceId, bool exactMatchesOnly, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.DataContracts.ClientCriteriaResult EndGetAllClientCriteriaResults(System.IAsyncResult result);
 
        [System.ServiceModel.OperationContractAttribute(Action="GetClientDashboardDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetClientDashboardDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/Get" +
            "ClientDashboardDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/Get" +
            "ClientDashboardDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.DataContracts.CommonEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.DataContracts.ClientContactDashboardDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.DataContracts.BriefAddress))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.DataContracts.BriefEmail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.DataContracts.BriefPhone))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.DataContracts.CustomType))]
        MELRILIX.Pfx.MDS.DataContracts.ClientDashboardDetails GetClientDashboardDetails(System.Guid clientGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientDashboardDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetClientDashboardDetailsResponse")]
        System.IAsyncResult BeginGetClientDashboardDetails(System.Guid clientGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.DataContracts.ClientDashboardDetails EndGetClientDashboardDetails(System.IAsyncResult result);
 
        [System.ServiceModel.OperationContractAttribute(Action="GetDeletedClientList", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetDeletedClientListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/GetDel" +
            "etedClientListValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/GetDel" +
            "etedClientListSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.DataContracts.DeletedClient))]
        System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.DeletedClient> GetDeletedClientList();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetDeletedClientList", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetDeletedClientListResponse")]
        System.IAsyncResult BeginGetDeletedClientList(System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.DeletedClient> EndGetDeletedClientList(System.IAsyncResult result);
         
        [System.ServiceModel.OperationContractAttribute(Action="GetClientCountsForDM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetClientCountsForDMResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/Get" +
            "ClientCountsForDMValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/Get" +
            "ClientCountsForDMSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.DataContracts.DeletedClient))]
        long GetClientCountsForDM();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientCountsForDM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/" +
            "GetClientCountsForDMResponse")]
        System.IAsyncResult BeginGetClientCountsForDM(System.AsyncCallback callback, object asyncState);
        
        long EndGetClientCountsForDM(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="GetAllFeatures", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/GetAllF" +
            "eaturesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/GetAll" +
            "FeaturesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/GetAll" +
            "FeaturesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.DataContracts.FeatureCollection))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.DataContracts.Feature))]
        MELRILIX.Pfx.MDS.DataContracts.FeatureCollection GetAllFeatures();

        [System.ServiceModel.OperationContractAttribute(Action="GetAllFeatureSettings", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/GetAllFe" +
            "atureSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/GetAllF" +
            "eatureSettingsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/GetAllF" +
            "eatureSettingsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.DataContracts.FeatureCollection))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.DataContracts.Feature))]
        MELRILIX.Pfx.MDS.DataContracts.FeatureCollection GetAllFeatureSettings();

        [System.ServiceModel.OperationContractAttribute(Action="GetAllFeatureSettingsByAccountNumber", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonS" +
            "ervice/GetAllFeatureSettingsByAccountNumberResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonS" +
            "ervice/GetAllFeatureSettingsByAccountNumberValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/va" +
            "lidation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonS" +
            "ervice/GetAllFeatureSettingsByAccountNumberSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/Sy" +
            "stemFault")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.DataContracts.FeatureCollection))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.DataContracts.Feature))]
        MELRILIX.Pfx.MDS.DataContracts.FeatureCollection GetAllFeatureSettingsByAccountNumber(int accountNumber);

        [System.ServiceModel.OperationContractAttribute(Action="GetFeatureSettings", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/GetFeat" +
            "ureSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/GetFe" +
            "atureSettingsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/GetFe" +
            "atureSettingsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.DataContracts.FeatureSetting))]
        MELRILIX.Pfx.MDS.DataContracts.FeatureSetting GetFeatureSettings(int featureId);

        [System.ServiceModel.OperationContractAttribute(Action="SaveFeatures", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/SaveFeatur" +
            "esResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/SaveFeat" +
            "uresValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/SaveFeat" +
            "uresSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.DataContracts.FeatureSetting))]
        bool SaveFeatures(MELRILIX.Pfx.MDS.DataContracts.FeatureSetting featureSettingCollection);

        [System.ServiceModel.OperationContractAttribute(Action="GetReportsDataForFM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonS" +
            "ervice/GetReportsDataForFMResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonS" +
            "ervice/GetReportsDataForFMValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/va" +
            "lidation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonS" +
            "ervice/GetReportsDataForFMSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.DataContracts.FeatureCollection))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.DataContracts.Feature))]
        MELRILIX.Pfx.MDS.DataContracts.FeatureCollection GetReportsDataForFM();

        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllFeatureSettings", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/GetAllFe" +
            "atureSettingsResponse")]
        System.IAsyncResult BeginGetAllFeatureSettings(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.DataContracts.FeatureCollection EndGetAllFeatureSettings(System.IAsyncResult result);

        
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonS" +
            "ervice/LicenseDataForDashboardLinksValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/va" +
            "lidation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonS" +
            "ervice/LicenseDataForDashboardLinksSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.OperationContractAttribute(Action="LicenseDataForDashboardLinks", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonS" +
            "ervice/LicenseDataForDashboardLinksResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.DataContracts.LicenseCheckCollection))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.DataContracts.LicenseCheck))]
        MELRILIX.Pfx.MDS.DataContracts.LicenseCheckCollection LicenseDataForDashboardLinks(MELRILIX.Pfx.MDS.DataContracts.LicenseCheckCollection LicenseCheckCollection);
    }
}
