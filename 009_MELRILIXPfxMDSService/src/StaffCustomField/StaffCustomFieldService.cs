namespace MELRILIX.Pfx.MDS.Service.StaffCustomField {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.melrilix.com/ProSystemfx/MDS/2008/05/07/StaffCustomFieldService", ConfigurationName="MELRILIX.Pfx.MDS.Service.StaffCustomField.StaffCustomFieldService")]
    public interface StaffCustomFieldService {
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateStaffCustomField", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/07/StaffCustomFieldService/StaffCustomFi" +
            "eldService/CreateStaffCustomFieldResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/07/StaffCustomFieldService/StaffCustomFi" +
            "eldService/CreateStaffCustomFieldValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/07/StaffCustomFieldService/StaffCustomFi" +
            "eldService/CreateStaffCustomFieldSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.StaffCustomField.StaffCustomField CreateStaffCustomField(MELRILIX.Pfx.MDS.Service.StaffCustomField.StaffCustomField staffCustomField);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateStaffCustomField", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/07/StaffCustomFieldService/StaffCustomFi" +
            "eldService/UpdateStaffCustomFieldResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/07/StaffCustomFieldService/StaffCustomFi" +
            "eldService/UpdateStaffCustomFieldSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/07/StaffCustomFieldService/StaffCustomFi" +
            "eldService/UpdateStaffCustomFieldValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.StaffCustomField.StaffCustomField UpdateStaffCustomField(MELRILIX.Pfx.MDS.Service.StaffCustomField.StaffCustomField staffCustomField);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllStaffCustomFields", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/07/StaffCustomFieldService/StaffCustomFi" +
            "eldService/GetAllStaffCustomFieldsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/07/StaffCustomFieldService/StaffCustomFi" +
            "eldService/GetAllStaffCustomFieldsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.StaffCustomField.StaffCustomFieldList GetAllStaffCustomFields();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllStaffCustomFieldsForDM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/07/StaffCustomFieldService/StaffCustomFi" +
            "eldService/GetAllStaffCustomFieldsForDMResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/07/StaffCustomFieldService/StaffCustomFi" +
            "eldService/GetAllStaffCustomFieldsForDMSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.StaffCustomField.StaffCustomFieldList GetAllStaffCustomFieldsForDM();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllStaffCustomFieldsForUICategory", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/07/StaffCustomFieldService/StaffCustomFi" +
            "eldService/GetAllStaffCustomFieldsForUICategoryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/07/StaffCustomFieldService/StaffCustomFi" +
            "eldService/GetAllStaffCustomFieldsForUICategoryValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/07/StaffCustomFieldService/StaffCustomFi" +
            "eldService/GetAllStaffCustomFieldsForUICategorySystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.StaffCustomField.StaffCustomFieldList GetAllStaffCustomFieldsForUICategory(string staffCustomFieldUICategoryCd);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetStaffCustomFieldDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/07/StaffCustomFieldService/StaffCustomFi" +
            "eldService/GetStaffCustomFieldDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/07/StaffCustomFieldService/StaffCustomFi" +
            "eldService/GetStaffCustomFieldDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/07/StaffCustomFieldService/StaffCustomFi" +
            "eldService/GetStaffCustomFieldDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.StaffCustomField.StaffCustomField GetStaffCustomFieldDetails(System.Guid firmCustomFieldGuid);

        [System.ServiceModel.OperationContractAttribute(Action="OrderOrReorderStaffCustomFields", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/07/StaffCustomFieldService/StaffCustomFi" +
            "eldService/OrderOrReorderStaffCustomFieldsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/07/StaffCustomFieldService/StaffCustomFi" +
            "eldService/OrderOrReorderStaffCustomFieldsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/07/StaffCustomFieldService/StaffCustomFi" +
            "eldService/OrderOrReorderStaffCustomFieldsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.StaffCustomField.FirmCustomFieldList OrderOrReorderStaffCustomFields(MELRILIX.Pfx.MDS.Service.StaffCustomField.FirmCustomFieldList firmCustomFields);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateCustomFieldValueForStaff", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/07/StaffCustomFieldService/StaffCustomFi" +
            "eldService/CreateCustomFieldValueForStaffResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/07/StaffCustomFieldService/StaffCustomFi" +
            "eldService/CreateCustomFieldValueForStaffValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/07/StaffCustomFieldService/StaffCustomFi" +
            "eldService/CreateCustomFieldValueForStaffSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.TransactionFlowAttribute(System.ServiceModel.TransactionFlowOption.Allowed)]
        MELRILIX.Pfx.MDS.Service.StaffCustomField.StaffCustomFieldValueList CreateCustomFieldValueForStaff(MELRILIX.Pfx.MDS.Service.StaffCustomField.StaffCustomFieldValueList staffCustomFieldValues);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateCustomFieldValueForStaff", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/07/StaffCustomFieldService/StaffCustomFi" +
            "eldService/UpdateCustomFieldValueForStaffResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/07/StaffCustomFieldService/StaffCustomFi" +
            "eldService/UpdateCustomFieldValueForStaffSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/07/StaffCustomFieldService/StaffCustomFi" +
            "eldService/UpdateCustomFieldValueForStaffValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.StaffCustomField.StaffCustomFieldValueList UpdateCustomFieldValueForStaff(MELRILIX.Pfx.MDS.Service.StaffCustomField.StaffCustomFieldValueList staffCustomFieldValueList);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetCustomFieldValueForStaff", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/05/07/StaffCustomFieldService/StaffCustomFi" +
            "eldService/GetCustomFieldValueForStaffResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/07/StaffCustomFieldService/StaffCustomFi" +
            "eldService/GetCustomFieldValueForStaffValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/05/07/StaffCustomFieldService/StaffCustomFi" +
            "eldService/GetCustomFieldValueForStaffSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.StaffCustomField.CustomFieldValueForStaff GetCustomFieldValueForStaff(System.Guid staffGuid, string staffCustomFieldUICategoryCd);
    }
}
