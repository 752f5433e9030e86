namespace MELRILIX.Pfx.MDS.Service.ReferenceData {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService", ConfigurationName="MELRILIX.Pfx.MDS.Service.ReferenceData.ReferenceDataService")]
    public interface ReferenceDataService {
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllCustomNames", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllCustomNamesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllCustomNamesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        LuEntityList GetAllCustomNames();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllCustomDates", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllCustomDatesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllCustomDatesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        LuEntityList GetAllCustomDates();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllLuIdentificationNumberTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllLuIdentificationNumberTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllLuIdentificationNumberTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        LuEntityList GetAllLuIdentificationNumberTypes();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllLuOutlookSelectionCriteria", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllLuOutlookSelectionCriteriaResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllLuOutlookSelectionCriteriaSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        LuEntityList GetAllLuOutlookSelectionCriteria();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllLuNGDBMappingFields", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllLuNGDBMappingFieldsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllLuNGDBMappingFieldsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        LuEntityList GetAllLuNGDBMappingFields();

        [System.ServiceModel.OperationContractAttribute(Action = "GetAllLuOutlookMappingFields", ReplyAction = "http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllLuOutlookMappingFieldsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllLuOutlookMappingFieldsSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        LuEntityList GetAllLuOutlookMappingFields();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllMaritalStatuses", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllMaritalStatusesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllMaritalStatusesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MaritalStatusList GetAllMaritalStatuses();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllCustomFieldDataTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllCustomFieldDataTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllCustomFieldDataTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        CustomFieldDataTypeList GetAllCustomFieldDataTypes();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllHireTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllHireTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllHireTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        HireTypeList GetAllHireTypes();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllHonorifics", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllHonorificsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllHonorificsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        HonorificList GetAllHonorifics();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllSuffix", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllSuffixResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllSuffixSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        SuffixList GetAllSuffix();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllLanguages", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllLanguagesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllLanguagesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        LanguageList GetAllLanguages();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllStateClasses", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllStateClassesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllStateClassesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        StateClassList GetAllStateClasses();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllCountries", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllCountriesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllCountriesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        CountryList GetAllCountries();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllStateProvinces", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllStateProvincesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllStateProvincesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        StateProvinceList GetAllStateProvinces();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllSalaryTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllSalaryTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllSalaryTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        SalaryTypeList GetAllSalaryTypes();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllPositions", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllPositionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllPositionsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        PositionList GetAllPositions();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllKeyTerminologies", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllKeyTerminologiesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllKeyTerminologiesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        KeyTerminologyList GetAllKeyTerminologies();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllUserTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllUserTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllUserTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        UserTypeList GetAllUserTypes();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllStaffCustomFieldUICategories", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllStaffCustomFieldUICategoriesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllStaffCustomFieldUICategoriesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        StaffCustomFieldUICategoryList GetAllStaffCustomFieldUICategories();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllTeamMembershipOperandTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllTeamMembershipOperandTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllTeamMembershipOperandTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        TeamMembershipOperandTypeList GetAllTeamMembershipOperandTypes();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllComparisonOperatorTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllComparisonOperatorTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllComparisonOperatorTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        ComparisonOperatorTypeList GetAllComparisonOperatorTypes();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllLogicalOperatorTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllLogicalOperatorTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllLogicalOperatorTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        LogicalOperatorTypeList GetAllLogicalOperatorTypes();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllClientTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllClientTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllClientTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        ClientTypeList GetAllClientTypes();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllClientClasses", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllClientClassesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllClientClassesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        ClientClassList GetAllClientClasses();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllBusinessCodes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllBusinessCodesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllBusinessCodesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        BusinessCodeList GetAllBusinessCodes();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllCorporationTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllCorporationTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllCorporationTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        CorporationTypeList GetAllCorporationTypes();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllClientStatus", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllClientStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllClientStatusSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        ClientStatusList GetAllClientStatus();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllStaffStatus", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllStaffStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllStaffStatusSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        StaffStatusList GetAllStaffStatus();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllPartnershipTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllPartnershipTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllPartnershipTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        PartnershipTypeList GetAllPartnershipTypes();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllFiduciaryTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllFiduciaryTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllFiduciaryTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FiduciaryTypeList GetAllFiduciaryTypes();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllOrganizationTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllOrganizationTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllOrganizationTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        ExemptOrganizationTypeList GetAllOrganizationTypes();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllEmployeePlanSubEntityTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllEmployeePlanSubEntityTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllEmployeePlanSubEntityTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        EmployeePlanSubEntityTypeList GetAllEmployeePlanSubEntityTypes();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllClientAssociateRoles", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllClientAssociateRolesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllClientAssociateRolesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        ClientAssociateRoleList GetAllClientAssociateRoles();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllClientCustomFieldUICategory", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllClientCustomFieldUICategoryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllClientCustomFieldUICategorySystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllClientCustomFieldUICategoryValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        ClientCustomFieldUICategoryList GetAllClientCustomFieldUICategory();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllReportNameFormat", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllReportNameFormatResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllReportNameFormatSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        LuEntityList GetAllReportNameFormat();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllSortNameFormat", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllSortNameFormatResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllSortNameFormatSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        LuEntityList GetAllSortNameFormat();

        [System.ServiceModel.OperationContractAttribute(Action = "GetAllReasonTypes", ReplyAction = "http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllReasonTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllReasonTypesSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllReasonTypesValidationFaultFault", Name = "ValidationFault", Namespace = "http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        FirmReasonList GetAllReasonTypes();

        [System.ServiceModel.OperationContractAttribute(Action = "GetAllPhoneMaskFormat", ReplyAction = "http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
    "aService/GetAllPhoneMaskFormatResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllPhoneMaskFormatSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllPhoneMaskFormatValidationFaultFault", Name = "ValidationFault", Namespace = "http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        LuEntityList GetAllPhoneMaskFormat();

        [System.ServiceModel.OperationContractAttribute(Action = "GetAllPhoneExtMaskFormat", ReplyAction = "http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
    "aService/GetAllPhoneExtMaskFormatResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllPhoneExtMaskFormatValidationFaultFault", Name = "ValidationFault", Namespace = "http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllPhoneExtMaskFormatSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        LuEntityList GetAllPhoneExtMaskFormat();

        [System.ServiceModel.OperationContractAttribute(Action = "GetAllFromClientGroupMembershipOperandTypes", ReplyAction = "http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
    "aService/GetAllFromClientGroupMembershipOperandTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllFromClientGroupMembershipOperandTypesSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllFromClientGroupMembershipOperandTypesValidationFaultFault", Name = "ValidationFault", Namespace = "http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        TeamMembershipOperandTypeList GetAllFromClientGroupMembershipOperandTypes();

        [System.ServiceModel.OperationContractAttribute(Action = "GetAllTaxTypes", ReplyAction = "http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
    "aService/GetAllTaxTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetAllTaxTypesSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        LuEntityList GetAllTaxTypes();

        [System.ServiceModel.OperationContractAttribute(Action = "GetLuData", ReplyAction = "http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
    "aService/GetLuDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action = "http://services.melrilix.com/ProSystemfx/MDS/2007/03/06/ReferenceDataService/ReferenceDat" +
            "aService/GetLuDataSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        System.Collections.Generic.List<LuData> GetLuData();
    }
}
