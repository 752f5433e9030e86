namespace MELRILIX.Pfx.MDS.Service.Firm {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService", ConfigurationName="MELRILIX.Pfx.MDS.Service.Firm.FirmService")]
    public interface FirmService {
        
        [System.ServiceModel.OperationContractAttribute(Action="GetInitialSetup", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetInitialSet" +
            "upResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetInitialSet" +
            "upValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetInitialSet" +
            "upSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.InitialSetup GetInitialSetup();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetInitialSetup", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetInitialSet" +
            "upResponse")]
        System.IAsyncResult BeginGetInitialSetup(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.InitialSetup EndGetInitialSetup(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="SetInitialSetup", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/SetInitialSet" +
            "upResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/SetInitialSet" +
            "upSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/SetInitialSet" +
            "upValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        bool SetInitialSetup(MELRILIX.Pfx.MDS.Service.Firm.InitialSetup initialSetup);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="SetInitialSetup", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/SetInitialSet" +
            "upResponse")]
        System.IAsyncResult BeginSetInitialSetup(MELRILIX.Pfx.MDS.Service.Firm.InitialSetup initialSetup, System.AsyncCallback callback, object asyncState);
        
        bool EndSetInitialSetup(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetFirmUserDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmUserDe" +
            "tailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmUserDe" +
            "tailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmUserDetails GetFirmUserDetails();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetFirmUserDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmUserDe" +
            "tailsResponse")]
        System.IAsyncResult BeginGetFirmUserDetails(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmUserDetails EndGetFirmUserDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetBusinessUnitsByNames", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetBusinessU" +
            "nitsByNamesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetBusinessU" +
            "nitsByNamesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetBusinessU" +
            "nitsByNamesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.DataContracts.BusinessUnitBaseList GetBusinessUnitsByNames(MELRILIX.Pfx.MDS.Service.Firm.stringList names);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetBusinessUnitsByNames", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetBusinessU" +
            "nitsByNamesResponse")]
        System.IAsyncResult BeginGetBusinessUnitsByNames(MELRILIX.Pfx.MDS.Service.Firm.stringList names, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.DataContracts.BusinessUnitBaseList EndGetBusinessUnitsByNames(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetFirmUserDetailsAndConfigurationStatus", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmUserDe" +
            "tailsAndConfigurationStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmUserDe" +
            "tailsAndConfigurationStatusSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.DataContracts.FirmUserDetailsAndConfigurationStatus GetFirmUserDetailsAndConfigurationStatus();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetFirmUserDetailsAndConfigurationStatus", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmUserDe" +
            "tailsAndConfigurationStatusResponse")]
        System.IAsyncResult BeginGetFirmUserDetailsAndConfigurationStatus(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.DataContracts.FirmUserDetailsAndConfigurationStatus EndGetFirmUserDetailsAndConfigurationStatus(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ManageFirmCustomClientTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ManageFirmCus" +
            "tomClientTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ManageFirmCus" +
            "tomClientTypesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ManageFirmCus" +
            "tomClientTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmCustomClientTypeList ManageFirmCustomClientTypes(MELRILIX.Pfx.MDS.Service.Firm.FirmCustomClientTypeList firmCustomClientTypeList);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ManageFirmCustomClientTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ManageFirmCus" +
            "tomClientTypesResponse")]
        System.IAsyncResult BeginManageFirmCustomClientTypes(MELRILIX.Pfx.MDS.Service.Firm.FirmCustomClientTypeList firmCustomClientTypeList, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmCustomClientTypeList EndManageFirmCustomClientTypes(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllFirmCustomClientTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmCus" +
            "tomClientTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmCus" +
            "tomClientTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmCus" +
            "tomClientTypesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmCustomClientTypeList GetAllFirmCustomClientTypes();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllFirmCustomClientTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmCus" +
            "tomClientTypesResponse")]
        System.IAsyncResult BeginGetAllFirmCustomClientTypes(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmCustomClientTypeList EndGetAllFirmCustomClientTypes(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllFirmCustomClientTypesForDM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmCus" +
            "tomClientTypesForDMResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmCus" +
            "tomClientTypesForDMValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmCus" +
            "tomClientTypesForDMSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmCustomClientTypeList GetAllFirmCustomClientTypesForDM();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllFirmCustomClientTypesForDM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmCus" +
            "tomClientTypesForDMResponse")]
        System.IAsyncResult BeginGetAllFirmCustomClientTypesForDM(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmCustomClientTypeList EndGetAllFirmCustomClientTypesForDM(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ManageIdentificationNumberTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ManageIden" +
            "tificationNumberTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ManageIden" +
            "tificationNumberTypesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ManageIden" +
            "tificationNumberTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.IdentificationNumberTypeList ManageIdentificationNumberTypes(MELRILIX.Pfx.MDS.Service.Firm.IdentificationNumberTypeList identificationNumberTypesList);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ManageIdentificationNumberTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ManageIden" +
            "tificationNumberTypesResponse")]
        System.IAsyncResult BeginManageIdentificationNumberTypes(MELRILIX.Pfx.MDS.Service.Firm.IdentificationNumberTypeList identificationNumberTypesList, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.IdentificationNumberTypeList EndManageIdentificationNumberTypes(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllIdentificationNumberTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllIden" +
            "tificationNumberTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllIden" +
            "tificationNumberTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllIden" +
            "tificationNumberTypesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Firm.IdentificationNumberTypeList GetAllIdentificationNumberTypes();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllIdentificationNumberTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllIden" +
            "tificationNumberTypesResponse")]
        System.IAsyncResult BeginGetAllIdentificationNumberTypes(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.IdentificationNumberTypeList EndGetAllIdentificationNumberTypes(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetFirmDetailsByPermission", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmDeta" +
            "ilsByPermissionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmDeta" +
            "ilsByPermissionSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmDeta" +
            "ilsByPermissionValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmDetail GetFirmDetailsByPermission(long permissionIntId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetFirmDetailsByPermission", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmDeta" +
            "ilsByPermissionResponse")]
        System.IAsyncResult BeginGetFirmDetailsByPermission(long permissionIntId, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmDetail EndGetFirmDetailsByPermission(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAccountSecurityDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAccountSe" +
            "curityDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAccountSe" +
            "curityDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAccountSe" +
            "curityDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.DataContracts.AccountStorageKeyList GetAccountSecurityDetails();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAccountSecurityDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAccountSe" +
            "curityDetailsResponse")]
        System.IAsyncResult BeginGetAccountSecurityDetails(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.DataContracts.AccountStorageKeyList EndGetAccountSecurityDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllAccountsSecurityDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllAccou" +
            "ntsSecurityDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllAccou" +
            "ntsSecurityDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllAccou" +
            "ntsSecurityDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.DataContracts.AccountStorageKeyList GetAllAccountsSecurityDetails();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllAccountsSecurityDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllAccou" +
            "ntsSecurityDetailsResponse")]
        System.IAsyncResult BeginGetAllAccountsSecurityDetails(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.DataContracts.AccountStorageKeyList EndGetAllAccountsSecurityDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ManageFirmLineOfBusiness", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ManageFirmLin" +
            "eOfBusinessResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ManageFirmLin" +
            "eOfBusinessValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ManageFirmLin" +
            "eOfBusinessSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmLineOfBusinessList ManageFirmLineOfBusiness(MELRILIX.Pfx.MDS.Service.Firm.FirmLineOfBusinessList firmLineOfBusinessList);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ManageFirmLineOfBusiness", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ManageFirmLin" +
            "eOfBusinessResponse")]
        System.IAsyncResult BeginManageFirmLineOfBusiness(MELRILIX.Pfx.MDS.Service.Firm.FirmLineOfBusinessList firmLineOfBusinessList, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmLineOfBusinessList EndManageFirmLineOfBusiness(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllFirmLineOfBusiness", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmLin" +
            "eOfBusinessResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmLin" +
            "eOfBusinessValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmLin" +
            "eOfBusinessSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmLineOfBusinessList GetAllFirmLineOfBusiness();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllFirmLineOfBusiness", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmLin" +
            "eOfBusinessResponse")]
        System.IAsyncResult BeginGetAllFirmLineOfBusiness(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmLineOfBusinessList EndGetAllFirmLineOfBusiness(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllFirmLineOfBusinessForDM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmLin" +
            "eOfBusinessForDMResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmLin" +
            "eOfBusinessForDMValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmLin" +
            "eOfBusinessForDMSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmLineOfBusinessList GetAllFirmLineOfBusinessForDM();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllFirmLineOfBusinessForDM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmLin" +
            "eOfBusinessForDMResponse")]
        System.IAsyncResult BeginGetAllFirmLineOfBusinessForDM(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmLineOfBusinessList EndGetAllFirmLineOfBusinessForDM(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ManageFirmReasons", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ManageFirmRea" +
            "sonsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ManageFirmRea" +
            "sonsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ManageFirmRea" +
            "sonsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.ReferenceData.FirmReasonList ManageFirmReasons(MELRILIX.Pfx.MDS.Service.ReferenceData.FirmReasonList firmReasonList);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ManageFirmReasons", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ManageFirmRea" +
            "sonsResponse")]
        System.IAsyncResult BeginManageFirmReasons(MELRILIX.Pfx.MDS.Service.ReferenceData.FirmReasonList firmReasonList, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ReferenceData.FirmReasonList EndManageFirmReasons(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllFirmReasons", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmRe" +
            "asonsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmRe" +
            "asonsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmRe" +
            "asonsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.ReferenceData.FirmReasonList GetAllFirmReasons();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllFirmReasons", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmRe" +
            "asonsResponse")]
        System.IAsyncResult BeginGetAllFirmReasons(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ReferenceData.FirmReasonList EndGetAllFirmReasons(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="SetEmailConfigDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/SetEmailCon" +
            "figDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/SetEmailCon" +
            "figDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/SetEmailCon" +
            "figDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmEmailServer SetEmailConfigDetails(MELRILIX.Pfx.MDS.Service.Firm.FirmEmailServer firmEmailServer);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="SetEmailConfigDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/SetEmailCon" +
            "figDetailsResponse")]
        System.IAsyncResult BeginSetEmailConfigDetails(MELRILIX.Pfx.MDS.Service.Firm.FirmEmailServer firmEmailServer, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmEmailServer EndSetEmailConfigDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetEmailConfigDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetEmailConf" +
            "igDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetEmailConf" +
            "igDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetEmailConf" +
            "igDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmEmailServer GetEmailConfigDetails();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetEmailConfigDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetEmailConf" +
            "igDetailsResponse")]
        System.IAsyncResult BeginGetEmailConfigDetails(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmEmailServer EndGetEmailConfigDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetEnabledLanguages", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetEnabledLan" +
            "guagesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetEnabledLan" +
            "guagesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmLanguageList GetEnabledLanguages();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetEnabledLanguages", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetEnabledLan" +
            "guagesResponse")]
        System.IAsyncResult BeginGetEnabledLanguages(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmLanguageList EndGetEnabledLanguages(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="EditEntityFieldLabels", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/EditEntityFie" +
            "ldLabelsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/EditEntityFie" +
            "ldLabelsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/EditEntityFie" +
            "ldLabelsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.EntityLabels EditEntityFieldLabels(MELRILIX.Pfx.MDS.Service.Firm.EntityLabels entityLabels);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="EditEntityFieldLabels", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/EditEntityFie" +
            "ldLabelsResponse")]
        System.IAsyncResult BeginEditEntityFieldLabels(MELRILIX.Pfx.MDS.Service.Firm.EntityLabels entityLabels, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.EntityLabels EndEditEntityFieldLabels(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="DeleteEntityFieldLabels", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/DeleteEntityF" +
            "ieldLabelsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/DeleteEntityF" +
            "ieldLabelsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/DeleteEntityF" +
            "ieldLabelsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Firm.EntityLabels DeleteEntityFieldLabels(MELRILIX.Pfx.MDS.Service.Firm.EntityLabels entityLabels);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="DeleteEntityFieldLabels", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/DeleteEntityF" +
            "ieldLabelsResponse")]
        System.IAsyncResult BeginDeleteEntityFieldLabels(MELRILIX.Pfx.MDS.Service.Firm.EntityLabels entityLabels, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.EntityLabels EndDeleteEntityFieldLabels(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetEntityFieldLabels", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetEntityFie" +
            "ldLabelsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetEntityFie" +
            "ldLabelsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetEntityFie" +
            "ldLabelsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Firm.EntityLabels GetEntityFieldLabels();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetEntityFieldLabels", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetEntityFie" +
            "ldLabelsResponse")]
        System.IAsyncResult BeginGetEntityFieldLabels(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.EntityLabels EndGetEntityFieldLabels(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="SetCommunicationLanguage", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/SetCommunica" +
            "tionLanguageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/SetCommunica" +
            "tionLanguageSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/SetCommunica" +
            "tionLanguageValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmCommunicationLanguage SetCommunicationLanguage(MELRILIX.Pfx.MDS.Service.Firm.FirmCommunicationLanguage firmCommunicationLanguage);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="SetCommunicationLanguage", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/SetCommunica" +
            "tionLanguageResponse")]
        System.IAsyncResult BeginSetCommunicationLanguage(MELRILIX.Pfx.MDS.Service.Firm.FirmCommunicationLanguage firmCommunicationLanguage, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmCommunicationLanguage EndSetCommunicationLanguage(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="SetFirmDefaults", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/SetFirmDefau" +
            "ltsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/SetFirmDefau" +
            "ltsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/SetFirmDefau" +
            "ltsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmDefaultSetup SetFirmDefaults(MELRILIX.Pfx.MDS.Service.Firm.FirmDefaultSetup firmDefaultSetup);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="SetFirmDefaults", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/SetFirmDefau" +
            "ltsResponse")]
        System.IAsyncResult BeginSetFirmDefaults(MELRILIX.Pfx.MDS.Service.Firm.FirmDefaultSetup firmDefaultSetup, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmDefaultSetup EndSetFirmDefaults(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetFirmDefaults", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmDefa" +
            "ultsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmDefa" +
            "ultsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmDefa" +
            "ultsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmDefaultSetup GetFirmDefaults();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetFirmDefaults", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmDefa" +
            "ultsResponse")]
        System.IAsyncResult BeginGetFirmDefaults(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmDefaultSetup EndGetFirmDefaults(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ChangeFirmTerminology", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ChangeFirmT" +
            "erminologyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ChangeFirmT" +
            "erminologyValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ChangeFirmT" +
            "erminologySystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmKeyTerminologyList ChangeFirmTerminology(MELRILIX.Pfx.MDS.Service.Firm.FirmKeyTerminologyList firmKeyTerminologyList);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ChangeFirmTerminology", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ChangeFirmT" +
            "erminologyResponse")]
        System.IAsyncResult BeginChangeFirmTerminology(MELRILIX.Pfx.MDS.Service.Firm.FirmKeyTerminologyList firmKeyTerminologyList, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmKeyTerminologyList EndChangeFirmTerminology(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetFirmTerminology", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmTermi" +
            "nologyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmTermi" +
            "nologySystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmTermi" +
            "nologyValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmTerminologyList GetFirmTerminology(string languageCd);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetFirmTerminology", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmTermi" +
            "nologyResponse")]
        System.IAsyncResult BeginGetFirmTerminology(string languageCd, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmTerminologyList EndGetFirmTerminology(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetFirmKeyTerminologyByFirmGUID", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmKeyT" +
            "erminologyByFirmGUIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmKeyT" +
            "erminologyByFirmGUIDSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmKeyTerminologyList GetFirmKeyTerminologyByFirmGUID();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetFirmKeyTerminologyByFirmGUID", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmKeyT" +
            "erminologyByFirmGUIDResponse")]
        System.IAsyncResult BeginGetFirmKeyTerminologyByFirmGUID(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmKeyTerminologyList EndGetFirmKeyTerminologyByFirmGUID(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAvailableLanguages", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAvailableLan" +
            "guagesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAvailableLan" +
            "guagesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAvailableLan" +
            "guagesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.ReferenceData.LanguageList GetAvailableLanguages();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAvailableLanguages", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAvailableLan" +
            "guagesResponse")]
        System.IAsyncResult BeginGetAvailableLanguages(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ReferenceData.LanguageList EndGetAvailableLanguages(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="SetOfficeConfiguredFlag", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/SetOfficeCo" +
            "nfiguredFlagResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/SetOfficeCo" +
            "nfiguredFlagSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmConfiguration SetOfficeConfiguredFlag();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="SetOfficeConfiguredFlag", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/SetOfficeCo" +
            "nfiguredFlagResponse")]
        System.IAsyncResult BeginSetOfficeConfiguredFlag(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmConfiguration EndSetOfficeConfiguredFlag(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="SetBusinessUnitConfiguredFlag", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/SetBusiness" +
            "UnitConfiguredFlagResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/SetBusiness" +
            "UnitConfiguredFlagSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmConfiguration SetBusinessUnitConfiguredFlag();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="SetBusinessUnitConfiguredFlag", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/SetBusiness" +
            "UnitConfiguredFlagResponse")]
        System.IAsyncResult BeginSetBusinessUnitConfiguredFlag(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmConfiguration EndSetBusinessUnitConfiguredFlag(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="SetSetupWizardConfiguredFlag", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/SetSetupWiz" +
            "ardConfiguredFlagResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/SetSetupWiz" +
            "ardConfiguredFlagSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmConfiguration SetSetupWizardConfiguredFlag(string wizardState);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="SetSetupWizardConfiguredFlag", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/SetSetupWiz" +
            "ardConfiguredFlagResponse")]
        System.IAsyncResult BeginSetSetupWizardConfiguredFlag(string wizardState, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmConfiguration EndSetSetupWizardConfiguredFlag(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="SetFirmConfiguredFlag", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/SetFirmCon" +
            "figuredFlagResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/SetFirmCon" +
            "figuredFlagSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        bool SetFirmConfiguredFlag();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="SetFirmConfiguredFlag", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/SetFirmCon" +
            "figuredFlagResponse")]
        System.IAsyncResult BeginSetFirmConfiguredFlag(System.AsyncCallback callback, object asyncState);
        
        bool EndSetFirmConfiguredFlag(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientStructureStatus", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetClientStruc" +
            "tureStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetClientStruc" +
            "tureStatusSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        bool GetClientStructureStatus();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientStructureStatus", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetClientStruc" +
            "tureStatusResponse")]
        System.IAsyncResult BeginGetClientStructureStatus(System.AsyncCallback callback, object asyncState);
        
        bool EndGetClientStructureStatus(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetFirmConfigurationStatus", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmConf" +
            "igurationStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmConf" +
            "igurationStatusSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmConfiguration GetFirmConfigurationStatus();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetFirmConfigurationStatus", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmConf" +
            "igurationStatusResponse")]
        System.IAsyncResult BeginGetFirmConfigurationStatus(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmConfiguration EndGetFirmConfigurationStatus(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateFirmBasicDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/CreateFirmBasi" +
            "cDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/CreateFirmBasi" +
            "cDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/CreateFirmBasi" +
            "cDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Firm.EntityObject CreateFirmBasicDetails(string businessName, string centralEmailAddress);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateFirmBasicDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/CreateFirmBasi" +
            "cDetailsResponse")]
        System.IAsyncResult BeginCreateFirmBasicDetails(string businessName, string centralEmailAddress, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.EntityObject EndCreateFirmBasicDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateFirmBasicDetailsWithLocale", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/CreateFirmBasi" +
            "cDetailsWithLocaleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/CreateFirmBasi" +
            "cDetailsWithLocaleSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/CreateFirmBasi" +
            "cDetailsWithLocaleValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Firm.EntityObject CreateFirmBasicDetailsWithLocale(string businessName, string centralEmailAddress, int localeIntId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateFirmBasicDetailsWithLocale", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/CreateFirmBasi" +
            "cDetailsWithLocaleResponse")]
        System.IAsyncResult BeginCreateFirmBasicDetailsWithLocale(string businessName, string centralEmailAddress, int localeIntId, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.EntityObject EndCreateFirmBasicDetailsWithLocale(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateFirmBasicDetailsForOP", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/CreateFirmBasi" +
            "cDetailsForOPResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/CreateFirmBasi" +
            "cDetailsForOPValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/CreateFirmBasi" +
            "cDetailsForOPSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.EntityObject CreateFirmBasicDetailsForOP(MELRILIX.Pfx.MDS.DataContracts.FirmBasicDetails firmBasicDetails);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateFirmBasicDetailsForOP", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/CreateFirmBasi" +
            "cDetailsForOPResponse")]
        System.IAsyncResult BeginCreateFirmBasicDetailsForOP(MELRILIX.Pfx.MDS.DataContracts.FirmBasicDetails firmBasicDetails, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.EntityObject EndCreateFirmBasicDetailsForOP(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="AddAdditionalFirmDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/CreateFirmDeta" +
            "ilsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/CreateFirmDeta" +
            "ilsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/CreateFirmDeta" +
            "ilsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.EntityObject AddAdditionalFirmDetails(MELRILIX.Pfx.MDS.DataContracts.FirmBasicDetails firmBasicDetails);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="AddAdditionalFirmDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/CreateFirmDeta" +
            "ilsResponse")]
        System.IAsyncResult BeginAddAdditionalFirmDetails(MELRILIX.Pfx.MDS.DataContracts.FirmBasicDetails firmBasicDetails, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.EntityObject EndAddAdditionalFirmDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="SetWelcomeDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/SetWelcomeDet" +
            "ailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/SetWelcomeDet" +
            "ailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/SetWelcomeDet" +
            "ailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.WelcomeDetails SetWelcomeDetails(MELRILIX.Pfx.MDS.Service.Firm.WelcomeDetails welcomeDetails);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="SetWelcomeDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/SetWelcomeDet" +
            "ailsResponse")]
        System.IAsyncResult BeginSetWelcomeDetails(MELRILIX.Pfx.MDS.Service.Firm.WelcomeDetails welcomeDetails, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.WelcomeDetails EndSetWelcomeDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetWelcomeDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetWelcomeDet" +
            "ailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetWelcomeDet" +
            "ailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.WelcomeDetails GetWelcomeDetails();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetWelcomeDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetWelcomeDet" +
            "ailsResponse")]
        System.IAsyncResult BeginGetWelcomeDetails(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.WelcomeDetails EndGetWelcomeDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetFirmSetupReferenceDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmSetu" +
            "pReferenceDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmSetu" +
            "pReferenceDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmSetu" +
            "pReferenceDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmSetupReferenceDetails GetFirmSetupReferenceDetails();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetFirmSetupReferenceDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmSetu" +
            "pReferenceDetailsResponse")]
        System.IAsyncResult BeginGetFirmSetupReferenceDetails(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmSetupReferenceDetails EndGetFirmSetupReferenceDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="Create", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/CreateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/CreateSys" +
            "temFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/CreateVal" +
            "idationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Firm.Firm Create(MELRILIX.Pfx.MDS.Service.Firm.Firm firmRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="Create", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/CreateRes" +
            "ponse")]
        System.IAsyncResult BeginCreate(MELRILIX.Pfx.MDS.Service.Firm.Firm firmRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.Firm EndCreate(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetFirm", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmS" +
            "ystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.Firm GetFirm(MELRILIX.Pfx.MDS.Service.Firm.EntityObject firmRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetFirm", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmRes" +
            "ponse")]
        System.IAsyncResult BeginGetFirm(MELRILIX.Pfx.MDS.Service.Firm.EntityObject firmRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.Firm EndGetFirm(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllFirm", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmRespon" +
            "se")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmS" +
            "ystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmList GetAllFirm(MELRILIX.Pfx.MDS.Service.Firm.QueryCriteria criteria);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllFirm", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmRespon" +
            "se")]
        System.IAsyncResult BeginGetAllFirm(MELRILIX.Pfx.MDS.Service.Firm.QueryCriteria criteria, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmList EndGetAllFirm(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="Delete", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/DeleteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/DeleteVali" +
            "dationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/DeleteSyst" +
            "emFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        void Delete(MELRILIX.Pfx.MDS.Service.Firm.Firm firmRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="Delete", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/DeleteResp" +
            "onse")]
        System.IAsyncResult BeginDelete(MELRILIX.Pfx.MDS.Service.Firm.Firm firmRequest, System.AsyncCallback callback, object asyncState);
        
        void EndDelete(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="EditFirmDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/EditFirmDetails" +
            "Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/EditFirmDetails" +
            "ValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/EditFirmDetails" +
            "SystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmDetail EditFirmDetails(MELRILIX.Pfx.MDS.Service.Firm.FirmDetail firmDetail);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="EditFirmDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/EditFirmDetails" +
            "Response")]
        System.IAsyncResult BeginEditFirmDetails(MELRILIX.Pfx.MDS.Service.Firm.FirmDetail firmDetail, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmDetail EndEditFirmDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetFirmDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmDetails" +
            "Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmDetails" +
            "ValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmDetails" +
            "SystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmDetail GetFirmDetails();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetFirmDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmDetails" +
            "Response")]
        System.IAsyncResult BeginGetFirmDetails(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmDetail EndGetFirmDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetFirmDetailsFromAccountNumber", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmDetails" +
            "FromAccountNumberResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmDetails" +
            "FromAccountNumberValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmDetails" +
            "FromAccountNumberSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmDetail GetFirmDetailsFromAccountNumber(int accountNumber);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetFirmDetailsFromAccountNumber", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmDetails" +
            "FromAccountNumberResponse")]
        System.IAsyncResult BeginGetFirmDetailsFromAccountNumber(int accountNumber, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmDetail EndGetFirmDetailsFromAccountNumber(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateBusinessUnits", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/CreateBusiness" +
            "UnitsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/CreateBusiness" +
            "UnitsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/CreateBusiness" +
            "UnitsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Firm.BusinessUnitSetUp CreateBusinessUnits(MELRILIX.Pfx.MDS.Service.Firm.BusinessUnitSetUp businessUnitSetUpRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateBusinessUnits", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/CreateBusiness" +
            "UnitsResponse")]
        System.IAsyncResult BeginCreateBusinessUnits(MELRILIX.Pfx.MDS.Service.Firm.BusinessUnitSetUp businessUnitSetUpRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.BusinessUnitSetUp EndCreateBusinessUnits(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="EditBusinessUnits", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/EditBusinessUn" +
            "itsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/EditBusinessUn" +
            "itsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/EditBusinessUn" +
            "itsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Firm.BusinessUnitSetUp EditBusinessUnits(MELRILIX.Pfx.MDS.Service.Firm.BusinessUnitSetUp businessUnitSetUpRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="EditBusinessUnits", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/EditBusinessUn" +
            "itsResponse")]
        System.IAsyncResult BeginEditBusinessUnits(MELRILIX.Pfx.MDS.Service.Firm.BusinessUnitSetUp businessUnitSetUpRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.BusinessUnitSetUp EndEditBusinessUnits(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetBusinessUnitDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetBusinessU" +
            "nitDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetBusinessU" +
            "nitDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetBusinessU" +
            "nitDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.BusinessUnit GetBusinessUnitDetails(System.Guid businessUnitGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetBusinessUnitDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetBusinessU" +
            "nitDetailsResponse")]
        System.IAsyncResult BeginGetBusinessUnitDetails(System.Guid businessUnitGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.BusinessUnit EndGetBusinessUnitDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetBusinessUnitByBusinessUnitGuid", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetBusinessU" +
            "nitByBusinessUnitGuidResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetBusinessU" +
            "nitByBusinessUnitGuidSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetBusinessU" +
            "nitByBusinessUnitGuidValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Firm.BusinessUnit GetBusinessUnitByBusinessUnitGuid(System.Guid businessUnitGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetBusinessUnitByBusinessUnitGuid", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetBusinessU" +
            "nitByBusinessUnitGuidResponse")]
        System.IAsyncResult BeginGetBusinessUnitByBusinessUnitGuid(System.Guid businessUnitGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.BusinessUnit EndGetBusinessUnitByBusinessUnitGuid(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetFirmBusinessUnits", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmBusi" +
            "nessUnitsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmBusi" +
            "nessUnitsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmBusi" +
            "nessUnitsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmOfficeBusinessUnitResultList GetFirmBusinessUnits(MELRILIX.Pfx.MDS.Service.Firm.FirmOfficeBusinessUnit firmOfficeBusinessUnitRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetFirmBusinessUnits", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmBusi" +
            "nessUnitsResponse")]
        System.IAsyncResult BeginGetFirmBusinessUnits(MELRILIX.Pfx.MDS.Service.Firm.FirmOfficeBusinessUnit firmOfficeBusinessUnitRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmOfficeBusinessUnitResultList EndGetFirmBusinessUnits(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetFirmBusinessUnitsFromFirmGuid", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmBusi" +
            "nessUnitsFromFirmGuidResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmBusi" +
            "nessUnitsFromFirmGuidSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.BusinessUnitSetUp GetFirmBusinessUnitsFromFirmGuid();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetFirmBusinessUnitsFromFirmGuid", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmBusi" +
            "nessUnitsFromFirmGuidResponse")]
        System.IAsyncResult BeginGetFirmBusinessUnitsFromFirmGuid(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.BusinessUnitSetUp EndGetFirmBusinessUnitsFromFirmGuid(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetOrganizationalUnit", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetOrganizati" +
            "onalUnitResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetOrganizati" +
            "onalUnitValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetOrganizati" +
            "onalUnitSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.OrganizationalDetails GetOrganizationalUnit(string officeName, string businessUnitName);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetOrganizationalUnit", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetOrganizati" +
            "onalUnitResponse")]
        System.IAsyncResult BeginGetOrganizationalUnit(string officeName, string businessUnitName, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.OrganizationalDetails EndGetOrganizationalUnit(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetFirmEmailServer", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmEmail" +
            "ServerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmEmail" +
            "ServerSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmEmailServer GetFirmEmailServer(System.Guid firmGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetFirmEmailServer", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmEmail" +
            "ServerResponse")]
        System.IAsyncResult BeginGetFirmEmailServer(System.Guid firmGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmEmailServer EndGetFirmEmailServer(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllRoles", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllRoles" +
            "Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllRoles" +
            "ValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllRoles" +
            "SystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.ProjectRoleList GetAllRoles();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllRoles", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllRoles" +
            "Response")]
        System.IAsyncResult BeginGetAllRoles(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.ProjectRoleList EndGetAllRoles(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateNoteCategory", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/CreateNoteCateg" +
            "oryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/CreateNoteCateg" +
            "orySystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/CreateNoteCateg" +
            "oryValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList CreateNoteCategory(MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList firmNoteCategoryRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateNoteCategory", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/CreateNoteCateg" +
            "oryResponse")]
        System.IAsyncResult BeginCreateNoteCategory(MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList firmNoteCategoryRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList EndCreateNoteCategory(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateNoteCategory", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/UpdateNoteCateg" +
            "oryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/UpdateNoteCateg" +
            "orySystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/UpdateNoteCateg" +
            "oryValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList UpdateNoteCategory(MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList firmNoteCategoryRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateNoteCategory", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/UpdateNoteCateg" +
            "oryResponse")]
        System.IAsyncResult BeginUpdateNoteCategory(MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList firmNoteCategoryRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList EndUpdateNoteCategory(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllFirmNoteCategories", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmNoteC" +
            "ategoriesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmNoteC" +
            "ategoriesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList GetAllFirmNoteCategories();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllFirmNoteCategories", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmNoteC" +
            "ategoriesResponse")]
        System.IAsyncResult BeginGetAllFirmNoteCategories(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList EndGetAllFirmNoteCategories(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllFirmNoteCategoriesForDM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmNoteC" +
            "ategoriesForDMResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmNoteC" +
            "ategoriesForDMSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList GetAllFirmNoteCategoriesForDM();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllFirmNoteCategoriesForDM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmNoteC" +
            "ategoriesForDMResponse")]
        System.IAsyncResult BeginGetAllFirmNoteCategoriesForDM(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList EndGetAllFirmNoteCategoriesForDM(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ManageNoteCategory", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ManageNoteCatego" +
            "ryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ManageNoteCatego" +
            "ryValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ManageNoteCatego" +
            "rySystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList ManageNoteCategory(MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList firmNoteCategoryList);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ManageNoteCategory", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ManageNoteCatego" +
            "ryResponse")]
        System.IAsyncResult BeginManageNoteCategory(MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList firmNoteCategoryList, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList EndManageNoteCategory(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateContactCategories", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/CreateContactC" +
            "ategoriesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/CreateContactC" +
            "ategoriesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/CreateContactC" +
            "ategoriesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmContactCategoryList CreateContactCategories(MELRILIX.Pfx.MDS.Service.Firm.FirmContactCategoryList firmContactCategoryRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateContactCategories", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/CreateContactC" +
            "ategoriesResponse")]
        System.IAsyncResult BeginCreateContactCategories(MELRILIX.Pfx.MDS.Service.Firm.FirmContactCategoryList firmContactCategoryRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmContactCategoryList EndCreateContactCategories(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateContactCategories", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/UpdateContactC" +
            "ategoriesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/UpdateContactC" +
            "ategoriesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/UpdateContactC" +
            "ategoriesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmContactCategoryList UpdateContactCategories(MELRILIX.Pfx.MDS.Service.Firm.FirmContactCategoryList firmContactCategoryRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateContactCategories", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/UpdateContactC" +
            "ategoriesResponse")]
        System.IAsyncResult BeginUpdateContactCategories(MELRILIX.Pfx.MDS.Service.Firm.FirmContactCategoryList firmContactCategoryRequest, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmContactCategoryList EndUpdateContactCategories(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllContactCategories", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllContact" +
            "CategoriesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllContact" +
            "CategoriesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmContactCategoryList GetAllContactCategories();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllContactCategories", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllContact" +
            "CategoriesResponse")]
        System.IAsyncResult BeginGetAllContactCategories(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmContactCategoryList EndGetAllContactCategories(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllContactCategoriesForDM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllContact" +
            "CategoriesForDMResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllContact" +
            "CategoriesForDMSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmContactCategoryList GetAllContactCategoriesForDM();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllContactCategoriesForDM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllContact" +
            "CategoriesForDMResponse")]
        System.IAsyncResult BeginGetAllContactCategoriesForDM(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmContactCategoryList EndGetAllContactCategoriesForDM(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetFirmPrimaryServiceTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmPrim" +
            "aryServiceTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmPrim" +
            "aryServiceTypesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmPrim" +
            "aryServiceTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmPrimaryServiceTypeList GetFirmPrimaryServiceTypes();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetFirmPrimaryServiceTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetFirmPrim" +
            "aryServiceTypesResponse")]
        System.IAsyncResult BeginGetFirmPrimaryServiceTypes(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmPrimaryServiceTypeList EndGetFirmPrimaryServiceTypes(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllFirmPrimaryServiceTypeForDM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmPrim" +
            "aryServiceTypeForDMResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmPrim" +
            "aryServiceTypeForDMValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmPrim" +
            "aryServiceTypeForDMSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmPrimaryServiceTypeList GetAllFirmPrimaryServiceTypeForDM();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllFirmPrimaryServiceTypeForDM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmPrim" +
            "aryServiceTypeForDMResponse")]
        System.IAsyncResult BeginGetAllFirmPrimaryServiceTypeForDM(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmPrimaryServiceTypeList EndGetAllFirmPrimaryServiceTypeForDM(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ManageFirmPrimaryServiceTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ManageFirmPri" +
            "maryServiceTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ManageFirmPri" +
            "maryServiceTypesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ManageFirmPri" +
            "maryServiceTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.FirmPrimaryServiceTypeList ManageFirmPrimaryServiceTypes(MELRILIX.Pfx.MDS.Service.Firm.FirmPrimaryServiceTypeList firmPrimaryServiceTypeList);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ManageFirmPrimaryServiceTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ManageFirmPri" +
            "maryServiceTypesResponse")]
        System.IAsyncResult BeginManageFirmPrimaryServiceTypes(MELRILIX.Pfx.MDS.Service.Firm.FirmPrimaryServiceTypeList firmPrimaryServiceTypeList, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.FirmPrimaryServiceTypeList EndManageFirmPrimaryServiceTypes(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ManageESignAccount", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ManageESignAccou" +
            "ntResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ManageESignAccou" +
            "ntValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ManageESignAccou" +
            "ntSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.ESignAccount ManageESignAccount(MELRILIX.Pfx.MDS.Service.Firm.ESignAccount eSignAccount);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ManageESignAccount", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ManageESignAccou" +
            "ntResponse")]
        System.IAsyncResult BeginManageESignAccount(MELRILIX.Pfx.MDS.Service.Firm.ESignAccount eSignAccount, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.ESignAccount EndManageESignAccount(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetESignAccount", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetESignAccountR" +
            "esponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetESignAccountV" +
            "alidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetESignAccountS" +
            "ystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.ESignAccount GetESignAccount();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetESignAccount", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetESignAccountR" +
            "esponse")]
        System.IAsyncResult BeginGetESignAccount(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.ESignAccount EndGetESignAccount(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetESignAuthInfo", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetESignAuthIn" +
            "foResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetESignAuthIn" +
            "foValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetESignAuthIn" +
            "foSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.ESignAuthenticationDetails GetESignAuthInfo();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetESignAuthInfo", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetESignAuthIn" +
            "foResponse")]
        System.IAsyncResult BeginGetESignAuthInfo(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.ESignAuthenticationDetails EndGetESignAuthInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetSuiteExportStatus", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetSuiteExpor" +
            "tStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetSuiteExpor" +
            "tStatusValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetSuiteExpor" +
            "tStatusSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.ExportStatus GetSuiteExportStatus(string accountId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetSuiteExportStatus", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetSuiteExpor" +
            "tStatusResponse")]
        System.IAsyncResult BeginGetSuiteExportStatus(string accountId, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.ExportStatus EndGetSuiteExportStatus(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="RequestSuiteExport", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/RequestSuiteE" +
            "xportResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/RequestSuiteE" +
            "xportValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/RequestSuiteE" +
            "xportSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.ExportStatus RequestSuiteExport(string accountId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="RequestSuiteExport", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/RequestSuiteE" +
            "xportResponse")]
        System.IAsyncResult BeginRequestSuiteExport(string accountId, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.ExportStatus EndRequestSuiteExport(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateSuiteExportStatus", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/UpdateSuite" +
            "ExportStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/UpdateSuite" +
            "ExportStatusValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/UpdateSuite" +
            "ExportStatusSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Firm.ExportStatus UpdateSuiteExportStatus(string status, string accountId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateSuiteExportStatus", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/UpdateSuite" +
            "ExportStatusResponse")]
        System.IAsyncResult BeginUpdateSuiteExportStatus(string status, string accountId, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Firm.ExportStatus EndUpdateSuiteExportStatus(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllFirmMarketingMethod", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmMark" +
            "etingMethodResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmMark" +
            "etingMethodValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/GetAllFirmMark" +
            "etingMethodSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.FirmMarketingMethodInfo> GetAllFirmMarketingMethod();
        
        [System.ServiceModel.OperationContractAttribute(Action="ManageFirmMarketingMethod", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ManageFirmMark" +
            "etingMethodResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ManageFirmMark" +
            "etingMethodValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ManageFirmMark" +
            "etingMethodSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.FirmMarketingMethodInfo> ManageFirmMarketingMethod(System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.FirmMarketingMethodInfo> marketingMethodList);
        
        [System.ServiceModel.OperationContractAttribute(Action="ValidateManageFirmMarketingMethod", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ValidateManag" +
            "eFirmMarketingMethodResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ValidateManag" +
            "eFirmMarketingMethodValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/FirmService/FirmService/ValidateManag" +
            "eFirmMarketingMethodSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        void ValidateManageFirmMarketingMethod(System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.FirmMarketingMethodInfo> marketingMethodList);
    }
}
