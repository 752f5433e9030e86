using System;

namespace MELRILIX.Pfx.MDS.Service.ClientGroup {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientSortColumn", Namespace="http://schemas.datacontract.org/2004/07/MELRILIX.Pfx.MDS.BusinessEntities")]
    public enum ClientSortColumn {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ClientName = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ClientID = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ClientSubID = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OfficeName = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BusinessUnitName = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ClientType = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ClientClass = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LineOfBusiness = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PrimaryServiceType = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Shareable = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BusinessCode = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Include = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Exclude = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MeetCriteria = 14,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService", ConfigurationName="MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupService")]
    public interface ClientGroupService {
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateClientGroup", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/CreateClientGroupResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/CreateClientGroupSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/CreateClientGroupValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroup CreateClientGroup(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroup clientGroup);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateClientGroup", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/CreateClientGroupResponse")]
        System.IAsyncResult BeginCreateClientGroup(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroup clientGroup, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroup EndCreateClientGroup(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateClientGroup", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/UpdateClientGroupResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/UpdateClientGroupSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/UpdateClientGroupValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroup UpdateClientGroup(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroup clientGroupRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateClientGroup", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/UpdateClientGroupResponse")]
        System.IAsyncResult BeginUpdateClientGroup(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroup clientGroupRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroup EndUpdateClientGroup(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="IsClientGroupDuplicate", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/IsClientGroupDuplicateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/IsClientGroupDuplicateSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/IsClientGroupDuplicateValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        bool IsClientGroupDuplicate(System.Guid firmGuid, string clientGroupName);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="IsClientGroupDuplicate", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/IsClientGroupDuplicateResponse")]
        System.IAsyncResult BeginIsClientGroupDuplicate(System.Guid firmGuid, string clientGroupName, System.AsyncCallback callback, object asyncState);
        
        bool EndIsClientGroupDuplicate(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllClientGroups", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetAllClientGroupsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetAllClientGroupsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetAllClientGroupsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupList GetAllClientGroups();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllClientGroups", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetAllClientGroupsResponse")]
        System.IAsyncResult BeginGetAllClientGroups(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupList EndGetAllClientGroups(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllClientGroupsForDM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetAllClientGroupsForDMResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetAllClientGroupsForDMSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetAllClientGroupsForDMValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupList GetAllClientGroupsForDM();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllClientGroupsForDM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetAllClientGroupsForDMResponse")]
        System.IAsyncResult BeginGetAllClientGroupsForDM(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupList EndGetAllClientGroupsForDM(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllClientGroupsForFAM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetAllClientGroupsForFAMResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetAllClientGroupsForFAMSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetAllClientGroupsForFAMValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupList GetAllClientGroupsForFAM(out long recordCount, MELRILIX.Pfx.MDS.Service.ClientGroup.PaginationIdentity identity);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllClientGroupsForFAM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetAllClientGroupsForFAMResponse")]
        System.IAsyncResult BeginGetAllClientGroupsForFAM(MELRILIX.Pfx.MDS.Service.ClientGroup.PaginationIdentity identity, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupList EndGetAllClientGroupsForFAM(out long recordCount, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientGroupDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetClientGroupDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetClientGroupDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetClientGroupDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroup GetClientGroupDetails(System.Guid clientGroupGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientGroupDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetClientGroupDetailsResponse")]
        System.IAsyncResult BeginGetClientGroupDetails(System.Guid clientGroupGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroup EndGetClientGroupDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientAssignedClientGroups", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetClientAssignedClientGroupsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetClientAssignedClientGroupsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetClientAssignedClientGroupsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ClientGroup.ClientAssignedClientGroupList GetClientAssignedClientGroups(System.Guid clientGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientAssignedClientGroups", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetClientAssignedClientGroupsResponse")]
        System.IAsyncResult BeginGetClientAssignedClientGroups(System.Guid clientGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientGroup.ClientAssignedClientGroupList EndGetClientAssignedClientGroups(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientGroupAssignmentCriteriaDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetClientGroupAssignmentCriteriaDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetClientGroupAssignmentCriteriaDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetClientGroupAssignmentCriteriaDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupAssignmentCriteriaList GetClientGroupAssignmentCriteriaDetails(System.Guid clientGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientGroupAssignmentCriteriaDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetClientGroupAssignmentCriteriaDetailsResponse")]
        System.IAsyncResult BeginGetClientGroupAssignmentCriteriaDetails(System.Guid clientGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupAssignmentCriteriaList EndGetClientGroupAssignmentCriteriaDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ManageClientGroupClients", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/ManageClientGroupClientsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/ManageClientGroupClientsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/ManageClientGroupClientsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteriaResults ManageClientGroupClients(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteriaResults clientGroupMembershipCriteriaResults);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ManageClientGroupClients", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/ManageClientGroupClientsResponse")]
        System.IAsyncResult BeginManageClientGroupClients(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteriaResults clientGroupMembershipCriteriaResults, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteriaResults EndManageClientGroupClients(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientGroupCriteria", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetClientGroupCriteriaResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetClientGroupCriteriaValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetClientGroupCriteriaSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteria GetClientGroupCriteria(System.Guid clientGroupGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientGroupCriteria", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetClientGroupCriteriaResponse")]
        System.IAsyncResult BeginGetClientGroupCriteria(System.Guid clientGroupGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteria EndGetClientGroupCriteria(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="DefineClientGroupCriteria", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/DefineClientGroupCriteriaResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/DefineClientGroupCriteriaValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/DefineClientGroupCriteriaSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipDetailsList DefineClientGroupCriteria(out long recordCount, MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteria clientGroupCriteria, MELRILIX.Pfx.MDS.Service.ClientGroup.PaginationIdentity paginationIdentity);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="DefineClientGroupCriteria", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/DefineClientGroupCriteriaResponse")]
        System.IAsyncResult BeginDefineClientGroupCriteria(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteria clientGroupCriteria, MELRILIX.Pfx.MDS.Service.ClientGroup.PaginationIdentity paginationIdentity, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipDetailsList EndDefineClientGroupCriteria(out long recordCount, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ManageClientClientGroups", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/ManageClientClientGroupsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/ManageClientClientGroupsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/ManageClientClientGroupsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.TransactionFlowAttribute(System.ServiceModel.TransactionFlowOption.Allowed)]
        MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupClientList ManageClientClientGroups(System.Guid clientGuid, MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupClientList clientGroupClientList);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ManageClientClientGroups", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/ManageClientClientGroupsResponse")]
        System.IAsyncResult BeginManageClientClientGroups(System.Guid clientGuid, MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupClientList clientGroupClientList, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupClientList EndManageClientClientGroups(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientGroupClients", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetClientGroupClientsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetClientGroupClientsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetClientGroupClientsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteriaResults GetClientGroupClients(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteriaResults clientGroupMembershipCriteriaResults);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientGroupClients", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetClientGroupClientsResponse")]
        System.IAsyncResult BeginGetClientGroupClients(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteriaResults clientGroupMembershipCriteriaResults, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteriaResults EndGetClientGroupClients(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientGroupProfileGeneralReferenceDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetClientGroupProfileGeneralReferenceDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetClientGroupProfileGeneralReferenceDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetClientGroupProfileGeneralReferenceDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupGeneralReferenceDetails GetClientGroupProfileGeneralReferenceDetails(System.Guid clientGroupGuid, MELRILIX.Pfx.MDS.Service.ClientGroup.PaginationIdentity paginationIdentity);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientGroupProfileGeneralReferenceDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetClientGroupProfileGeneralReferenceDetailsResponse")]
        System.IAsyncResult BeginGetClientGroupProfileGeneralReferenceDetails(System.Guid clientGroupGuid, MELRILIX.Pfx.MDS.Service.ClientGroup.PaginationIdentity paginationIdentity, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupGeneralReferenceDetails EndGetClientGroupProfileGeneralReferenceDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientGroupProfileSecondaryReferenceDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetClientGroupProfileSecondaryReferenceDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetClientGroupProfileSecondaryReferenceDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetClientGroupProfileSecondaryReferenceDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupProfileSRDetails GetClientGroupProfileSecondaryReferenceDetails();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientGroupProfileSecondaryReferenceDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetClientGroupProfileSecondaryReferenceDetailsResponse")]
        System.IAsyncResult BeginGetClientGroupProfileSecondaryReferenceDetails(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupProfileSRDetails EndGetClientGroupProfileSecondaryReferenceDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ManageClientGroupAssignments", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/ManageClientGroupAssignmentsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/ManageClientGroupAssignmentsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/ManageClientGroupAssignmentsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        bool ManageClientGroupAssignments(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupAssignmentDetailsList clientGroupAssignments);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ManageClientGroupAssignments", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/ManageClientGroupAssignmentsResponse")]
        System.IAsyncResult BeginManageClientGroupAssignments(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupAssignmentDetailsList clientGroupAssignments, System.AsyncCallback callback, object asyncState);
        
        bool EndManageClientGroupAssignments(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllClientGroupAssignedDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetAllClientGroupAssignedDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetAllClientGroupAssignedDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetAllClientGroupAssignedDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipDetailsList GetAllClientGroupAssignedDetails(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteria criteria);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllClientGroupAssignedDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/14/ClientGroupService/ClientGroupService" +
            "/GetAllClientGroupAssignedDetailsResponse")]
        System.IAsyncResult BeginGetAllClientGroupAssignedDetails(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteria criteria, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipDetailsList EndGetAllClientGroupAssignedDetails(System.IAsyncResult result);
    }
}
