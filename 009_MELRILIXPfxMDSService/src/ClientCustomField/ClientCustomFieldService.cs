#pragma warning disable 1591

namespace MELRILIX.Pfx.MDS.Service.ClientCustomField {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService", ConfigurationName="MELRILIX.Pfx.MDS.Service.ClientCustomField.ClientCustomFieldService")]
    public interface ClientCustomFieldService {
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientCustomFieldDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/GetClientCustomFieldDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/GetClientCustomFieldDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/GetClientCustomFieldDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        ClientCustomField GetClientCustomFieldDetails(System.Guid firmCustomFieldGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientCustomFieldDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/GetClientCustomFieldDetailsResponse")]
        System.IAsyncResult BeginGetClientCustomFieldDetails(System.Guid firmCustomFieldGuid, System.AsyncCallback callback, object asyncState);
        
        ClientCustomField EndGetClientCustomFieldDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateClientCustomField", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/CreateClientCustomFieldResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/CreateClientCustomFieldValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/CreateClientCustomFieldSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        ClientCustomField CreateClientCustomField(ClientCustomField clientCustomField);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateClientCustomField", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/CreateClientCustomFieldResponse")]
        System.IAsyncResult BeginCreateClientCustomField(ClientCustomField clientCustomField, System.AsyncCallback callback, object asyncState);
        
        ClientCustomField EndCreateClientCustomField(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllClientCustomFields", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/GetAllClientCustomFieldsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/GetAllClientCustomFieldsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/GetAllClientCustomFieldsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        ClientCustomFieldList GetAllClientCustomFields();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllClientCustomFields", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/GetAllClientCustomFieldsResponse")]
        System.IAsyncResult BeginGetAllClientCustomFields(System.AsyncCallback callback, object asyncState);
        
        ClientCustomFieldList EndGetAllClientCustomFields(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllClientCustomFieldsForDM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/GetAllClientCustomFieldsForDMResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/GetAllClientCustomFieldsForDMValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/GetAllClientCustomFieldsForDMSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        ClientCustomFieldList GetAllClientCustomFieldsForDM();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllClientCustomFieldsForDM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/GetAllClientCustomFieldsForDMResponse")]
        System.IAsyncResult BeginGetAllClientCustomFieldsForDM(System.AsyncCallback callback, object asyncState);
        
        ClientCustomFieldList EndGetAllClientCustomFieldsForDM(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="OrderOrReorderFirmCustomFields", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/OrderOrReorderFirmCustomFieldsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/OrderOrReorderFirmCustomFieldsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/OrderOrReorderFirmCustomFieldsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmCustomFieldList OrderOrReorderFirmCustomFields(FirmCustomFieldList firmCustomFields);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="OrderOrReorderFirmCustomFields", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/OrderOrReorderFirmCustomFieldsResponse")]
        System.IAsyncResult BeginOrderOrReorderFirmCustomFields(FirmCustomFieldList firmCustomFields, System.AsyncCallback callback, object asyncState);
        
        FirmCustomFieldList EndOrderOrReorderFirmCustomFields(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateClientCustomField", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/UpdateClientCustomFieldResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/UpdateClientCustomFieldSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/UpdateClientCustomFieldValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        ClientCustomField UpdateClientCustomField(ClientCustomField clientCustomField);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateClientCustomField", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/UpdateClientCustomFieldResponse")]
        System.IAsyncResult BeginUpdateClientCustomField(ClientCustomField clientCustomField, System.AsyncCallback callback, object asyncState);
        
        ClientCustomField EndUpdateClientCustomField(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateCustomFieldValueForClient", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/CreateCustomFieldValueForClientResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/CreateCustomFieldValueForClientSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/CreateCustomFieldValueForClientValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.TransactionFlowAttribute(System.ServiceModel.TransactionFlowOption.Allowed)]
        ClientCustomFieldValueList CreateCustomFieldValueForClient(ClientCustomFieldValueList clientCustomFieldValuesRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateCustomFieldValueForClient", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/CreateCustomFieldValueForClientResponse")]
        System.IAsyncResult BeginCreateCustomFieldValueForClient(ClientCustomFieldValueList clientCustomFieldValuesRequest, System.AsyncCallback callback, object asyncState);
        
        ClientCustomFieldValueList EndCreateCustomFieldValueForClient(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateCustomFieldValueForClient", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/UpdateCustomFieldValueForClientResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/UpdateCustomFieldValueForClientValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/UpdateCustomFieldValueForClientSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        ClientCustomFieldValueList UpdateCustomFieldValueForClient(ClientCustomFieldValueList clientCustomFieldValues);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateCustomFieldValueForClient", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/UpdateCustomFieldValueForClientResponse")]
        System.IAsyncResult BeginUpdateCustomFieldValueForClient(ClientCustomFieldValueList clientCustomFieldValues, System.AsyncCallback callback, object asyncState);
        
        ClientCustomFieldValueList EndUpdateCustomFieldValueForClient(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllClientCustomFieldsForClientType", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/GetAllClientCustomFieldsForClientTypeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/GetAllClientCustomFieldsForClientTypeValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/GetAllClientCustomFieldsForClientTypeSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        ClientCustomFieldList GetAllClientCustomFieldsForClientType(string clientTypeCd, string clientCustomFieldUICategoryCd);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllClientCustomFieldsForClientType", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/GetAllClientCustomFieldsForClientTypeResponse")]
        System.IAsyncResult BeginGetAllClientCustomFieldsForClientType(string clientTypeCd, string clientCustomFieldUICategoryCd, System.AsyncCallback callback, object asyncState);
        
        ClientCustomFieldList EndGetAllClientCustomFieldsForClientType(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetCustomFieldValueForClient", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/GetCustomFieldValueForClientResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/GetCustomFieldValueForClientSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/GetCustomFieldValueForClientValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        CustomFieldValueForClient GetCustomFieldValueForClient(System.Guid clientGuid, string clientCustomFieldUICategoryCd);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetCustomFieldValueForClient", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/GetCustomFieldValueForClientResponse")]
        System.IAsyncResult BeginGetCustomFieldValueForClient(System.Guid clientGuid, string clientCustomFieldUICategoryCd, System.AsyncCallback callback, object asyncState);
        
        CustomFieldValueForClient EndGetCustomFieldValueForClient(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllClientCFForCustomClientType", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/GetAllClientCFForCustomClientTypeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/GetAllClientCFForCustomClientTypeValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/GetAllClientCFForCustomClientTypeSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        ClientCustomFieldList GetAllClientCFForCustomClientType(System.Guid customClientTypeGuid, string clientCustomFieldUICategoryCd);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllClientCFForCustomClientType", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/GetAllClientCFForCustomClientTypeResponse")]
        System.IAsyncResult BeginGetAllClientCFForCustomClientType(System.Guid customClientTypeGuid, string clientCustomFieldUICategoryCd, System.AsyncCallback callback, object asyncState);
        
        ClientCustomFieldList EndGetAllClientCFForCustomClientType(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateClientContactCustomField", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/CreateClientContactCustomFieldResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/CreateClientContactCustomFieldSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/CreateClientContactCustomFieldValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        ClientContactCustomField CreateClientContactCustomField(ClientContactCustomField clientContactCustomField);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateClientContactCustomField", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/CreateClientContactCustomFieldResponse")]
        System.IAsyncResult BeginCreateClientContactCustomField(ClientContactCustomField clientContactCustomField, System.AsyncCallback callback, object asyncState);
        
        ClientContactCustomField EndCreateClientContactCustomField(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateClientContactCustomField", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/UpdateClientContactCustomFieldResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/UpdateClientContactCustomFieldValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/UpdateClientContactCustomFieldSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        ClientContactCustomField UpdateClientContactCustomField(ClientContactCustomField clientContactCustomField);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateClientContactCustomField", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/UpdateClientContactCustomFieldResponse")]
        System.IAsyncResult BeginUpdateClientContactCustomField(ClientContactCustomField clientContactCustomField, System.AsyncCallback callback, object asyncState);
        
        ClientContactCustomField EndUpdateClientContactCustomField(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllClientContactCustomFields", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/GetAllClientContactCustomFieldsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/GetAllClientContactCustomFieldsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/GetAllClientContactCustomFieldsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        ClientContactCustomFieldList GetAllClientContactCustomFields();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllClientContactCustomFields", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/GetAllClientContactCustomFieldsResponse")]
        System.IAsyncResult BeginGetAllClientContactCustomFields(System.AsyncCallback callback, object asyncState);
        
        ClientContactCustomFieldList EndGetAllClientContactCustomFields(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="OrderOrReorderClientContactCustomFields", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/OrderOrReorderClientContactCustomFieldsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/OrderOrReorderClientContactCustomFieldsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/OrderOrReorderClientContactCustomFieldsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        FirmCustomFieldList OrderOrReorderClientContactCustomFields(FirmCustomFieldList firmCustomFields);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="OrderOrReorderClientContactCustomFields", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/OrderOrReorderClientContactCustomFieldsResponse")]
        System.IAsyncResult BeginOrderOrReorderClientContactCustomFields(FirmCustomFieldList firmCustomFields, System.AsyncCallback callback, object asyncState);
        
        FirmCustomFieldList EndOrderOrReorderClientContactCustomFields(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateCustomFieldValueForClientContact", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/CreateCustomFieldValueForClientContactResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/CreateCustomFieldValueForClientContactSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/CreateCustomFieldValueForClientContactValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.TransactionFlowAttribute(System.ServiceModel.TransactionFlowOption.Allowed)]
        ClientContactCustomFieldValueList CreateCustomFieldValueForClientContact(ClientContactCustomFieldValueList clientContactCustomFieldValues);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateCustomFieldValueForClientContact", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/CreateCustomFieldValueForClientContactResponse")]
        System.IAsyncResult BeginCreateCustomFieldValueForClientContact(ClientContactCustomFieldValueList clientContactCustomFieldValues, System.AsyncCallback callback, object asyncState);
        
        ClientContactCustomFieldValueList EndCreateCustomFieldValueForClientContact(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateCustomFieldValueForClientContact", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/UpdateCustomFieldValueForClientContactResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/UpdateCustomFieldValueForClientContactSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/UpdateCustomFieldValueForClientContactValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.TransactionFlowAttribute(System.ServiceModel.TransactionFlowOption.Allowed)]
        ClientContactCustomFieldValueList UpdateCustomFieldValueForClientContact(ClientContactCustomFieldValueList clientContactCustomFieldValues);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateCustomFieldValueForClientContact", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/UpdateCustomFieldValueForClientContactResponse")]
        System.IAsyncResult BeginUpdateCustomFieldValueForClientContact(ClientContactCustomFieldValueList clientContactCustomFieldValues, System.AsyncCallback callback, object asyncState);
        
        ClientContactCustomFieldValueList EndUpdateCustomFieldValueForClientContact(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetCustomFieldValueForClientContact", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/GetCustomFieldValueForClientContactResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/GetCustomFieldValueForClientContactValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/GetCustomFieldValueForClientContactSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        CustomFieldValueForClientContact GetCustomFieldValueForClientContact(System.Guid clientContactGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetCustomFieldValueForClientContact", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/10/ClientCustomFieldService/Clie" +
            "ntCustomFieldService/GetCustomFieldValueForClientContactResponse")]
        System.IAsyncResult BeginGetCustomFieldValueForClientContact(System.Guid clientContactGuid, System.AsyncCallback callback, object asyncState);
        
        CustomFieldValueForClientContact EndGetCustomFieldValueForClientContact(System.IAsyncResult result);
    }
}

#pragma warning restore 1591
