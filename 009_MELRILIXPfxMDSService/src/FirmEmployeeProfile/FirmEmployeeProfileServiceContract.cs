namespace MELRILIX.Pfx.MDS.Service.FirmEmployeeProfile
{
	using System.Xml.Serialization;


	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
	[System.ServiceModel.ServiceContractAttribute(Namespace = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService", ConfigurationName = "MELRILIX.Pfx.MDS.Service.FirmEmployeeProfile.FirmEmployeeProfileService")]
	public interface FirmEmployeeProfileService
	{    
		[System.ServiceModel.OperationContractAttribute(Action="CreateFirmAreaOfExpertise", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/CreateFirmAreaOfExpertiseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/CreateFirmAreaOfExpertiseValidationFaultFault", Name = "ValidationFault", Namespace = "http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/CreateFirmAreaOfExpertiseSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmAreaOfExpertise CreateFirmAreaOfExpertise(FirmAreaOfExpertise request);
		
		[System.ServiceModel.OperationContractAttribute(Action="UpdateFirmAreaOfExpertise", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/UpdateFirmAreaOfExpertiseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/UpdateFirmAreaOfExpertiseValidationFaultFault", Name = "ValidationFault", Namespace = "http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/UpdateFirmAreaOfExpertiseSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmAreaOfExpertise UpdateFirmAreaOfExpertise(FirmAreaOfExpertise request);
		
		[System.ServiceModel.OperationContractAttribute(Action="ManageAreaOfExpertise", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/ManageAreaOfExpertiseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/ManageAreaOfExpertiseValidationFaultFault", Name = "ValidationFault", Namespace = "http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/ManageAreaOfExpertiseSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmAreaOfExpertiseList ManageAreaOfExpertise(FirmAreaOfExpertiseList areaOfExpertiseList);
		
		[System.ServiceModel.OperationContractAttribute(Action="GetFirmAreaOfExpertiseFromGUID", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/GetFirmAreaOfExpertiseFromGUIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/GetFirmAreaOfExpertiseFromGUIDSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/GetFirmAreaOfExpertiseFromGUIDValidationFaultFault", Name = "ValidationFault", Namespace = "http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        FirmAreaOfExpertise GetFirmAreaOfExpertiseFromGUID(global::System.Guid firmAreaOfExpertiseGuid);
		
		[System.ServiceModel.OperationContractAttribute(Action="DeleteFirmAreaOfExpertise", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/DeleteFirmAreaOfExpertiseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/DeleteFirmAreaOfExpertiseValidationFaultFault", Name = "ValidationFault", Namespace = "http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/DeleteFirmAreaOfExpertiseSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        void DeleteFirmAreaOfExpertise(FirmAreaOfExpertise firmAreaOfExpertise);
		      
		[System.ServiceModel.OperationContractAttribute(Action="CreateFirmAreaOfExpertiseLevel", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/CreateFirmAreaOfExpertiseLevelResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/CreateFirmAreaOfExpertiseLevelValidationFaultFault", Name = "ValidationFault", Namespace = "http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/CreateFirmAreaOfExpertiseLevelSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmAreaOfExpertiseLevelList CreateFirmAreaOfExpertiseLevel(FirmAreaOfExpertiseLevelList request);
		
		[System.ServiceModel.OperationContractAttribute(Action="UpdateFirmAreaOfExpertiseLevel", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/UpdateFirmAreaOfExpertiseLevelResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/UpdateFirmAreaOfExpertiseLevelValidationFaultFault", Name = "ValidationFault", Namespace = "http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/UpdateFirmAreaOfExpertiseLevelSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmAreaOfExpertiseLevelList UpdateFirmAreaOfExpertiseLevel(FirmAreaOfExpertiseLevelList request);
		
		[System.ServiceModel.OperationContractAttribute(Action="GetFirmAreaOfExpertiseLevelFromGUID", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/GetFirmAreaOfExpertiseLevelFromGUIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/GetFirmAreaOfExpertiseLevelFromGUIDValidationFaultFault", Name = "ValidationFault", Namespace = "http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/GetFirmAreaOfExpertiseLevelFromGUIDSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmAreaOfExpertiseLevel GetFirmAreaOfExpertiseLevelFromGUID(global::System.Guid firmAreaOfExpertiseLevelGuid);
		
		[System.ServiceModel.OperationContractAttribute(Action="GetFirmAreaOfExpertiseByFirmGUID", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/GetFirmAreaOfExpertiseByFirmGUIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/GetFirmAreaOfExpertiseByFirmGUIDSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmAreaOfExpertiseList GetFirmAreaOfExpertiseByFirmGUID();
		
		[System.ServiceModel.OperationContractAttribute(Action="GetAllFirmAreaOfExpertiseForDM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/GetAllFirmAreaOfExpertiseForDMResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/GetAllFirmAreaOfExpertiseForDMSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmAreaOfExpertiseList GetAllFirmAreaOfExpertiseForDM();
		
		[System.ServiceModel.OperationContractAttribute(Action="GetFirmAreaOfExpertiseLevelFromFirmGUID", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/GetFirmAreaOfExpertiseLevelFromFirmGUIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/GetFirmAreaOfExpertiseLevelFromFirmGUIDSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmAreaOfExpertiseLevelList GetFirmAreaOfExpertiseLevelFromFirmGUID();
		        
		[System.ServiceModel.OperationContractAttribute(Action="GetAllFirmAreaOfExpertiseLevelForDM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/GetAllFirmAreaOfExpertiseLevelForDMResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/GetAllFirmAreaOfExpertiseLevelForDMSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmAreaOfExpertiseLevelList GetAllFirmAreaOfExpertiseLevelForDM();
		
		[System.ServiceModel.OperationContractAttribute(Action="DeleteFirmAreaOfExpertiseLevel", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/DeleteFirmAreaOfExpertiseLevelResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/DeleteFirmAreaOfExpertiseLevelSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/DeleteFirmAreaOfExpertiseLevelValidationFaultFault", Name = "ValidationFault", Namespace = "http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        void DeleteFirmAreaOfExpertiseLevel(FirmAreaOfExpertiseLevel firmAreaOfExpertiseLevel);
		
		[System.ServiceModel.OperationContractAttribute(Action="GetAllFirmStaffCustomFields", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/GetAllFirmStaffCustomFieldsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/GetAllFirmStaffCustomFieldsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmStaffCustomFieldList GetAllFirmStaffCustomFields(global::System.Guid firmGuid);
		
		[System.ServiceModel.OperationContractAttribute(Action="CreateFirmStaffCustomField", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/CreateFirmStaffCustomFieldResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/CreateFirmStaffCustomFieldValidationFaultFault", Name = "ValidationFault", Namespace = "http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/CreateFirmStaffCustomFieldSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmStaffCustomField CreateFirmStaffCustomField(FirmStaffCustomField request);
		
		[System.ServiceModel.OperationContractAttribute(Action="UpdateFirmStaffCustomField", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/UpdateFirmStaffCustomFieldResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/UpdateFirmStaffCustomFieldSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/UpdateFirmStaffCustomFieldValidationFaultFault", Name = "ValidationFault", Namespace = "http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        FirmStaffCustomField UpdateFirmStaffCustomField(FirmStaffCustomField request);
		
		[System.ServiceModel.OperationContractAttribute(Action="GetFirmStaffCustomFieldFromFirmStaffCustomFieldGUID", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/GetFirmStafffCustomFieldFromFirmStaffCustomFieldGUIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/GetFirmStafffCustomFieldFromFirmStaffCustomFieldGUIDSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/GetFirmStafffCustomFieldFromFirmStaffCustomFieldGUIDValidationFaultFault", Name = "ValidationFault", Namespace = "http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        FirmStaffCustomField GetFirmStafffCustomFieldFromFirmStaffCustomFieldGUID(global::System.Guid firmStaffCustomFieldGuid);
		
		[System.ServiceModel.OperationContractAttribute(Action="GetAllFromFirmStaffCustomField", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/GetAllFromFirmStaffCustomFieldResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/GetAllFromFirmStaffCustomFieldSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/GetAllFromFirmStaffCustomFieldValidationFaultFault", Name = "ValidationFault", Namespace = "http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        FirmStaffCustomFieldList GetAllFromFirmStaffCustomField();
		
		[System.ServiceModel.OperationContractAttribute(Action="GetAllFirmStaffCustomFieldsFirmGuid", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/GetAllFirmStaffCustomFieldsFirmGuidResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/GetAllFirmStaffCustomFieldsFirmGuidSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmStaffCustomFieldList GetAllFirmStaffCustomFieldsFirmGuid(global::System.Guid firmGuid);
		
		[System.ServiceModel.OperationContractAttribute(Action="DeleteFirmStaffCustomField", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/DeleteFirmStaffCustomFieldResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/DeleteFirmStaffCustomFieldSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/DeleteFirmStaffCustomFieldValidationFaultFault", Name = "ValidationFault", Namespace = "http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        void DeleteFirmStaffCustomField(FirmStaffCustomField request);
		
		[System.ServiceModel.OperationContractAttribute(Action="GetAllFromFirmStaffCustomFieldListValue", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/GetAllFromFirmStaffCustomFieldListValueResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/GetAllFromFirmStaffCustomFieldListValueSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmStaffCustomFieldListValueList GetAllFromFirmStaffCustomFieldListValue();
		
		[System.ServiceModel.OperationContractAttribute(Action="GetFirmStaffCustomFieldListValueByFirmStaffCustomFieldIntId", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/GetFirmStaffCustomFieldListValueByFirmStaffCustomFieldIntIdResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmEmployeeProfileService/FirmEmployeeProfileService/GetFirmStaffCustomFieldListValueByFirmStaffCustomFieldIntIdSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmStaffCustomFieldListValueList GetFirmStaffCustomFieldListValueByFirmStaffCustomFieldIntId(long firmStaffCustomFieldIntlId);
	}
}
