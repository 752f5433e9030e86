namespace MELRILIX.Pfx.MDS.Service.Client {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService", ConfigurationName="MELRILIX.Pfx.MDS.Service.Client.ClientService")]
    public interface ClientService {
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientListForClientId", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClientList" +
            "ForClientIdResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetCli" +
            "entListForClientIdSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.ClientBaseList GetClientListForClientId(string clientId);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientListForClientId", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClientList" +
            "ForClientIdResponse")]
        System.IAsyncResult BeginGetClientListForClientId(string clientId, System.AsyncCallback callback, object asyncState);

        MELRILIX.Pfx.MDS.Service.Client.ClientBaseList EndGetClientListForClientId(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetExistingClientMinimumDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetExist" +
            "ingClientMinimumDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetExist" +
            "ingClientMinimumDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetExist" +
            "ingClientMinimumDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.ClientMinimumDetail GetExistingClientMinimumDetails(System.Guid clientGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetExistingClientMinimumDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetExist" +
            "ingClientMinimumDetailsResponse")]
        System.IAsyncResult BeginGetExistingClientMinimumDetails(System.Guid clientGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientMinimumDetail EndGetExistingClientMinimumDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllExistingClientList", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetAllExis" +
            "tingClientListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetAllExis" +
            "tingClientListValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetAllExis" +
            "tingClientListSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.ClientMinimumDetailList GetAllExistingClientList();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllExistingClientList", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetAllExis" +
            "tingClientListResponse")]
        System.IAsyncResult BeginGetAllExistingClientList(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientMinimumDetailList EndGetAllExistingClientList(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientProfileDefaultsAndPrimaryReferenceDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClie" +
            "ntProfileDefaultsAndPrimaryReferenceDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClie" +
            "ntProfileDefaultsAndPrimaryReferenceDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.ClientProfileDefaultsAndPRDetails GetClientProfileDefaultsAndPrimaryReferenceDetails();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientProfileDefaultsAndPrimaryReferenceDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClie" +
            "ntProfileDefaultsAndPrimaryReferenceDetailsResponse")]
        System.IAsyncResult BeginGetClientProfileDefaultsAndPrimaryReferenceDetails(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientProfileDefaultsAndPRDetails EndGetClientProfileDefaultsAndPrimaryReferenceDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientProfileAdminReferenceDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClie" +
            "ntProfileAdminReferenceDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClie" +
            "ntProfileAdminReferenceDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.ClientProfileAdminRefDetails GetClientProfileAdminReferenceDetails();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientProfileAdminReferenceDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClie" +
            "ntProfileAdminReferenceDetailsResponse")]
        System.IAsyncResult BeginGetClientProfileAdminReferenceDetails(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientProfileAdminRefDetails EndGetClientProfileAdminReferenceDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientProfileAdminReferenceDetailsForCIU", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClie" +
            "ntProfileAdminReferenceDetailsForCIUResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClie" +
            "ntProfileAdminReferenceDetailsForCIUSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.ClientProfileAdminRefDetails GetClientProfileAdminReferenceDetailsForCIU();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientProfileAdminReferenceDetailsForCIU", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClie" +
            "ntProfileAdminReferenceDetailsForCIUResponse")]
        System.IAsyncResult BeginGetClientProfileAdminReferenceDetailsForCIU(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientProfileAdminRefDetails EndGetClientProfileAdminReferenceDetailsForCIU(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientProfileSecondryReferenceDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClie" +
            "ntProfileSecondryReferenceDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClie" +
            "ntProfileSecondryReferenceDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmAddressType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmDefaultSetup))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.InstantMessenger))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmPhoneType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MultipleClientIndividual))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmInstantMessengerProvider))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientMinimumDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.EditMultipleClient))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.OrganizationalDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MultipleClientPartnership))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.IdentificationNumberType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientProfileAdminRefDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientClass))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientFiduciary))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientStaffAssignment))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ResponsibleStaff))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientSoleProprietorship))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientExemptOrganization))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MultipleClientExemptOrganization))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientProfileSRDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.BasePhone))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientIdentity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientStatusConstant))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ServiceHealth))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.Email))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.Phone))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.OfficeBusinessUnit))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MultipleClientFiduciary))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientBaseList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.CustomDetailsList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientStaffAssignmentList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ResponsibleStaffList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientMinimumDetailList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmAddressTypeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmPhoneTypeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmEmailTypeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmInstantMessengerTypeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmInstantMessengerProviderList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmLineOfBusinessList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmPrimaryServiceTypeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmClientStaffAssignmentList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.SimpleStaffBaseList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientTypeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientClassList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientStatusList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmOfficeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.AddressList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.PhoneList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.BusinessUnitList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.OfficeBusinessUnitList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.stringList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.BasicBusinessUnitList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.IdentificationNumberTypeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.HistoricalDataForClientList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientDetailsList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.EmailList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.InstantMessengerList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.EmployeePlanSubEntityDetailList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientBasicDetailsList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.guidList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientIdentityList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmCustomClientTypeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmCustomClientSubTypeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientLookupDataList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ActiveClientDetailsList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientIndividualList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientCorpList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientPartnershipList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientFiduciaryList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientExemptOrganizationList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientEmployeePlanList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientSoleProprietorshipList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientPartnership))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmInstantMessengerType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.Address))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmClientStaffAssignment))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientBasicDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ActiveClientDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MultipleClientSoleProprietorship))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.BasicBusinessUnit))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFaultContract))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.EntityObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.CustomDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientIndividual))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmEmailType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.BusinessUnit))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.SimpleStaffBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmCustomClientSubType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmCustomClientType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MultipleClientCorp))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationDetail[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientProfileDefaultsAndPRDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientCorp))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.BaseEmail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.BaseAddress))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.EmployeePlanSubEntityDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MultipleClientEmployeePlan))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmLineOfBusiness))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientEmployeePlan))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmPrimaryServiceType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientCustom))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MultipleCustomClient))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.AvailableClientTypes))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientTypeConversion))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientLookupData))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.LuEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.PaginationIdentity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.HistoricalDataForClient))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmOffice))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.CommonClient))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.PermissionState))]
        MELRILIX.Pfx.MDS.Service.Client.ClientProfileSRDetails GetClientProfileSecondryReferenceDetails(object permissionState, System.Guid officeGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientProfileSecondryReferenceDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClie" +
            "ntProfileSecondryReferenceDetailsResponse")]
        System.IAsyncResult BeginGetClientProfileSecondryReferenceDetails(object permissionState, System.Guid officeGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientProfileSRDetails EndGetClientProfileSecondryReferenceDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllClients", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetAllClients" +
            "Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetAllClients" +
            "ValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetAllClients" +
            "SystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.ClientMinimumDetailList GetAllClients(MELRILIX.Pfx.MDS.Service.Client.ClientStatusConstant clientStatus);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllClients", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetAllClients" +
            "Response")]
        System.IAsyncResult BeginGetAllClients(MELRILIX.Pfx.MDS.Service.Client.ClientStatusConstant clientStatus, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientMinimumDetailList EndGetAllClients(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetCountryCodeForClientAddress", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetCountryC" +
            "odeForClientAddressResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetCountryC" +
            "odeForClientAddressSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetCountryC" +
            "odeForClientAddressValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        string GetCountryCodeForClientAddress(string countryCd);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetCountryCodeForClientAddress", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetCountryC" +
            "odeForClientAddressResponse")]
        System.IAsyncResult BeginGetCountryCodeForClientAddress(string countryCd, System.AsyncCallback callback, object asyncState);
        
        string EndGetCountryCodeForClientAddress(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientResponsibleStaffHistoryDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClie" +
            "ntResponsibleStaffHistoryDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClie" +
            "ntResponsibleStaffHistoryDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClie" +
            "ntResponsibleStaffHistoryDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Client.HistoricalDataForClientList GetClientResponsibleStaffHistoryDetails(System.Guid clientGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientResponsibleStaffHistoryDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClie" +
            "ntResponsibleStaffHistoryDetailsResponse")]
        System.IAsyncResult BeginGetClientResponsibleStaffHistoryDetails(System.Guid clientGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.HistoricalDataForClientList EndGetClientResponsibleStaffHistoryDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientBusinessUnitHistoryDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClie" +
            "ntBusinessUnitHistoryDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClie" +
            "ntBusinessUnitHistoryDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClie" +
            "ntBusinessUnitHistoryDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Client.HistoricalDataForClientList GetClientBusinessUnitHistoryDetails(System.Guid clientGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientBusinessUnitHistoryDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClie" +
            "ntBusinessUnitHistoryDetailsResponse")]
        System.IAsyncResult BeginGetClientBusinessUnitHistoryDetails(System.Guid clientGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.HistoricalDataForClientList EndGetClientBusinessUnitHistoryDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientOfficeHistoryDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClie" +
            "ntOfficeHistoryDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClie" +
            "ntOfficeHistoryDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClie" +
            "ntOfficeHistoryDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Client.HistoricalDataForClientList GetClientOfficeHistoryDetails(System.Guid clientGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientOfficeHistoryDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClie" +
            "ntOfficeHistoryDetailsResponse")]
        System.IAsyncResult BeginGetClientOfficeHistoryDetails(System.Guid clientGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.HistoricalDataForClientList EndGetClientOfficeHistoryDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientListForClientGroup", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tListForClientGroupResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tListForClientGroupSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tListForClientGroupValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Client.ClientMinimumDetailList GetClientListForClientGroup();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientListForClientGroup", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tListForClientGroupResponse")]
        System.IAsyncResult BeginGetClientListForClientGroup(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientMinimumDetailList EndGetClientListForClientGroup(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetOrganizationalUnitOfClient", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetOrga" +
            "nizationalUnitOfClientResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetOrga" +
            "nizationalUnitOfClientValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetOrga" +
            "nizationalUnitOfClientSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.OrganizationalDetails GetOrganizationalUnitOfClient(System.Guid clientGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetOrganizationalUnitOfClient", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetOrga" +
            "nizationalUnitOfClientResponse")]
        System.IAsyncResult BeginGetOrganizationalUnitOfClient(System.Guid clientGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.OrganizationalDetails EndGetOrganizationalUnitOfClient(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientCollectionForClientID", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tCollectionForClientIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tCollectionForClientIDSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.ClientDetailsList GetClientCollectionForClientID(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientCollectionForClientID", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tCollectionForClientIDResponse")]
        System.IAsyncResult BeginGetClientCollectionForClientID(string clientId, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientDetailsList EndGetClientCollectionForClientID(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientByClientIdAndSubId", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tByClientIdAndSubIdResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tByClientIdAndSubIdValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tByClientIdAndSubIdSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.ClientDetails GetClientByClientIdAndSubId(string clientId, string clientSubId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientByClientIdAndSubId", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tByClientIdAndSubIdResponse")]
        System.IAsyncResult BeginGetClientByClientIdAndSubId(string clientId, string clientSubId, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientDetails EndGetClientByClientIdAndSubId(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientMinimumDetailsForDM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tMinimumDetailsForDMResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tMinimumDetailsForDMSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tMinimumDetailsForDMValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Client.ClientBasicDetailsList GetClientMinimumDetailsForDM(long pageIndex, long pageSize);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientMinimumDetailsForDM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tMinimumDetailsForDMResponse")]
        System.IAsyncResult BeginGetClientMinimumDetailsForDM(long pageIndex, long pageSize, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientBasicDetailsList EndGetClientMinimumDetailsForDM(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientListPerPageValidationForDM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tListPerPageValidationForDMResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tListPerPageValidationForDMSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tListPerPageValidationForDMValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Client.ClientBasicDetailsList GetClientListPerPageValidationForDM(long pageIndex, long pageSize);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientListPerPageValidationForDM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tListPerPageValidationForDMResponse")]
        System.IAsyncResult BeginGetClientListPerPageValidationForDM(long pageIndex, long pageSize, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientBasicDetailsList EndGetClientListPerPageValidationForDM(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetCommonClientDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetCommonC" +
            "lientDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetCommonC" +
            "lientDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetCommonC" +
            "lientDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Client.ClientBasicDetailsList GetCommonClientDetails(MELRILIX.Pfx.MDS.Service.Client.guidList clientGuids);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetCommonClientDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetCommonC" +
            "lientDetailsResponse")]
        System.IAsyncResult BeginGetCommonClientDetails(MELRILIX.Pfx.MDS.Service.Client.guidList clientGuids, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientBasicDetailsList EndGetCommonClientDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientTimeStamps", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tTimeStampsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tTimeStampsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tTimeStampsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Client.ClientIdentityList GetClientTimeStamps(MELRILIX.Pfx.MDS.Service.Client.guidList clientGuids);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientTimeStamps", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tTimeStampsResponse")]
        System.IAsyncResult BeginGetClientTimeStamps(MELRILIX.Pfx.MDS.Service.Client.guidList clientGuids, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientIdentityList EndGetClientTimeStamps(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateCustomClient", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateCusto" +
            "mClientResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateCusto" +
            "mClientSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateCusto" +
            "mClientValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Client.ClientCustom CreateCustomClient(MELRILIX.Pfx.MDS.Service.Client.ClientCustom clientCustomRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateCustomClient", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateCusto" +
            "mClientResponse")]
        System.IAsyncResult BeginCreateCustomClient(MELRILIX.Pfx.MDS.Service.Client.ClientCustom clientCustomRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientCustom EndCreateCustomClient(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateCustomClient", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateCustom" +
            "ClientResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateCustom" +
            "ClientValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateCustom" +
            "ClientSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.ClientCustom UpdateCustomClient(MELRILIX.Pfx.MDS.Service.Client.ClientCustom clientCustomRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateCustomClient", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateCustom" +
            "ClientResponse")]
        System.IAsyncResult BeginUpdateCustomClient(MELRILIX.Pfx.MDS.Service.Client.ClientCustom clientCustomRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientCustom EndUpdateCustomClient(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateMultipleCustomClientSimultaneously", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Update" +
            "MultipleCustomClientSimultaneouslyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Update" +
            "MultipleCustomClientSimultaneouslyValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Update" +
            "MultipleCustomClientSimultaneouslySystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.MultiCustUpdResult UpdateMultipleCustomClientSimultaneously(MELRILIX.Pfx.MDS.Service.Client.MultipleCustomClient multipleCustomClientRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateMultipleCustomClientSimultaneously", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Update" +
            "MultipleCustomClientSimultaneouslyResponse")]
        System.IAsyncResult BeginUpdateMultipleCustomClientSimultaneously(MELRILIX.Pfx.MDS.Service.Client.MultipleCustomClient multipleCustomClientRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.MultiCustUpdResult EndUpdateMultipleCustomClientSimultaneously(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientCriteriaResults", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tCriteriaResultsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tCriteriaResultsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tCriteriaResultsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Client.ClientMinimumDetailList GetClientCriteriaResults(MELRILIX.Pfx.MDS.Service.Client.ClientMinimumDetail clientMinimumDetail);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientCriteriaResults", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tCriteriaResultsResponse")]
        System.IAsyncResult BeginGetClientCriteriaResults(MELRILIX.Pfx.MDS.Service.Client.ClientMinimumDetail clientMinimumDetail, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientMinimumDetailList EndGetClientCriteriaResults(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientListPartialSearch", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tListPartialSearchResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tListPartialSearchSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tListPartialSearchValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Client.ClientMinimumDetailList GetClientListPartialSearch(string searchString);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientListPartialSearch", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tListPartialSearchResponse")]
        System.IAsyncResult BeginGetClientListPartialSearch(string searchString, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientMinimumDetailList EndGetClientListPartialSearch(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllAvailableClientTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetAllAvai" +
            "lableClientTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetAllAvai" +
            "lableClientTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetAllAvai" +
            "lableClientTypesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Client.AvailableClientTypes GetAllAvailableClientTypes();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllAvailableClientTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetAllAvai" +
            "lableClientTypesResponse")]
        System.IAsyncResult BeginGetAllAvailableClientTypes(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.AvailableClientTypes EndGetAllAvailableClientTypes(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ConvertClientTypeOfClients", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/ConvertCli" +
            "entTypeOfClientsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/ConvertCli" +
            "entTypeOfClientsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/ConvertCli" +
            "entTypeOfClientsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Client.MultiClientTypeResult ConvertClientTypeOfClients(MELRILIX.Pfx.MDS.Service.Client.ClientTypeConversion clientTypeConversion);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ConvertClientTypeOfClients", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/ConvertCli" +
            "entTypeOfClientsResponse")]
        System.IAsyncResult BeginConvertClientTypeOfClients(MELRILIX.Pfx.MDS.Service.Client.ClientTypeConversion clientTypeConversion, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.MultiClientTypeResult EndConvertClientTypeOfClients(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllActiveClientDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetAllActi" +
            "veClientDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetAllActi" +
            "veClientDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetAllActi" +
            "veClientDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Client.ActiveClientDetailsList GetAllActiveClientDetails(out long recordCount, MELRILIX.Pfx.MDS.Service.Client.PaginationIdentity paginationIdentity, long permissionIntId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllActiveClientDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetAllActi" +
            "veClientDetailsResponse")]
        System.IAsyncResult BeginGetAllActiveClientDetails(MELRILIX.Pfx.MDS.Service.Client.PaginationIdentity paginationIdentity, long permissionIntId, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ActiveClientDetailsList EndGetAllActiveClientDetails(out long recordCount, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetResponsibleStaffs", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetResponsi" +
            "bleStaffsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetResponsi" +
            "bleStaffsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetResponsi" +
            "bleStaffsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.MobileResponsibleStaffList GetResponsibleStaffs(System.Guid clientGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetResponsibleStaffs", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetResponsi" +
            "bleStaffsResponse")]
        System.IAsyncResult BeginGetResponsibleStaffs(System.Guid clientGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.MobileResponsibleStaffList EndGetResponsibleStaffs(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ManageClientResponsibleStaffAssignments", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Manage" +
            "ClientResponsibleStaffAssignmentsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Manage" +
            "ClientResponsibleStaffAssignmentsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Manage" +
            "ClientResponsibleStaffAssignmentsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.ClientResponsibleStaffAssignmentResponseObject ManageClientResponsibleStaffAssignments(System.Collections.Generic.List<MELRILIX.Pfx.MDS.Service.Client.ClientResponsibleStaffAssignmentRequestObject> clientResponsibleStaffAssignmentRequestObject);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ManageClientResponsibleStaffAssignments", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Manage" +
            "ClientResponsibleStaffAssignmentsResponse")]
        System.IAsyncResult BeginManageClientResponsibleStaffAssignments(System.Collections.Generic.List<MELRILIX.Pfx.MDS.Service.Client.ClientResponsibleStaffAssignmentRequestObject> clientResponsibleStaffAssignmentRequestObject, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientResponsibleStaffAssignmentResponseObject EndManageClientResponsibleStaffAssignments(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetCRSForDashboardPane", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetCRSForD" +
            "ashboardPaneResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetCRSForD" +
            "ashboardPaneValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetCRSForD" +
            "ashboardPaneSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.MobileResponsibleStaffList GetCRSForDashboardPane(System.Guid clientGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetCRSForDashboardPane", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetCRSForD" +
            "ashboardPaneResponse")]
        System.IAsyncResult BeginGetCRSForDashboardPane(System.Guid clientGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.MobileResponsibleStaffList EndGetCRSForDashboardPane(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ManageMobileClient", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/ManageMobile" +
            "ClientResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/ManageMobile" +
            "ClientSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/ManageMobile" +
            "ClientValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.TransactionFlowAttribute(System.ServiceModel.TransactionFlowOption.Allowed)]
        byte[] ManageMobileClient(MELRILIX.Pfx.MDS.Service.Client.MobileClientDetails client);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ManageMobileClient", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/ManageMobile" +
            "ClientResponse")]
        System.IAsyncResult BeginManageMobileClient(MELRILIX.Pfx.MDS.Service.Client.MobileClientDetails client, System.AsyncCallback callback, object asyncState);
        
        byte[] EndManageMobileClient(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetFavoriteClients", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetFavorite" +
            "ClientsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetFavorite" +
            "ClientsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetFavorite" +
            "ClientsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Client.FavoriteClientList GetFavoriteClients(MELRILIX.Pfx.MDS.Service.Client.PaginationIdentity paginationIdentity, out long recordCount);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetFavoriteClients", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetFavorite" +
            "ClientsResponse")]
        System.IAsyncResult BeginGetFavoriteClients(MELRILIX.Pfx.MDS.Service.Client.PaginationIdentity paginationIdentity, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.FavoriteClientList EndGetFavoriteClients(out long recordCount, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ManageFavoriteClients", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/ManageFavori" +
            "teClientsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/ManageFavori" +
            "teClientsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/ManageFavori" +
            "teClientsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.TransactionFlowAttribute(System.ServiceModel.TransactionFlowOption.Allowed)]
        bool ManageFavoriteClients(MELRILIX.Pfx.MDS.Service.Client.FavoriteClientList favoriteClientList);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ManageFavoriteClients", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/ManageFavori" +
            "teClientsResponse")]
        System.IAsyncResult BeginManageFavoriteClients(MELRILIX.Pfx.MDS.Service.Client.FavoriteClientList favoriteClientList, System.AsyncCallback callback, object asyncState);
        
        bool EndManageFavoriteClients(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateClientIndividual", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateClien" +
            "tIndividualResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateClien" +
            "tIndividualValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateClien" +
            "tIndividualSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.TransactionFlowAttribute(System.ServiceModel.TransactionFlowOption.Allowed)]
        MELRILIX.Pfx.MDS.Service.Client.ClientIndividual CreateClientIndividual(MELRILIX.Pfx.MDS.Service.Client.ClientIndividual clientRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateClientIndividual", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateClien" +
            "tIndividualResponse")]
        System.IAsyncResult BeginCreateClientIndividual(MELRILIX.Pfx.MDS.Service.Client.ClientIndividual clientRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientIndividual EndCreateClientIndividual(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateClientIndividual", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateClient" +
            "IndividualResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateClient" +
            "IndividualSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateClient" +
            "IndividualValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.TransactionFlowAttribute(System.ServiceModel.TransactionFlowOption.Allowed)]
        MELRILIX.Pfx.MDS.Service.Client.ClientIndividual UpdateClientIndividual(MELRILIX.Pfx.MDS.Service.Client.ClientIndividual clientIndividualRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateClientIndividual", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateClient" +
            "IndividualResponse")]
        System.IAsyncResult BeginUpdateClientIndividual(MELRILIX.Pfx.MDS.Service.Client.ClientIndividual clientIndividualRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientIndividual EndUpdateClientIndividual(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateClientIndividualBaseInfo", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateClient" +
            "IndividualBaseInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateClient" +
            "IndividualBaseInfoSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateClient" +
            "IndividualBaseInfoValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.TransactionFlowAttribute(System.ServiceModel.TransactionFlowOption.Allowed)]
        MELRILIX.Pfx.MDS.Service.Client.ClientIndividualBaseInfo UpdateClientIndividualBaseInfo(MELRILIX.Pfx.MDS.Service.Client.ClientIndividualBaseInfo clientIndividualRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateClientIndividualBaseInfo", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateClient" +
            "IndividualBaseInfoResponse")]
        System.IAsyncResult BeginUpdateClientIndividualBaseInfo(MELRILIX.Pfx.MDS.Service.Client.ClientIndividualBaseInfo clientIndividualRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientIndividualBaseInfo EndUpdateClientIndividualBaseInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="IsValidClientCorpDocOP", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/IsValidCli" +
            "entCorpDocOPResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/IsValidCli" +
            "entCorpDocOPSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/IsValidCli" +
            "entCorpDocOPValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.TransactionFlowAttribute(System.ServiceModel.TransactionFlowOption.Allowed)]
        bool IsValidClientCorpDocOP(MELRILIX.Pfx.MDS.Service.Client.ClientCorp clientCorpRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="IsValidClientIndividualDocOP", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/IsValidCli" +
            "entIndividualDocOPResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/IsValidCli" +
            "entIndividualDocOPSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/IsValidCli" +
            "entIndividualDocOPValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.TransactionFlowAttribute(System.ServiceModel.TransactionFlowOption.Allowed)]
        bool IsValidClientIndividualDocOP(MELRILIX.Pfx.MDS.Service.Client.ClientIndividual clientIndividualRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="IsValidClientPartnershipDocOP", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/IsValidCli" +
            "entPartnershipDocOPResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/IsValidCli" +
            "entPartnershipDocOPSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/IsValidCli" +
            "entPartnershipDocOPValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.TransactionFlowAttribute(System.ServiceModel.TransactionFlowOption.Allowed)]
        bool IsValidClientPartnershipDocOP(MELRILIX.Pfx.MDS.Service.Client.ClientPartnership clientPartnershipRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="IsValidClientFiduciaryDocOP", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/IsValidCli" +
            "entFiduciaryDocOPResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/IsValidCli" +
            "entFiduciaryDocOPSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/IsValidCli" +
            "entFiduciaryDocOPValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.TransactionFlowAttribute(System.ServiceModel.TransactionFlowOption.Allowed)]
        bool IsValidClientFiduciaryDocOP(MELRILIX.Pfx.MDS.Service.Client.ClientFiduciary clientFiduciaryRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="IsValidClientNonProfitDocOP", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/IsValidCli" +
            "entNonProfitDocOPResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/IsValidCli" +
            "entNonProfitDocOPSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/IsValidCli" +
            "entNonProfitDocOPValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.TransactionFlowAttribute(System.ServiceModel.TransactionFlowOption.Allowed)]
        bool IsValidClientNonProfitDocOP(MELRILIX.Pfx.MDS.Service.Client.ClientExemptOrganization clientExemptOrganizationRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="IsValidClientEmployeePlanDocOP", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/IsValidCli" +
            "entEmployeePlanDocOPResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/IsValidCli" +
            "entEmployeePlanDocOPSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/IsValidCli" +
            "entEmployeePlanDocOPValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.TransactionFlowAttribute(System.ServiceModel.TransactionFlowOption.Allowed)]
        bool IsValidClientEmployeePlanDocOP(MELRILIX.Pfx.MDS.Service.Client.ClientEmployeePlan clientEmployeePlanRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="IsValidClientSoleProprietorshipDocOP", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/IsValidCli" +
            "entSoleProprietorshipDocOPResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/IsValidCli" +
            "entSoleProprietorshipDocOPSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/IsValidCli" +
            "entSoleProprietorshipDocOPValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.TransactionFlowAttribute(System.ServiceModel.TransactionFlowOption.Allowed)]
        bool IsValidClientSoleProprietorshipDocOP(MELRILIX.Pfx.MDS.Service.Client.ClientSoleProprietorship clientSoleProprietorshipRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="IsValidClientCustomDocOP", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/IsValidCli" +
            "entCustomDocOPResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/IsValidCli" +
            "entCustomDocOPSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/IsValidCli" +
            "entCustomDocOPValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.TransactionFlowAttribute(System.ServiceModel.TransactionFlowOption.Allowed)]
        bool IsValidClientCustomDocOP(MELRILIX.Pfx.MDS.Service.Client.ClientCustom clientCustomRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateMultipleClientIndividualSimultaneously", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Update" +
            "MultipleClientIndividualSimultaneouslyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Update" +
            "MultipleClientIndividualSimultaneouslyValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Update" +
            "MultipleClientIndividualSimultaneouslySystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.MultiIndUpdResult UpdateMultipleClientIndividualSimultaneously(MELRILIX.Pfx.MDS.Service.Client.MultipleClientIndividual multipleClientIndividualRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateMultipleClientIndividualSimultaneously", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Update" +
            "MultipleClientIndividualSimultaneouslyResponse")]
        System.IAsyncResult BeginUpdateMultipleClientIndividualSimultaneously(MELRILIX.Pfx.MDS.Service.Client.MultipleClientIndividual multipleClientIndividualRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.MultiIndUpdResult EndUpdateMultipleClientIndividualSimultaneously(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateMultipleClientIndividual", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Create" +
            "MultipleClientIndividualResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Create" +
            "MultipleClientIndividualValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Create" +
            "MultipleClientIndividualSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.ClientIndividualList CreateMultipleClientIndividual(MELRILIX.Pfx.MDS.Service.Client.ClientIndividualList clientIndividualList);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateMultipleClientIndividual", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Create" +
            "MultipleClientIndividualResponse")]
        System.IAsyncResult BeginCreateMultipleClientIndividual(MELRILIX.Pfx.MDS.Service.Client.ClientIndividualList clientIndividualList, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientIndividualList EndCreateMultipleClientIndividual(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateClientCorp", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateClient" +
            "CorpResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateClient" +
            "CorpValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateClient" +
            "CorpSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.ClientCorp CreateClientCorp(MELRILIX.Pfx.MDS.Service.Client.ClientCorp clientCorpRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateClientCorp", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateClient" +
            "CorpResponse")]
        System.IAsyncResult BeginCreateClientCorp(MELRILIX.Pfx.MDS.Service.Client.ClientCorp clientCorpRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientCorp EndCreateClientCorp(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateClientCorp", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateClient" +
            "CorpResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateClient" +
            "CorpValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateClient" +
            "CorpSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.ClientCorp UpdateClientCorp(MELRILIX.Pfx.MDS.Service.Client.ClientCorp clientCorpRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateClientCorp", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateClient" +
            "CorpResponse")]
        System.IAsyncResult BeginUpdateClientCorp(MELRILIX.Pfx.MDS.Service.Client.ClientCorp clientCorpRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientCorp EndUpdateClientCorp(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateMultipleClientCorpSimultaneously", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Update" +
            "MultipleClientCorpSimultaneouslyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Update" +
            "MultipleClientCorpSimultaneouslyValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Update" +
            "MultipleClientCorpSimultaneouslySystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.MultiCorpUpdResult UpdateMultipleClientCorpSimultaneously(MELRILIX.Pfx.MDS.Service.Client.MultipleClientCorp multipleClientCorpRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateMultipleClientCorpSimultaneously", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Update" +
            "MultipleClientCorpSimultaneouslyResponse")]
        System.IAsyncResult BeginUpdateMultipleClientCorpSimultaneously(MELRILIX.Pfx.MDS.Service.Client.MultipleClientCorp multipleClientCorpRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.MultiCorpUpdResult EndUpdateMultipleClientCorpSimultaneously(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateMultipleClientCorp", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateMulti" +
            "pleClientCorpResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateMulti" +
            "pleClientCorpSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateMulti" +
            "pleClientCorpValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Client.ClientCorpList CreateMultipleClientCorp(MELRILIX.Pfx.MDS.Service.Client.ClientCorpList clientCorpList);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateMultipleClientCorp", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateMulti" +
            "pleClientCorpResponse")]
        System.IAsyncResult BeginCreateMultipleClientCorp(MELRILIX.Pfx.MDS.Service.Client.ClientCorpList clientCorpList, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientCorpList EndCreateMultipleClientCorp(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateClientPartnership", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateClien" +
            "tPartnershipResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateClien" +
            "tPartnershipValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateClien" +
            "tPartnershipSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.ClientPartnership CreateClientPartnership(MELRILIX.Pfx.MDS.Service.Client.ClientPartnership clientPartnershipRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateClientPartnership", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateClien" +
            "tPartnershipResponse")]
        System.IAsyncResult BeginCreateClientPartnership(MELRILIX.Pfx.MDS.Service.Client.ClientPartnership clientPartnershipRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientPartnership EndCreateClientPartnership(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateClientPartnership", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateClien" +
            "tPartnershipResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateClien" +
            "tPartnershipValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateClien" +
            "tPartnershipSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.ClientPartnership UpdateClientPartnership(MELRILIX.Pfx.MDS.Service.Client.ClientPartnership clientPartnershipRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateClientPartnership", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateClien" +
            "tPartnershipResponse")]
        System.IAsyncResult BeginUpdateClientPartnership(MELRILIX.Pfx.MDS.Service.Client.ClientPartnership clientPartnershipRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientPartnership EndUpdateClientPartnership(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateMultipleClientPartnershipSimultaneously", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Updat" +
            "eMultipleClientPartnershipSimultaneouslyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Updat" +
            "eMultipleClientPartnershipSimultaneouslySystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Updat" +
            "eMultipleClientPartnershipSimultaneouslyValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Client.MultiParUpdResult UpdateMultipleClientPartnershipSimultaneously(MELRILIX.Pfx.MDS.Service.Client.MultipleClientPartnership multipleClientPartnershipRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateMultipleClientPartnershipSimultaneously", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Updat" +
            "eMultipleClientPartnershipSimultaneouslyResponse")]
        System.IAsyncResult BeginUpdateMultipleClientPartnershipSimultaneously(MELRILIX.Pfx.MDS.Service.Client.MultipleClientPartnership multipleClientPartnershipRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.MultiParUpdResult EndUpdateMultipleClientPartnershipSimultaneously(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateMultipleClientPartnership", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateM" +
            "ultipleClientPartnershipResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateM" +
            "ultipleClientPartnershipValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateM" +
            "ultipleClientPartnershipSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.ClientPartnershipList CreateMultipleClientPartnership(MELRILIX.Pfx.MDS.Service.Client.ClientPartnershipList clientPartnershipList);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateMultipleClientPartnership", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateM" +
            "ultipleClientPartnershipResponse")]
        System.IAsyncResult BeginCreateMultipleClientPartnership(MELRILIX.Pfx.MDS.Service.Client.ClientPartnershipList clientPartnershipList, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientPartnershipList EndCreateMultipleClientPartnership(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateClientFiduciary", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateClien" +
            "tFiduciaryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateClien" +
            "tFiduciaryValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateClien" +
            "tFiduciarySystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.ClientFiduciary CreateClientFiduciary(MELRILIX.Pfx.MDS.Service.Client.ClientFiduciary clientFiduciaryRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateClientFiduciary", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateClien" +
            "tFiduciaryResponse")]
        System.IAsyncResult BeginCreateClientFiduciary(MELRILIX.Pfx.MDS.Service.Client.ClientFiduciary clientFiduciaryRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientFiduciary EndCreateClientFiduciary(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateClientFiduciary", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateClien" +
            "tFiduciaryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateClien" +
            "tFiduciaryValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateClien" +
            "tFiduciarySystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.ClientFiduciary UpdateClientFiduciary(MELRILIX.Pfx.MDS.Service.Client.ClientFiduciary clientFiduciaryRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateClientFiduciary", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateClien" +
            "tFiduciaryResponse")]
        System.IAsyncResult BeginUpdateClientFiduciary(MELRILIX.Pfx.MDS.Service.Client.ClientFiduciary clientFiduciaryRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientFiduciary EndUpdateClientFiduciary(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateMultipleClientFiduciarySimultaneously", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Upd" +
            "ateMultipleClientFiduciarySimultaneouslyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Upd" +
            "ateMultipleClientFiduciarySimultaneouslyValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Upd" +
            "ateMultipleClientFiduciarySimultaneouslySystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.MultiFidUpdResult UpdateMultipleClientFiduciarySimultaneously(MELRILIX.Pfx.MDS.Service.Client.MultipleClientFiduciary multipleClientFiduciaryRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateMultipleClientFiduciarySimultaneously", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Upd" +
            "ateMultipleClientFiduciarySimultaneouslyResponse")]
        System.IAsyncResult BeginUpdateMultipleClientFiduciarySimultaneously(MELRILIX.Pfx.MDS.Service.Client.MultipleClientFiduciary multipleClientFiduciaryRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.MultiFidUpdResult EndUpdateMultipleClientFiduciarySimultaneously(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateMultipleClientFiduciary", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateMu" +
            "ltipleClientFiduciaryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateMu" +
            "ltipleClientFiduciaryValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateMu" +
            "ltipleClientFiduciarySystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.ClientFiduciaryList CreateMultipleClientFiduciary(MELRILIX.Pfx.MDS.Service.Client.ClientFiduciaryList clientFiduciaryList);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateMultipleClientFiduciary", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateMu" +
            "ltipleClientFiduciaryResponse")]
        System.IAsyncResult BeginCreateMultipleClientFiduciary(MELRILIX.Pfx.MDS.Service.Client.ClientFiduciaryList clientFiduciaryList, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientFiduciaryList EndCreateMultipleClientFiduciary(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateClientNonProfit", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateClien" +
            "tNonProfitResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateClien" +
            "tNonProfitValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateClien" +
            "tNonProfitSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.ClientExemptOrganization CreateClientNonProfit(MELRILIX.Pfx.MDS.Service.Client.ClientExemptOrganization clientExemptOrganizationRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateClientNonProfit", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateClien" +
            "tNonProfitResponse")]
        System.IAsyncResult BeginCreateClientNonProfit(MELRILIX.Pfx.MDS.Service.Client.ClientExemptOrganization clientExemptOrganizationRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientExemptOrganization EndCreateClientNonProfit(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateClientNonProfit", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateClien" +
            "tNonProfitResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateClien" +
            "tNonProfitValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateClien" +
            "tNonProfitSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.ClientExemptOrganization UpdateClientNonProfit(MELRILIX.Pfx.MDS.Service.Client.ClientExemptOrganization clientExemptOrganization);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateClientNonProfit", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateClien" +
            "tNonProfitResponse")]
        System.IAsyncResult BeginUpdateClientNonProfit(MELRILIX.Pfx.MDS.Service.Client.ClientExemptOrganization clientExemptOrganization, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientExemptOrganization EndUpdateClientNonProfit(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateMultipleClientNonProfitSimultaneously", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Upda" +
            "teMultipleClientNonProfitSimultaneouslyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Upda" +
            "teMultipleClientNonProfitSimultaneouslyValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Upda" +
            "teMultipleClientNonProfitSimultaneouslySystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.MultiExemUpdResult UpdateMultipleClientNonProfitSimultaneously(MELRILIX.Pfx.MDS.Service.Client.MultipleClientExemptOrganization multipleClientExemptOrganizationRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateMultipleClientNonProfitSimultaneously", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Upda" +
            "teMultipleClientNonProfitSimultaneouslyResponse")]
        System.IAsyncResult BeginUpdateMultipleClientNonProfitSimultaneously(MELRILIX.Pfx.MDS.Service.Client.MultipleClientExemptOrganization multipleClientExemptOrganizationRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.MultiExemUpdResult EndUpdateMultipleClientNonProfitSimultaneously(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateMultipleClientNonProfit", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateMu" +
            "ltipleClientNonProfitResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateMu" +
            "ltipleClientNonProfitValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateMu" +
            "ltipleClientNonProfitSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.ClientExemptOrganizationList CreateMultipleClientNonProfit(MELRILIX.Pfx.MDS.Service.Client.ClientExemptOrganizationList clientExemptOrganizationList);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateMultipleClientNonProfit", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateMu" +
            "ltipleClientNonProfitResponse")]
        System.IAsyncResult BeginCreateMultipleClientNonProfit(MELRILIX.Pfx.MDS.Service.Client.ClientExemptOrganizationList clientExemptOrganizationList, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientExemptOrganizationList EndCreateMultipleClientNonProfit(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateClientEmployeePlan", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateClien" +
            "tEmployeePlanResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateClien" +
            "tEmployeePlanValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateClien" +
            "tEmployeePlanSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.ClientEmployeePlan CreateClientEmployeePlan(MELRILIX.Pfx.MDS.Service.Client.ClientEmployeePlan clientEmployeePlanRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateClientEmployeePlan", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateClien" +
            "tEmployeePlanResponse")]
        System.IAsyncResult BeginCreateClientEmployeePlan(MELRILIX.Pfx.MDS.Service.Client.ClientEmployeePlan clientEmployeePlanRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientEmployeePlan EndCreateClientEmployeePlan(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateClientEmployeePlan", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateClien" +
            "tEmployeePlanResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateClien" +
            "tEmployeePlanValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateClien" +
            "tEmployeePlanSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.ClientEmployeePlan UpdateClientEmployeePlan(MELRILIX.Pfx.MDS.Service.Client.ClientEmployeePlan clientEmployeePlanRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateClientEmployeePlan", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateClien" +
            "tEmployeePlanResponse")]
        System.IAsyncResult BeginUpdateClientEmployeePlan(MELRILIX.Pfx.MDS.Service.Client.ClientEmployeePlan clientEmployeePlanRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientEmployeePlan EndUpdateClientEmployeePlan(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateMultipleClientEmployeePlanSimultaneously", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Upd" +
            "ateMultipleClientEmployeePlanSimultaneouslyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Upd" +
            "ateMultipleClientEmployeePlanSimultaneouslyValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Upd" +
            "ateMultipleClientEmployeePlanSimultaneouslySystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.MultiEmpUpdResult UpdateMultipleClientEmployeePlanSimultaneously(MELRILIX.Pfx.MDS.Service.Client.MultipleClientEmployeePlan multipleClientEmployeePlanRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateMultipleClientEmployeePlanSimultaneously", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Upd" +
            "ateMultipleClientEmployeePlanSimultaneouslyResponse")]
        System.IAsyncResult BeginUpdateMultipleClientEmployeePlanSimultaneously(MELRILIX.Pfx.MDS.Service.Client.MultipleClientEmployeePlan multipleClientEmployeePlanRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.MultiEmpUpdResult EndUpdateMultipleClientEmployeePlanSimultaneously(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateMultipleClientEmployeePlan", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateMu" +
            "ltipleClientEmployeePlanResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateMu" +
            "ltipleClientEmployeePlanValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateMu" +
            "ltipleClientEmployeePlanSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.ClientEmployeePlanList CreateMultipleClientEmployeePlan(MELRILIX.Pfx.MDS.Service.Client.ClientEmployeePlanList clientEmployeePlanList);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateMultipleClientEmployeePlan", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateMu" +
            "ltipleClientEmployeePlanResponse")]
        System.IAsyncResult BeginCreateMultipleClientEmployeePlan(MELRILIX.Pfx.MDS.Service.Client.ClientEmployeePlanList clientEmployeePlanList, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientEmployeePlanList EndCreateMultipleClientEmployeePlan(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateClientSoleProprietorship", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateClien" +
            "tSoleProprietorshipResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateClien" +
            "tSoleProprietorshipValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateClien" +
            "tSoleProprietorshipSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.ClientSoleProprietorship CreateClientSoleProprietorship(MELRILIX.Pfx.MDS.Service.Client.ClientSoleProprietorship clientSoleProprietorshipRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateClientSoleProprietorship", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/CreateClien" +
            "tSoleProprietorshipResponse")]
        System.IAsyncResult BeginCreateClientSoleProprietorship(MELRILIX.Pfx.MDS.Service.Client.ClientSoleProprietorship clientSoleProprietorshipRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientSoleProprietorship EndCreateClientSoleProprietorship(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateClientSoleProprietorship", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateClien" +
            "tSoleProprietorshipResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateClien" +
            "tSoleProprietorshipValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateClien" +
            "tSoleProprietorshipSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.ClientSoleProprietorship UpdateClientSoleProprietorship(MELRILIX.Pfx.MDS.Service.Client.ClientSoleProprietorship clientSoleProprietorshipRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateClientSoleProprietorship", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/UpdateClien" +
            "tSoleProprietorshipResponse")]
        System.IAsyncResult BeginUpdateClientSoleProprietorship(MELRILIX.Pfx.MDS.Service.Client.ClientSoleProprietorship clientSoleProprietorshipRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientSoleProprietorship EndUpdateClientSoleProprietorship(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateMultipleClientSoleProprietorshipSimultaneously", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Upda" +
            "teMultipleClientSoleProprietorshipSimultaneouslyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Upda" +
            "teMultipleClientSoleProprietorshipSimultaneouslyValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Upda" +
            "teMultipleClientSoleProprietorshipSimultaneouslySystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.MultiSolUpdResult UpdateMultipleClientSoleProprietorshipSimultaneously(MELRILIX.Pfx.MDS.Service.Client.MultipleClientSoleProprietorship multipleClientSoleProprietorshipRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateMultipleClientSoleProprietorshipSimultaneously", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Upda" +
            "teMultipleClientSoleProprietorshipSimultaneouslyResponse")]
        System.IAsyncResult BeginUpdateMultipleClientSoleProprietorshipSimultaneously(MELRILIX.Pfx.MDS.Service.Client.MultipleClientSoleProprietorship multipleClientSoleProprietorshipRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.MultiSolUpdResult EndUpdateMultipleClientSoleProprietorshipSimultaneously(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateMultipleClientSoleProprietorship", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Creat" +
            "eMultipleClientSoleProprietorshipResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Creat" +
            "eMultipleClientSoleProprietorshipValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Creat" +
            "eMultipleClientSoleProprietorshipSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.ClientSoleProprietorshipList CreateMultipleClientSoleProprietorship(MELRILIX.Pfx.MDS.Service.Client.ClientSoleProprietorshipList clientSoleProprietorshipList);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateMultipleClientSoleProprietorship", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/Creat" +
            "eMultipleClientSoleProprietorshipResponse")]
        System.IAsyncResult BeginCreateMultipleClientSoleProprietorship(MELRILIX.Pfx.MDS.Service.Client.ClientSoleProprietorshipList clientSoleProprietorshipList, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientSoleProprietorshipList EndCreateMultipleClientSoleProprietorship(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClientD" +
            "etailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClientD" +
            "etailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClientD" +
            "etailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.TransactionFlowAttribute(System.ServiceModel.TransactionFlowOption.Allowed)]
        MELRILIX.Pfx.MDS.Service.Client.ClientDetails GetClientDetails(System.Guid clientGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClientD" +
            "etailsResponse")]
        System.IAsyncResult BeginGetClientDetails(System.Guid clientGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientDetails EndGetClientDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientDetailsForFAM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClientD" +
            "etailsForFAMResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClientD" +
            "etailsForFAMValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClientD" +
            "etailsForFAMSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.TransactionFlowAttribute(System.ServiceModel.TransactionFlowOption.Allowed)]
        MELRILIX.Pfx.MDS.Service.Client.ClientDetails GetClientDetailsForFAM(System.Guid clientGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientDetailsForFAM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClientD" +
            "etailsForFAMResponse")]
        System.IAsyncResult BeginGetClientDetailsForFAM(System.Guid clientGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientDetails EndGetClientDetailsForFAM(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientDetailsForTax", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClientD" +
            "etailsForTaxResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClientD" +
            "etailsForTaxValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClientD" +
            "etailsForTaxSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.TransactionFlowAttribute(System.ServiceModel.TransactionFlowOption.Allowed)]
        MELRILIX.Pfx.MDS.Service.Client.ClientDetails GetClientDetailsForTax(System.Guid clientGuid, System.Guid workObjectGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientDetailsForTax", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClientD" +
            "etailsForTaxResponse")]
        System.IAsyncResult BeginGetClientDetailsForTax(System.Guid clientGuid, System.Guid workObjectGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientDetails EndGetClientDetailsForTax(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="IsDuplicateClient", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/IsDuplicate" +
            "ClientResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/IsDuplicate" +
            "ClientValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/IsDuplicate" +
            "ClientSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        bool IsDuplicateClient(string clientID, string clientSubID);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="IsDuplicateClient", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/IsDuplicate" +
            "ClientResponse")]
        System.IAsyncResult BeginIsDuplicateClient(string clientID, string clientSubID, System.AsyncCallback callback, object asyncState);
        
        bool EndIsDuplicateClient(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllActiveClients", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetAllActiv" +
            "eClientsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetAllActiv" +
            "eClientsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetAllActiv" +
            "eClientsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.ClientBaseList GetAllActiveClients();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllActiveClients", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetAllActiv" +
            "eClientsResponse")]
        System.IAsyncResult BeginGetAllActiveClients(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientBaseList EndGetAllActiveClients(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllActiveClientsByPermission", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetAllActiv" +
            "eClientsByPermissionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetAllActiv" +
            "eClientsByPermissionValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetAllActiv" +
            "eClientsByPermissionSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.ClientBaseList GetAllActiveClientsByPermission(long permissionId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllActiveClientsByPermission", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetAllActiv" +
            "eClientsByPermissionResponse")]
        System.IAsyncResult BeginGetAllActiveClientsByPermission(long permissionId, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientBaseList EndGetAllActiveClientsByPermission(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetPrimaryClientDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetPrimaryC" +
            "lientDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetPrimaryC" +
            "lientDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetPrimaryC" +
            "lientDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.ClientBase GetPrimaryClientDetails(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetPrimaryClientDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetPrimaryC" +
            "lientDetailsResponse")]
        System.IAsyncResult BeginGetPrimaryClientDetails(string clientId, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientBase EndGetPrimaryClientDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientDetailsByClientIdAndSubId", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tDetailsByClientIdAndSubIdResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tDetailsByClientIdAndSubIdValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tDetailsByClientIdAndSubIdSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Client.ClientBase GetClientDetailsByClientIdAndSubId(string clientId, string clientSubId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientDetailsByClientIdAndSubId", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetClien" +
            "tDetailsByClientIdAndSubIdResponse")]
        System.IAsyncResult BeginGetClientDetailsByClientIdAndSubId(string clientId, string clientSubId, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.ClientBase EndGetClientDetailsByClientIdAndSubId(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetOfficeListForClient", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetOfficeL" +
            "istForClientResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetOfficeL" +
            "istForClientSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmAddressType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmDefaultSetup))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.InstantMessenger))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmPhoneType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MultipleClientIndividual))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmInstantMessengerProvider))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientMinimumDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.EditMultipleClient))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.OrganizationalDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MultipleClientPartnership))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.IdentificationNumberType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientProfileAdminRefDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientClass))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientFiduciary))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientStaffAssignment))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ResponsibleStaff))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientSoleProprietorship))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientExemptOrganization))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MultipleClientExemptOrganization))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientProfileSRDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.BasePhone))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientIdentity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientStatusConstant))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ServiceHealth))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.Email))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.Phone))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.OfficeBusinessUnit))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MultipleClientFiduciary))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientBaseList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.CustomDetailsList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientStaffAssignmentList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ResponsibleStaffList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientMinimumDetailList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmAddressTypeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmPhoneTypeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmEmailTypeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmInstantMessengerTypeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmInstantMessengerProviderList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmLineOfBusinessList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmPrimaryServiceTypeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmClientStaffAssignmentList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.SimpleStaffBaseList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientTypeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientClassList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientStatusList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmOfficeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.AddressList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.PhoneList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.BusinessUnitList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.OfficeBusinessUnitList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.stringList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.BasicBusinessUnitList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.IdentificationNumberTypeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.HistoricalDataForClientList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientDetailsList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.EmailList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.InstantMessengerList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.EmployeePlanSubEntityDetailList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientBasicDetailsList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.guidList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientIdentityList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmCustomClientTypeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmCustomClientSubTypeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientLookupDataList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ActiveClientDetailsList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientIndividualList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientCorpList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientPartnershipList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientFiduciaryList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientExemptOrganizationList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientEmployeePlanList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientSoleProprietorshipList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientPartnership))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmInstantMessengerType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.Address))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmClientStaffAssignment))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientBasicDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ActiveClientDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MultipleClientSoleProprietorship))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.BasicBusinessUnit))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFaultContract))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.EntityObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.CustomDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientIndividual))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmEmailType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.BusinessUnit))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.SimpleStaffBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmCustomClientSubType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmCustomClientType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MultipleClientCorp))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationDetail[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientProfileDefaultsAndPRDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientCorp))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.BaseEmail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.BaseAddress))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.EmployeePlanSubEntityDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MultipleClientEmployeePlan))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmLineOfBusiness))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientEmployeePlan))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmPrimaryServiceType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientCustom))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MultipleCustomClient))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.AvailableClientTypes))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientTypeConversion))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientLookupData))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.LuEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.PaginationIdentity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.HistoricalDataForClient))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmOffice))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.CommonClient))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.PermissionState))]
        MELRILIX.Pfx.MDS.Service.Client.FirmOfficeList GetOfficeListForClient(object permissionState);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetOfficeListForClient", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetOfficeL" +
            "istForClientResponse")]
        System.IAsyncResult BeginGetOfficeListForClient(object permissionState, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.FirmOfficeList EndGetOfficeListForClient(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetBusinessUnitForClient", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetBusine" +
            "ssUnitForClientResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetBusine" +
            "ssUnitForClientSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetBusine" +
            "ssUnitForClientValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmAddressType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmDefaultSetup))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.InstantMessenger))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmPhoneType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MultipleClientIndividual))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmInstantMessengerProvider))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientMinimumDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.EditMultipleClient))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.OrganizationalDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MultipleClientPartnership))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.IdentificationNumberType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientProfileAdminRefDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientClass))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientFiduciary))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientStaffAssignment))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ResponsibleStaff))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientSoleProprietorship))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientExemptOrganization))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MultipleClientExemptOrganization))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientProfileSRDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.BasePhone))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientIdentity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientStatusConstant))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ServiceHealth))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.Email))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.Phone))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.OfficeBusinessUnit))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MultipleClientFiduciary))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientBaseList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.CustomDetailsList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientStaffAssignmentList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ResponsibleStaffList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientMinimumDetailList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmAddressTypeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmPhoneTypeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmEmailTypeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmInstantMessengerTypeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmInstantMessengerProviderList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmLineOfBusinessList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmPrimaryServiceTypeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmClientStaffAssignmentList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.SimpleStaffBaseList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientTypeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientClassList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientStatusList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmOfficeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.AddressList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.PhoneList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.BusinessUnitList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.OfficeBusinessUnitList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.stringList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.BasicBusinessUnitList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.IdentificationNumberTypeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.HistoricalDataForClientList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientDetailsList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.EmailList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.InstantMessengerList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.EmployeePlanSubEntityDetailList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientBasicDetailsList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.guidList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientIdentityList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmCustomClientTypeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmCustomClientSubTypeList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientLookupDataList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ActiveClientDetailsList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientIndividualList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientCorpList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientPartnershipList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientFiduciaryList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientExemptOrganizationList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientEmployeePlanList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientSoleProprietorshipList))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientPartnership))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmInstantMessengerType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.Address))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmClientStaffAssignment))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientBasicDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ActiveClientDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MultipleClientSoleProprietorship))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.BasicBusinessUnit))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFaultContract))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.EntityObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.CustomDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientIndividual))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmEmailType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.BusinessUnit))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.SimpleStaffBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmCustomClientSubType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmCustomClientType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MultipleClientCorp))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationDetail[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientProfileDefaultsAndPRDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientCorp))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.BaseEmail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.BaseAddress))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.EmployeePlanSubEntityDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MultipleClientEmployeePlan))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmLineOfBusiness))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientEmployeePlan))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmPrimaryServiceType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientCustom))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MultipleCustomClient))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.AvailableClientTypes))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientTypeConversion))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientLookupData))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.LuEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.PaginationIdentity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.HistoricalDataForClient))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmOffice))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.CommonClient))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.PermissionState))]
        MELRILIX.Pfx.MDS.Service.Client.BasicBusinessUnitList GetBusinessUnitForClient(System.Guid officeGuid, object permissionState);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetBusinessUnitForClient", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientService/ClientService/GetBusine" +
            "ssUnitForClientResponse")]
        System.IAsyncResult BeginGetBusinessUnitForClient(System.Guid officeGuid, object permissionState, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Client.BasicBusinessUnitList EndGetBusinessUnitForClient(System.IAsyncResult result);
        
        MELRILIX.Pfx.MDS.Service.Client.FormattedSpouseName GetFormattedSpouseName(string spouseFirstName, string spouseLastName);
    }
}
