using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.ServiceModel;
using MELRILIX.Pfx.MDS.DataContracts;
using MELRILIX.Pfx.MDS.FaultContracts;
using MELRILIX.Pfx.MDS.ResourceWrapper;
using Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF;

namespace MELRILIX.Pfx.MDS.Service.ClientContact
{
    using MELRILIX.Pfx.MDS.DataContracts;
    
    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [ServiceContractAttribute(Namespace="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService", ConfigurationName="MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactService")]
    public interface ClientContactService
    {
        
        [OperationContractAttribute(Action="CreateClientContact", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/CreateClientContactResponse")]
        [FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/CreateClientContactSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/CreateClientContactValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [TransactionFlow(TransactionFlowOption.Allowed)]
        ClientContact CreateClientContact(ClientContact clientContactRequest);
        
        [OperationContractAttribute(AsyncPattern=true, Action="CreateClientContact", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/CreateClientContactResponse")]
        System.IAsyncResult BeginCreateClientContact(ClientContact clientContactRequest, System.AsyncCallback callback, object asyncState);
        
        ClientContact EndCreateClientContact(System.IAsyncResult result);
        
        [OperationContractAttribute(Action="UpdateClientContact", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/UpdateClientContactResponse")]
        [FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/UpdateClientContactSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/UpdateClientContactValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        ClientContact UpdateClientContact(ClientContact clientContactRequest);
        
        [OperationContractAttribute(AsyncPattern=true, Action="UpdateClientContact", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/UpdateClientContactResponse")]
        System.IAsyncResult BeginUpdateClientContact(ClientContact clientContactRequest, System.AsyncCallback callback, object asyncState);
        
        ClientContact EndUpdateClientContact(System.IAsyncResult result);
        
        [OperationContractAttribute(Action="AssignClientContacts", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/AssignClientContactsResponse")]
        [FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/AssignClientContactsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/AssignClientContactsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        AssignClientContactsList AssignClientContacts([MessageParameter(Name="assignClientContacts")] AssignClientContactsList assignClientContacts1);
        
        [OperationContractAttribute(AsyncPattern=true, Action="AssignClientContacts", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/AssignClientContactsResponse")]
        System.IAsyncResult BeginAssignClientContacts(AssignClientContactsList assignClientContacts, System.AsyncCallback callback, object asyncState);
        
        AssignClientContactsList EndAssignClientContacts(System.IAsyncResult result);
        
        [OperationContractAttribute(Action="UnAssignOrDeleteClientContact", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/UnAssignOrDeleteClientContactResponse")]
        [FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/UnAssignOrDeleteClientContactValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/UnAssignOrDeleteClientContactSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        bool UnAssignOrDeleteClientContact(System.Guid clientGuid, System.Guid clientContactGuid);
        
        [OperationContractAttribute(AsyncPattern=true, Action="UnAssignOrDeleteClientContact", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/UnAssignOrDeleteClientContactResponse")]
        System.IAsyncResult BeginUnAssignOrDeleteClientContact(System.Guid clientGuid, System.Guid clientContactGuid, System.AsyncCallback callback, object asyncState);
        
        bool EndUnAssignOrDeleteClientContact(System.IAsyncResult result);
        
        [OperationContractAttribute(Action="GetAssignedClientContacts", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/GetAssignedClientContactsResponse")]
        [FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/GetAssignedClientContactsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/GetAssignedClientContactsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        GetAssignedClientContactsList GetAssignedClientContacts(System.Guid clientGuid);
        
        [OperationContractAttribute(AsyncPattern=true, Action="GetAssignedClientContacts", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/GetAssignedClientContactsResponse")]
        System.IAsyncResult BeginGetAssignedClientContacts(System.Guid clientGuid, System.AsyncCallback callback, object asyncState);
        
        GetAssignedClientContactsList EndGetAssignedClientContacts(System.IAsyncResult result);
        
        [OperationContractAttribute(Action="GetClientContactDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/GetClientContactDetailsResponse")]
        [FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/GetClientContactDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/GetClientContactDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        ClientContact GetClientContactDetails(System.Guid clientContactGuid);
        
        [OperationContractAttribute(AsyncPattern=true, Action="GetClientContactDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/GetClientContactDetailsResponse")]
        System.IAsyncResult BeginGetClientContactDetails(System.Guid clientContactGuid, System.AsyncCallback callback, object asyncState);
        
        ClientContact EndGetClientContactDetails(System.IAsyncResult result);
        
        [OperationContractAttribute(Action="GetRelatedClientContacts", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/GetRelatedClientContactsResponse")]
        [FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/GetRelatedClientContactsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/GetRelatedClientContactsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        RequiredClientContactList GetRelatedClientContacts(System.Guid clientGuid);
        
        [OperationContractAttribute(AsyncPattern=true, Action="GetRelatedClientContacts", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/GetRelatedClientContactsResponse")]
        System.IAsyncResult BeginGetRelatedClientContacts(System.Guid clientGuid, System.AsyncCallback callback, object asyncState);
        
        RequiredClientContactList EndGetRelatedClientContacts(System.IAsyncResult result);
        
        [OperationContractAttribute(Action="GetAvailableClientContacts", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/GetAvailableClientContactsResponse")]
        [FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/GetAvailableClientContactsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/GetAvailableClientContactsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        RequiredClientContactList GetAvailableClientContacts(System.Guid clientGuid);
        
        [OperationContractAttribute(AsyncPattern=true, Action="GetAvailableClientContacts", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/GetAvailableClientContactsResponse")]
        System.IAsyncResult BeginGetAvailableClientContacts(System.Guid clientGuid, System.AsyncCallback callback, object asyncState);
        
        RequiredClientContactList EndGetAvailableClientContacts(System.IAsyncResult result);
        
        [OperationContractAttribute(Action="ManageClientContacts", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/ManageClientContactsResponse")]
        [FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/ManageClientContactsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/ManageClientContactsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        ClientContactList ManageClientContacts(ClientContactList clientContacts);
        
        [OperationContractAttribute(AsyncPattern=true, Action="ManageClientContacts", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/ManageClientContactsResponse")]
        System.IAsyncResult BeginManageClientContacts(ClientContactList clientContacts, System.AsyncCallback callback, object asyncState);
        
        ClientContactList EndManageClientContacts(System.IAsyncResult result);
        
        [OperationContractAttribute(Action="GetAllAssignedClientContacts", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/GetAllAssignedClientContactsResponse")]
        [FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/GetAllAssignedClientContactsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/GetAllAssignedClientContactsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        AssignedClientContactList GetAllAssignedClientContacts(System.Guid clientGuid);
        
        [OperationContractAttribute(AsyncPattern=true, Action="GetAllAssignedClientContacts", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/GetAllAssignedClientContactsResponse")]
        System.IAsyncResult BeginGetAllAssignedClientContacts(System.Guid clientGuid, System.AsyncCallback callback, object asyncState);
        
        AssignedClientContactList EndGetAllAssignedClientContacts(System.IAsyncResult result);
        
        [OperationContractAttribute(Action="ManageClientContactInfo", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/ManageClientContactInfoResponse")]
        [FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/ManageClientContactInfoValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/ManageClientContactInfoSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        ClientContactInfo ManageClientContactInfo(ClientContactInfo clientContactInfo);
        
        [OperationContractAttribute(AsyncPattern=true, Action="ManageClientContactInfo", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/ManageClientContactInfoResponse")]
        System.IAsyncResult BeginManageClientContactInfo(ClientContactInfo clientContactInfo, System.AsyncCallback callback, object asyncState);
        
        ClientContactInfo EndManageClientContactInfo(System.IAsyncResult result);
        
        [OperationContractAttribute(Action="GetClientContactsWithAssignmentDetailsForClient", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/GetClientContactsWithAssignmentDetailsForClientResponse")]
        [FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/GetClientContactsWithAssignmentDetailsForClientValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/GetClientContactsWithAssignmentDetailsForClientSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        ClientContactInfo GetClientContactsWithAssignmentDetailsForClient(System.Guid clientGuid);
        
        [OperationContractAttribute(AsyncPattern=true, Action="GetClientContactsWithAssignmentDetailsForClient", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/GetClientContactsWithAssignmentDetailsForClientResponse")]
        System.IAsyncResult BeginGetClientContactsWithAssignmentDetailsForClient(System.Guid clientGuid, System.AsyncCallback callback, object asyncState);
        
        ClientContactInfo EndGetClientContactsWithAssignmentDetailsForClient(System.IAsyncResult result);
        
        [OperationContractAttribute(Action="GetClientContactCriteriaResults", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/GetClientContactCriteriaResultsResponse")]
        [FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/GetClientContactCriteriaResultsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/GetClientContactCriteriaResultsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        ClientContactInfo GetClientContactCriteriaResults(out long recordCount, ClientContactPaginationIdentity paginationIdentity);
        
        [OperationContractAttribute(AsyncPattern=true, Action="GetClientContactCriteriaResults", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientContactService/ClientContac" +
            "tService/GetClientContactCriteriaResultsResponse")]
        System.IAsyncResult BeginGetClientContactCriteriaResults(ClientContactPaginationIdentity paginationIdentity, System.AsyncCallback callback, object asyncState);
        
        ClientContactInfo EndGetClientContactCriteriaResults(out long recordCount, System.IAsyncResult result);
    }

    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name="ClientContactSortColumn", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2011/06/30/ClientContactSortColumn")]
    public enum ClientContactSortColumn
    {
        
        [EnumMemberAttribute()]
        ClientContactName = 1,
        
        [EnumMemberAttribute()]
        OriginatinClient = 2,
        
        [EnumMemberAttribute()]
        JobTitle = 3,
        
        [EnumMemberAttribute()]
        Category = 4,
        
        [EnumMemberAttribute()]
        Address = 5,
        
        [EnumMemberAttribute()]
        City = 6,
        
        [EnumMemberAttribute()]
        StateOrRegion = 7,
        
        [EnumMemberAttribute()]
        PostalCode = 8,
        
        [EnumMemberAttribute()]
        Country = 9,
        
        [EnumMemberAttribute()]
        PhoneNumber = 10,
        
        [EnumMemberAttribute()]
        EmailAddress = 11,
    }
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name="SortColumn", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2010/12/16/SortColumn")]
    public enum SortColumn
    {
        
        [EnumMemberAttribute()]
        Name = 1,
        
        [EnumMemberAttribute()]
        Description = 2,
        
        [EnumMemberAttribute()]
        CreatedBy = 3,
        
        [EnumMemberAttribute()]
        LastUpdatedBy = 4,
        
        [EnumMemberAttribute()]
        CreatedDtTm = 5,
        
        [EnumMemberAttribute()]
        LastUpdatedDtTm = 6,
        
        [EnumMemberAttribute()]
        InternalID = 7,
        
        [EnumMemberAttribute()]
        LastActiveDtTm = 8,
        
        [EnumMemberAttribute()]
        LastInactiveDtTm = 9,
        
        [EnumMemberAttribute()]
        Status = 10,
    }
}
