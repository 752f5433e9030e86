#pragma warning disable 1591

namespace MELRILIX.Pfx.MDS.Service.FirmOrganizationalUnits {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnitsService", ConfigurationName="MELRILIX.Pfx.MDS.Service.FirmOrganizationalUnits.FirmOrganizationalUnitsService")]
    public interface FirmOrganizationalUnitsService {
        
        [System.ServiceModel.OperationContractAttribute(Action="GetFirmRegionFromFirmRegionGuid", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnitsService/FirmO" +
            "rganizationalUnitsService/GetFirmRegionFromFirmRegionGuidResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnitsService/FirmO" +
            "rganizationalUnitsService/GetFirmRegionFromFirmRegionGuidSystemFaultContractFault" +
            "", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmRegion GetFirmRegionFromFirmRegionGuid(System.Guid firmRegionGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllFirmRegions", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnitsService/FirmO" +
            "rganizationalUnitsService/GetAllFirmRegionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnitsService/FirmO" +
            "rganizationalUnitsService/GetAllFirmRegionsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmRegionList GetAllFirmRegions();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllFirmRegionsForDM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnitsService/FirmO" +
            "rganizationalUnitsService/GetAllFirmRegionsForDMResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnitsService/FirmO" +
            "rganizationalUnitsService/GetAllFirmRegionsForDMSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmRegionList GetAllFirmRegionsForDM();
        
        [System.ServiceModel.OperationContractAttribute(Action="DeleteFirmRegions", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnitsService/FirmO" +
            "rganizationalUnitsService/DeleteFirmRegionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnitsService/FirmO" +
            "rganizationalUnitsService/DeleteFirmRegionsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnitsService/FirmO" +
            "rganizationalUnitsService/DeleteFirmRegionsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        void DeleteFirmRegions(FirmRegionList firmRegions);
        
        [System.ServiceModel.OperationContractAttribute(Action="ManageRegions", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnitsServi" +
            "ce/FirmOrganizationalUnitsService/ManageRegionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnitsServi" +
            "ce/FirmOrganizationalUnitsService/ManageRegionsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnitsServi" +
            "ce/FirmOrganizationalUnitsService/ManageRegionsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmRegionList ManageRegions(FirmRegionList firmRegions);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateFirmOffice", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnitsServ" +
            "ice/FirmOrganizationalUnitsService/CreateFirmOfficeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnitsServ" +
            "ice/FirmOrganizationalUnitsService/CreateFirmOfficeValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnitsServ" +
            "ice/FirmOrganizationalUnitsService/CreateFirmOfficeSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmOffice CreateFirmOffice(FirmOffice request);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateFirmOffice", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnitsServ" +
            "ice/FirmOrganizationalUnitsService/UpdateFirmOfficeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnitsServ" +
            "ice/FirmOrganizationalUnitsService/UpdateFirmOfficeSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnitsServ" +
            "ice/FirmOrganizationalUnitsService/UpdateFirmOfficeValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        FirmOffice UpdateFirmOffice(FirmOffice request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetOfficeFromOfficeGuid", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnitsS" +
            "ervice/FirmOrganizationalUnitsService/GetOfficeFromOfficeGuidResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnitsS" +
            "ervice/FirmOrganizationalUnitsService/GetOfficeFromOfficeGuidSystemFaultContractF" +
            "ault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnitsS" +
            "ervice/FirmOrganizationalUnitsService/GetOfficeFromOfficeGuidValidationFaultFault" +
            "", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        FirmOffice GetOfficeFromOfficeGuid(System.Guid officeGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetOfficeFromFirmRegionGuid", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnits" +
            "Service/FirmOrganizationalUnitsService/GetOfficeFromFirmRegionGuidResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnits" +
            "Service/FirmOrganizationalUnitsService/GetOfficeFromFirmRegionGuidValidationFaul" +
            "tFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnits" +
            "Service/FirmOrganizationalUnitsService/GetOfficeFromFirmRegionGuidSystemFaultCont" +
            "ractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmOfficeList GetOfficeFromFirmRegionGuid(System.Guid firmRegionGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllFirmOffices", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnitsSe" +
            "rvice/FirmOrganizationalUnitsService/GetAllFirmOfficesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnitsSe" +
            "rvice/FirmOrganizationalUnitsService/GetAllFirmOfficesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnitsSe" +
            "rvice/FirmOrganizationalUnitsService/GetAllFirmOfficesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        FirmOfficeList GetAllFirmOffices();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllFirmOfficesForDM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnitsS" +
            "ervice/FirmOrganizationalUnitsService/GetAllFirmOfficesForDMResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnitsS" +
            "ervice/FirmOrganizationalUnitsService/GetAllFirmOfficesForDMValidationFaultFault" +
            "", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnitsS" +
            "ervice/FirmOrganizationalUnitsService/GetAllFirmOfficesForDMSystemFaultContractFa" +
            "ult", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmOfficeList GetAllFirmOfficesForDM();
        
        [System.ServiceModel.OperationContractAttribute(Action="DeleteFirmOffice", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnitsSe" +
            "rvice/FirmOrganizationalUnitsService/DeleteFirmOfficeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnitsSe" +
            "rvice/FirmOrganizationalUnitsService/DeleteFirmOfficeSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnitsSe" +
            "rvice/FirmOrganizationalUnitsService/DeleteFirmOfficeValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        void DeleteFirmOffice(FirmOffice request);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateMulitpleOffice", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnits" +
            "Service/FirmOrganizationalUnitsService/CreateMulitpleOfficeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnits" +
            "Service/FirmOrganizationalUnitsService/CreateMulitpleOfficeValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizationalUnits" +
            "Service/FirmOrganizationalUnitsService/CreateMulitpleOfficeSystemFaultContractFau" +
            "lt", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmOfficeList CreateMulitpleOffice(FirmOfficeList officeListRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllFirmOfficesAndBusinessUnits", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganiza" +
            "tionalUnitsService/FirmOrganizationalUnitsService/GetAllFirmOfficesAndBusinessUn" +
            "itsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganiza" +
            "tionalUnitsService/FirmOrganizationalUnitsService/GetAllFirmOfficesAndBusinessUn" +
            "itsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganiza" +
            "tionalUnitsService/FirmOrganizationalUnitsService/GetAllFirmOfficesAndBusinessUn" +
            "itsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        OfficeAndBusinessUnitDetails GetAllFirmOfficesAndBusinessUnits(long permissionIntId);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateFirmDepartments", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizat" +
            "ionalUnitsService/FirmOrganizationalUnitsService/CreateFirmDepartmentsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizat" +
            "ionalUnitsService/FirmOrganizationalUnitsService/CreateFirmDepartmentsValidation" +
            "FaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizat" +
            "ionalUnitsService/FirmOrganizationalUnitsService/CreateFirmDepartmentsSystemFaul" +
            "tContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmDepartmentList CreateFirmDepartments(FirmDepartmentList request);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateFirmDepartments", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizat" +
            "ionalUnitsService/FirmOrganizationalUnitsService/UpdateFirmDepartmentsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizat" +
            "ionalUnitsService/FirmOrganizationalUnitsService/UpdateFirmDepartmentsSystemFaul" +
            "tContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizat" +
            "ionalUnitsService/FirmOrganizationalUnitsService/UpdateFirmDepartmentsValidation" +
            "FaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        FirmDepartmentList UpdateFirmDepartments(FirmDepartmentList request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetFirmDepartmentFromFirmDepartmentGuid", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/Firm" +
            "OrganizationalUnitsService/FirmOrganizationalUnitsService/GetFirmDepartmentFromFi" +
            "rmDepartmentGuidResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/Firm" +
            "OrganizationalUnitsService/FirmOrganizationalUnitsService/GetFirmDepartmentFromFi" +
            "rmDepartmentGuidSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/Firm" +
            "OrganizationalUnitsService/FirmOrganizationalUnitsService/GetFirmDepartmentFromFi" +
            "rmDepartmentGuidValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        FirmDepartment GetFirmDepartmentFromFirmDepartmentGuid(System.Guid firmDepartmentGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllFirmDepartments", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganization" +
            "alUnitsService/FirmOrganizationalUnitsService/GetAllFirmDepartmentsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganization" +
            "alUnitsService/FirmOrganizationalUnitsService/GetAllFirmDepartmentsSystemFaultCon" +
            "tractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmDepartmentList GetAllFirmDepartments();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllFirmDepartmentsWithPermission", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmO" +
            "rganizationalUnitsService/FirmOrganizationalUnitsService/GetAllFirmDepartmentsWi" +
            "thPermissionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmO" +
            "rganizationalUnitsService/FirmOrganizationalUnitsService/GetAllFirmDepartmentsWi" +
            "thPermissionSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmDepartmentList GetAllFirmDepartmentsWithPermission();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllFirmDepartmentsForDM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmO" +
            "rganizationalUnitsService/FirmOrganizationalUnitsService/GetAllFirmDepartmentsFo" +
            "rDMResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmO" +
            "rganizationalUnitsService/FirmOrganizationalUnitsService/GetAllFirmDepartmentsFo" +
            "rDMSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmDepartmentList GetAllFirmDepartmentsForDM();
        
        [System.ServiceModel.OperationContractAttribute(Action="DeleteFirmDepartments", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizat" +
            "ionalUnitsService/FirmOrganizationalUnitsService/DeleteFirmDepartmentsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizat" +
            "ionalUnitsService/FirmOrganizationalUnitsService/DeleteFirmDepartmentsValidationF" +
            "aultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/FirmOrganizat" +
            "ionalUnitsService/FirmOrganizationalUnitsService/DeleteFirmDepartmentsSystemFaul" +
            "tContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        void DeleteFirmDepartments(FirmDepartmentList firmDepartments);
        
        [System.ServiceModel.OperationContractAttribute(Action="ManageFirmClientStaffAssignments", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/Firm" +
            "OrganizationalUnitsService/FirmOrganizationalUnitsService/ManageFirmClientStaffAs" +
            "signmentsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/Firm" +
            "OrganizationalUnitsService/FirmOrganizationalUnitsService/ManageFirmClientStaffAs" +
            "signmentsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/Firm" +
            "OrganizationalUnitsService/FirmOrganizationalUnitsService/ManageFirmClientStaffAs" +
            "signmentsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmClientStaffAssignmentList ManageFirmClientStaffAssignments(FirmClientStaffAssignmentList firmClientStaffAssignmentList);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllFirmClientStaffAssignments", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/Firm" +
            "OrganizationalUnitsService/FirmOrganizationalUnitsService/GetAllFirmClientStaffAs" +
            "signmentsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/Firm" +
            "OrganizationalUnitsService/FirmOrganizationalUnitsService/GetAllFirmClientStaffAs" +
            "signmentsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmClientStaffAssignmentList GetAllFirmClientStaffAssignments();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllFirmClientStaffAssignmentsForDM", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/Firm" +
            "OrganizationalUnitsService/FirmOrganizationalUnitsService/GetAllFirmClientStaffAs" +
            "signmentsForDMResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/Firm" +
            "OrganizationalUnitsService/FirmOrganizationalUnitsService/GetAllFirmClientStaffAs" +
            "signmentsForDMSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmClientStaffAssignmentList GetAllFirmClientStaffAssignmentsForDM();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllRegionsAndOfficeWithPermission", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/Firm" +
            "OrganizationalUnitsService/FirmOrganizationalUnitsService/GetAllRegionsAndOfficeW" +
            "ithPermissionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/06/22/Firm" +
            "OrganizationalUnitsService/FirmOrganizationalUnitsService/GetAllRegionsAndOfficeW" +
            "ithPermissionSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        OfficeRegion GetAllRegionsAndOfficeWithPermission(long permissionIntID);
    }
}

#pragma warning restore 1591
