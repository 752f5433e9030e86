#pragma warning disable 1591

namespace MELRILIX.Pfx.MDS.Service.ClientAssociate {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService", ConfigurationName="MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateService")]
    public interface ClientAssociateService
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllClientAssociateTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAllClientAssociateTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAllClientAssociateTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ClientAssociate.FirmClientAssociateTypeList GetAllClientAssociateTypes();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllClientAssociateTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAllClientAssociateTypesResponse")]
        System.IAsyncResult BeginGetAllClientAssociateTypes(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientAssociate.FirmClientAssociateTypeList EndGetAllClientAssociateTypes(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllClientAssociateTypesForDM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAllClientAssociateTypesForDMResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAllClientAssociateTypesForDMSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ClientAssociate.FirmClientAssociateTypeList GetAllClientAssociateTypesForDM();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllClientAssociateTypesForDM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAllClientAssociateTypesForDMResponse")]
        System.IAsyncResult BeginGetAllClientAssociateTypesForDM(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientAssociate.FirmClientAssociateTypeList EndGetAllClientAssociateTypesForDM(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllCAContactNotesForCAContact", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAllCAContactNotesForCAContactResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAllCAContactNotesForCAContactSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ClientAssociate.CAContactNoteDetails GetAllCAContactNotesForCAContact(System.Guid clAscContactGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllCAContactNotesForCAContact", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAllCAContactNotesForCAContactResponse")]
        System.IAsyncResult BeginGetAllCAContactNotesForCAContact(System.Guid clAscContactGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientAssociate.CAContactNoteDetails EndGetAllCAContactNotesForCAContact(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllActiveClientAssociates", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAllActiveClientAssociatesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAllActiveClientAssociatesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateList GetAllActiveClientAssociates();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllActiveClientAssociates", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAllActiveClientAssociatesResponse")]
        System.IAsyncResult BeginGetAllActiveClientAssociates(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateList EndGetAllActiveClientAssociates(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientAssociateContactCriteriaResults", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetClientAssociateContactCriteriaResultsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetClientAssociateContactCriteriaResultsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetClientAssociateContactCriteriaResultsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateContactList GetClientAssociateContactCriteriaResults(out long recordCount, MELRILIX.Pfx.MDS.Service.ClientAssociate.CAContactPaginationIdentity paginationIdentity);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientAssociateContactCriteriaResults", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetClientAssociateContactCriteriaResultsResponse")]
        System.IAsyncResult BeginGetClientAssociateContactCriteriaResults(MELRILIX.Pfx.MDS.Service.ClientAssociate.CAContactPaginationIdentity paginationIdentity, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateContactList EndGetClientAssociateContactCriteriaResults(out long recordCount, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateClientAssociates", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/CreateClientAssociatesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/CreateClientAssociatesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/CreateClientAssociatesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateList CreateClientAssociates(MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateList clientAssociatesRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateClientAssociates", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/CreateClientAssociatesResponse")]
        System.IAsyncResult BeginCreateClientAssociates(MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateList clientAssociatesRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateList EndCreateClientAssociates(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateClientAssociates", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/UpdateClientAssociatesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/UpdateClientAssociatesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/UpdateClientAssociatesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateList UpdateClientAssociates(MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateList clientAssociatesRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateClientAssociates", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/UpdateClientAssociatesResponse")]
        System.IAsyncResult BeginUpdateClientAssociates(MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateList clientAssociatesRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateList EndUpdateClientAssociates(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientAssociate", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetClientAssociateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetClientAssociateValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetClientAssociateSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociate GetClientAssociate(System.Guid clientAssociateGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientAssociate", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetClientAssociateResponse")]
        System.IAsyncResult BeginGetClientAssociate(System.Guid clientAssociateGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociate EndGetClientAssociate(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllClientAssociates", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAllClientAssociatesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAllClientAssociatesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateList GetAllClientAssociates();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllClientAssociates", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAllClientAssociatesResponse")]
        System.IAsyncResult BeginGetAllClientAssociates(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateList EndGetAllClientAssociates(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ManageClientAssociates", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/ManageClientAssociatesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/ManageClientAssociatesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/ManageClientAssociatesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateList ManageClientAssociates(MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateList clientAssociateList);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ManageClientAssociates", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/ManageClientAssociatesResponse")]
        System.IAsyncResult BeginManageClientAssociates(MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateList clientAssociateList, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateList EndManageClientAssociates(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientAssociateCriteriaResults", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetClientAssociateCriteriaResultsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetClientAssociateCriteriaResultsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetClientAssociateCriteriaResultsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateList GetClientAssociateCriteriaResults(out long recordCount, MELRILIX.Pfx.MDS.Service.ClientAssociate.ClAscPaginationIdentity paginationIdentity);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientAssociateCriteriaResults", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetClientAssociateCriteriaResultsResponse")]
        System.IAsyncResult BeginGetClientAssociateCriteriaResults(MELRILIX.Pfx.MDS.Service.ClientAssociate.ClAscPaginationIdentity paginationIdentity, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateList EndGetClientAssociateCriteriaResults(out long recordCount, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllAssignedClientAssociates", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAllAssignedClientAssociatesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAllAssignedClientAssociatesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAllAssignedClientAssociatesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateList GetAllAssignedClientAssociates(System.Guid clientGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllAssignedClientAssociates", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAllAssignedClientAssociatesResponse")]
        System.IAsyncResult BeginGetAllAssignedClientAssociates(System.Guid clientGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateList EndGetAllAssignedClientAssociates(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ManageClientClientAssociate", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/ManageClientClientAssociateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/ManageClientClientAssociateValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/ManageClientClientAssociateSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        bool ManageClientClientAssociate(MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientClientAssociateInfoList clientClientAssociateInfo);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ManageClientClientAssociate", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/ManageClientClientAssociateResponse")]
        System.IAsyncResult BeginManageClientClientAssociate(MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientClientAssociateInfoList clientClientAssociateInfo, System.AsyncCallback callback, object asyncState);
        
        bool EndManageClientClientAssociate(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateClientAssociateContacts", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/CreateClientAssociateContactsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/CreateClientAssociateContactsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/CreateClientAssociateContactsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateContactList CreateClientAssociateContacts(MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateContactList clientAssociateContactsRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateClientAssociateContacts", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/CreateClientAssociateContactsResponse")]
        System.IAsyncResult BeginCreateClientAssociateContacts(MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateContactList clientAssociateContactsRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateContactList EndCreateClientAssociateContacts(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateClientAssociateContacts", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/UpdateClientAssociateContactsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/UpdateClientAssociateContactsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/UpdateClientAssociateContactsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateContactList UpdateClientAssociateContacts(MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateContactList clientAssociateContactRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateClientAssociateContacts", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/UpdateClientAssociateContactsResponse")]
        System.IAsyncResult BeginUpdateClientAssociateContacts(MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateContactList clientAssociateContactRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateContactList EndUpdateClientAssociateContacts(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllCAContactsForClientAssociates", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAllCAContactsForClientAssociatesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAllCAContactsForClientAssociatesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAllCAContactsForClientAssociatesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateContactList GetAllCAContactsForClientAssociates(System.Guid clientAssociateGuidRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllCAContactsForClientAssociates", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAllCAContactsForClientAssociatesResponse")]
        System.IAsyncResult BeginGetAllCAContactsForClientAssociates(System.Guid clientAssociateGuidRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateContactList EndGetAllCAContactsForClientAssociates(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAvailableClAscCAContacts", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAvailableClAscCAContactsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAvailableClAscCAContactsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAvailableClAscCAContactsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.ClientAssociate.AvailableClAscCAContacts GetAvailableClAscCAContacts(System.Guid clientGuid, System.Guid clAscGuid, string clAscRoleCD);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAvailableClAscCAContacts", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAvailableClAscCAContactsResponse")]
        System.IAsyncResult BeginGetAvailableClAscCAContacts(System.Guid clientGuid, System.Guid clAscGuid, string clAscRoleCD, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientAssociate.AvailableClAscCAContacts EndGetAvailableClAscCAContacts(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllClientAssociateContacts", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAllClientAssociateContactsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAllClientAssociateContactsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateContactList GetAllClientAssociateContacts();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllClientAssociateContacts", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAllClientAssociateContactsResponse")]
        System.IAsyncResult BeginGetAllClientAssociateContacts(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateContactList EndGetAllClientAssociateContacts(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ManageClientAssociateContacts", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/ManageClientAssociateContactsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/ManageClientAssociateContactsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/ManageClientAssociateContactsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateContactList ManageClientAssociateContacts(MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateContactList clientAssociateContactList);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ManageClientAssociateContacts", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/ManageClientAssociateContactsResponse")]
        System.IAsyncResult BeginManageClientAssociateContacts(MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateContactList clientAssociateContactList, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateContactList EndManageClientAssociateContacts(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ManageClientAssociateContactInfo", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/ManageClientAssociateContactInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/ManageClientAssociateContactInfoValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/ManageClientAssociateContactInfoSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateContactInfo ManageClientAssociateContactInfo(MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateContactInfo clientAssociateContactInfo);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ManageClientAssociateContactInfo", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/ManageClientAssociateContactInfoResponse")]
        System.IAsyncResult BeginManageClientAssociateContactInfo(MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateContactInfo clientAssociateContactInfo, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateContactInfo EndManageClientAssociateContactInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateClAscContactNote", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/CreateClAscContactNoteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/CreateClAscContactNoteSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/CreateClAscContactNoteValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateContactNote CreateClAscContactNote(MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateContactNote clAscContactNote);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateClAscContactNote", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/CreateClAscContactNoteResponse")]
        System.IAsyncResult BeginCreateClAscContactNote(MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateContactNote clAscContactNote, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateContactNote EndCreateClAscContactNote(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateClAscContactNote", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/UpdateClAscContactNoteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/UpdateClAscContactNoteValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/UpdateClAscContactNoteSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateContactNote UpdateClAscContactNote(MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateContactNote clAscContactNote);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateClAscContactNote", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/UpdateClAscContactNoteResponse")]
        System.IAsyncResult BeginUpdateClAscContactNote(MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateContactNote clAscContactNote, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateContactNote EndUpdateClAscContactNote(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="DeleteClAscContactNote", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/DeleteClAscContactNoteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/DeleteClAscContactNoteValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/DeleteClAscContactNoteSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        void DeleteClAscContactNote(System.Guid clAscContactNoteGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="DeleteClAscContactNote", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/DeleteClAscContactNoteResponse")]
        System.IAsyncResult BeginDeleteClAscContactNote(System.Guid clAscContactNoteGuid, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteClAscContactNote(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="AssignClientClientAssociateAndClientAssociateContacts", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/AssignClientClientAssociateAndClientAssociateContactsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/AssignClientClientAssociateAndClientAssociateContactsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/AssignClientClientAssociateAndClientAssociateContactsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.TransactionFlowAttribute(System.ServiceModel.TransactionFlowOption.Allowed)]
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientClAscAndClAscContacts AssignClientClientAssociateAndClientAssociateContacts(MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientClAscAndClAscContacts clientClAscAndClAscContactsRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="AssignClientClientAssociateAndClientAssociateContacts", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/AssignClientClientAssociateAndClientAssociateContactsResponse")]
        System.IAsyncResult BeginAssignClientClientAssociateAndClientAssociateContacts(MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientClAscAndClAscContacts clientClAscAndClAscContactsRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientClAscAndClAscContacts EndAssignClientClientAssociateAndClientAssociateContacts(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UnAssignClientCAandCAContacts", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/UnAssignClientCAandCAContactsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/UnAssignClientCAandCAContactsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/UnAssignClientCAandCAContactsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        bool UnAssignClientCAandCAContacts(MELRILIX.Pfx.MDS.Service.ClientAssociate.UnAssignClientCAandCAContact unAssignClientCAandCAContactRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UnAssignClientCAandCAContacts", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/UnAssignClientCAandCAContactsResponse")]
        System.IAsyncResult BeginUnAssignClientCAandCAContacts(MELRILIX.Pfx.MDS.Service.ClientAssociate.UnAssignClientCAandCAContact unAssignClientCAandCAContactRequest, System.AsyncCallback callback, object asyncState);
        
        bool EndUnAssignClientCAandCAContacts(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAssignedClientAssociatesAndCAContactsForClient", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAssignedClientAssociatesAndCAContactsForClientResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAssignedClientAssociatesAndCAContactsForClientValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAssignedClientAssociatesAndCAContactsForClientSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ClientAssociate.AssignedClientAssociatesCAContacts GetAssignedClientAssociatesAndCAContactsForClient(System.Guid clientGuid, string clientAssociateRoleCd);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAssignedClientAssociatesAndCAContactsForClient", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAssignedClientAssociatesAndCAContactsForClientResponse")]
        System.IAsyncResult BeginGetAssignedClientAssociatesAndCAContactsForClient(System.Guid clientGuid, string clientAssociateRoleCd, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientAssociate.AssignedClientAssociatesCAContacts EndGetAssignedClientAssociatesAndCAContactsForClient(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateClientAssociateNote", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/CreateClientAssociateNoteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/CreateClientAssociateNoteSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/CreateClientAssociateNoteValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateNote CreateClientAssociateNote(MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateNote clientAssociateNote);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateClientAssociateNote", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/CreateClientAssociateNoteResponse")]
        System.IAsyncResult BeginCreateClientAssociateNote(MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateNote clientAssociateNote, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateNote EndCreateClientAssociateNote(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateClientAssociateNote", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/UpdateClientAssociateNoteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/UpdateClientAssociateNoteSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/UpdateClientAssociateNoteValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateNote UpdateClientAssociateNote(MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateNote clientAssociateNoteRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateClientAssociateNote", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/UpdateClientAssociateNoteResponse")]
        System.IAsyncResult BeginUpdateClientAssociateNote(MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateNote clientAssociateNoteRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateNote EndUpdateClientAssociateNote(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientAssociateNoteDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetClientAssociateNoteDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetClientAssociateNoteDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetClientAssociateNoteDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateNote GetClientAssociateNoteDetails(System.Guid clientAssociateNoteGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientAssociateNoteDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetClientAssociateNoteDetailsResponse")]
        System.IAsyncResult BeginGetClientAssociateNoteDetails(System.Guid clientAssociateNoteGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateNote EndGetClientAssociateNoteDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllClientAssociateNotesForClientAssociate", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAllClientAssociateNotesForClientAssociateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAllClientAssociateNotesForClientAssociateValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAllClientAssociateNotesForClientAssociateSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateNoteList GetAllClientAssociateNotesForClientAssociate(System.Guid clientAssociateGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllClientAssociateNotesForClientAssociate", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/GetAllClientAssociateNotesForClientAssociateResponse")]
        System.IAsyncResult BeginGetAllClientAssociateNotesForClientAssociate(System.Guid clientAssociateGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateNoteList EndGetAllClientAssociateNotesForClientAssociate(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="DeleteClientAssociateNote", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/DeleteClientAssociateNoteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/DeleteClientAssociateNoteSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/DeleteClientAssociateNoteValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        void DeleteClientAssociateNote(MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateNote clientAssociateNoteRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="DeleteClientAssociateNote", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/DeleteClientAssociateNoteResponse")]
        System.IAsyncResult BeginDeleteClientAssociateNote(MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateNote clientAssociateNoteRequest, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteClientAssociateNote(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateClientAssociateTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/CreateClientAssociateTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/CreateClientAssociateTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/CreateClientAssociateTypesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.ClientAssociate.FirmClientAssociateTypeList CreateClientAssociateTypes(MELRILIX.Pfx.MDS.Service.ClientAssociate.FirmClientAssociateTypeList firmClientAssociateTypes);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateClientAssociateTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/CreateClientAssociateTypesResponse")]
        System.IAsyncResult BeginCreateClientAssociateTypes(MELRILIX.Pfx.MDS.Service.ClientAssociate.FirmClientAssociateTypeList firmClientAssociateTypes, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientAssociate.FirmClientAssociateTypeList EndCreateClientAssociateTypes(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateClientAssociateTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/UpdateClientAssociateTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/UpdateClientAssociateTypesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/UpdateClientAssociateTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ClientAssociate.FirmClientAssociateTypeList UpdateClientAssociateTypes(MELRILIX.Pfx.MDS.Service.ClientAssociate.FirmClientAssociateTypeList firmClientAssociateType);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateClientAssociateTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/12/16/ClientAssociateService/ClientAss" +
            "ociateService/UpdateClientAssociateTypesResponse")]
        System.IAsyncResult BeginUpdateClientAssociateTypes(MELRILIX.Pfx.MDS.Service.ClientAssociate.FirmClientAssociateTypeList firmClientAssociateType, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ClientAssociate.FirmClientAssociateTypeList EndUpdateClientAssociateTypes(System.IAsyncResult result);
    }
}

#pragma warning restore 1591
