namespace MELRILIX.Pfx.MDS.Service.ClientAssociateCustomField
{
    using System.ServiceModel;
    
    
    /// <summary>
    /// Contains the definition of the ClientAssociateCustomFieldService
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.melrilix.com/ProSystemfx/MDS/2008/05/08/ClientAssociateCustomFieldService", ConfigurationName="MELRILIX.Pfx.MDS.Service.ClientAssociateCustomField.ClientAssociateCustomFiel" +
        "dService")]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="MELRILIX.Pfx.MDS.Comments:FxCop results are being suppressed because we're using excessi" +
        "ve attributes.")]
    public interface ClientAssociateCustomFieldService
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateClientAssociateCustomField", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/08/ClientAssociateCustomFieldService/" +
            "ClientAssociateCustomFieldService/CreateClientAssociateCustomFieldResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/08/ClientAssociateCustomFieldService/" +
            "ClientAssociateCustomFieldService/CreateClientAssociateCustomFieldSystemFaultCon" +
            "tractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/08/ClientAssociateCustomFieldService/" +
            "ClientAssociateCustomFieldService/CreateClientAssociateCustomFieldValidationFaul" +
            "tFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        ClientAssociateCustomField CreateClientAssociateCustomField(ClientAssociateCustomField clientAssociateCustomField);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateClientAssociateCustomField", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/08/ClientAssociateCustomFieldService/" +
            "ClientAssociateCustomFieldService/UpdateClientAssociateCustomFieldResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/08/ClientAssociateCustomFieldService/" +
            "ClientAssociateCustomFieldService/UpdateClientAssociateCustomFieldSystemFaultCon" +
            "tractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/08/ClientAssociateCustomFieldService/" +
            "ClientAssociateCustomFieldService/UpdateClientAssociateCustomFieldValidationFaul" +
            "tFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        ClientAssociateCustomField UpdateClientAssociateCustomField(ClientAssociateCustomField clientAssociateCustomField);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientAssociateCustomFieldDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/08/ClientAssociateCustomFieldService/" +
            "ClientAssociateCustomFieldService/GetClientAssociateCustomFieldDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/08/ClientAssociateCustomFieldService/" +
            "ClientAssociateCustomFieldService/GetClientAssociateCustomFieldDetailsValidation" +
            "FaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/08/ClientAssociateCustomFieldService/" +
            "ClientAssociateCustomFieldService/GetClientAssociateCustomFieldDetailsSystemFaul" +
            "tContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        ClientCustomField GetClientAssociateCustomFieldDetails(System.Guid firmCustomFieldGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="OrderOrReorderClientAssociateCustomFields", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/08/ClientAssociateCustomFieldService/" +
            "ClientAssociateCustomFieldService/OrderOrReorderClientAssociateCustomFieldsResp" +
            "onse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/08/ClientAssociateCustomFieldService/" +
            "ClientAssociateCustomFieldService/OrderOrReorderClientAssociateCustomFieldsSyste" +
            "mFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/08/ClientAssociateCustomFieldService/" +
            "ClientAssociateCustomFieldService/OrderOrReorderClientAssociateCustomFieldsValid" +
            "ationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        FirmCustomFieldList OrderOrReorderClientAssociateCustomFields(FirmCustomFieldList firmCustomFields);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllClientAssociateCustomFields", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/08/ClientAssociateCustomFieldService/" +
            "ClientAssociateCustomFieldService/GetAllClientAssociateCustomFieldsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/08/ClientAssociateCustomFieldService/" +
            "ClientAssociateCustomFieldService/GetAllClientAssociateCustomFieldsValidationFau" +
            "ltFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/08/ClientAssociateCustomFieldService/" +
            "ClientAssociateCustomFieldService/GetAllClientAssociateCustomFieldsSystemFaultCo" +
            "ntractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        ClientAssociateCustomFieldList GetAllClientAssociateCustomFields();
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateCustomFieldValueForClientAssociate", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/08/ClientAssociateCustomFieldService/" +
            "ClientAssociateCustomFieldService/CreateCustomFieldValueForClientAssociateRespon" +
            "se")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/08/ClientAssociateCustomFieldService/" +
            "ClientAssociateCustomFieldService/CreateCustomFieldValueForClientAssociateSystem" +
            "FaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/08/ClientAssociateCustomFieldService/" +
            "ClientAssociateCustomFieldService/CreateCustomFieldValueForClientAssociateValida" +
            "tionFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        ClientAssociateCustomFieldValueList CreateCustomFieldValueForClientAssociate(ClientAssociateCustomFieldValueList clAscCustomFieldValuesRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateCustomFieldValueForClientAssociate", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/08/ClientAssociateCustomFieldService/" +
            "ClientAssociateCustomFieldService/UpdateCustomFieldValueForClientAssociateRespon" +
            "se")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/08/ClientAssociateCustomFieldService/" +
            "ClientAssociateCustomFieldService/UpdateCustomFieldValueForClientAssociateSystem" +
            "FaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/08/ClientAssociateCustomFieldService/" +
            "ClientAssociateCustomFieldService/UpdateCustomFieldValueForClientAssociateValida" +
            "tionFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        ClientAssociateCustomFieldValueList UpdateCustomFieldValueForClientAssociate(ClientAssociateCustomFieldValueList clAscCustomFieldValues);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetCustomFieldValueForClientAssociate", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/08/ClientAssociateCustomFieldService/" +
            "ClientAssociateCustomFieldService/GetCustomFieldValueForClientAssociateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/08/ClientAssociateCustomFieldService/" +
            "ClientAssociateCustomFieldService/GetCustomFieldValueForClientAssociateSystemFau" +
            "ltContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/08/ClientAssociateCustomFieldService/" +
            "ClientAssociateCustomFieldService/GetCustomFieldValueForClientAssociateValidatio" +
            "nFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        CustomFieldValueForClientAssociate GetCustomFieldValueForClientAssociate(System.Guid clientAssociateGuid);
    }
}
