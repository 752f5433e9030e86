namespace MELRILIX.Pfx.MDS.Service.Firm {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// The load strategy used for efficiently deserializing complex graphs of objects
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoadStrategies", Namespace="http://schemas.melrilix.example/ProSystemfx/MDS/2006/12/24/LoadStrategies")]
    public enum LoadStrategies : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Lazy = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Eager = 1,
    }
}


namespace MELRILIX.Pfx.MDS.Service.FirmCatalog {
    using MELRILIX.Pfx.MDS.Service.Firm;
    
    
    /// <summary>
    /// Defines a set of operations for retrieving firm catalog data.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmCatalogService", ConfigurationName="MELRILIX.Pfx.MDS.Service.FirmCatalog.FirmCatalogService")]
    public interface FirmCatalogService {
        
        /// <summary>
        /// Retrieves a list containing all firm address types
        /// </summary>
        /// <returns>
        /// A list containing all firm address types
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="GetAllFirmAddressTypes", ReplyAction="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmCatalogService/FirmCatalogSer" +
            "vice/GetAllFirmAddressTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmCatalogService/FirmCatalogSer" +
            "vice/GetAllFirmAddressTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.example/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmAddressTypeList GetAllFirmAddressTypes();
        
        /// <summary>
        /// Retrieves a list containing all firm email types
        /// </summary>
        /// <returns>
        /// A list containing all firm email types
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="GetAllFirmEmailTypes", ReplyAction="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmCatalogService/FirmCatalogSer" +
            "vice/GetAllFirmEmailTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmCatalogService/FirmCatalogSer" +
            "vice/GetAllFirmEmailTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.example/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmEmailTypeList GetAllFirmEmailTypes();
        
        /// <summary>
        /// Retrieves a list containing all firm phone types
        /// </summary>
        /// <returns>
        /// A list containing all firm phone types
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="GetAllFirmPhoneTypes", ReplyAction="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmCatalogService/FirmCatalogSer" +
            "vice/GetAllFirmPhoneTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmCatalogService/FirmCatalogSer" +
            "vice/GetAllFirmPhoneTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.example/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmPhoneTypeList GetAllFirmPhoneTypes();
        
        /// <summary>
        /// Retrieves a list containing all firm languages
        /// </summary>
        /// <returns>
        /// A list containing all firm languages
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="GetAllFirmLanuages", ReplyAction="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmCatalogService/FirmCatalogSer" +
            "vice/GetAllFirmLanuagesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmCatalogService/FirmCatalogSer" +
            "vice/GetAllFirmLanuagesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.example/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmLanguageList GetAllFirmLanuages();
        
        /// <summary>
        /// Retrieves a list containing all firm instant messenger types
        /// </summary>
        /// <returns>
        /// A list containing all firm instant messenger types
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="GetAllFirmInstantMessengerTypes", ReplyAction="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmCatalogService/FirmCatalogSer" +
            "vice/GetAllFirmInstantMessengerTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmCatalogService/FirmCatalogSer" +
            "vice/GetAllFirmInstantMessengerTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.example/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmInstantMessengerTypeList GetAllFirmInstantMessengerTypes();
        
        /// <summary>
        /// Retrieves a list containing all firm instant messenger providers from the context
        /// of this firm service
        /// </summary>
        /// <returns>
        /// A list containing all firm instant messenger providers from the context of
        /// this firm's service.
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="GetAllFromFirmInstantMessengerProvider", ReplyAction="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmCatalogService/FirmCatalogSer" +
            "vice/GetAllFromFirmInstantMessengerProviderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmCatalogService/FirmCatalogSer" +
            "vice/GetAllFromFirmInstantMessengerProviderSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.example/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmInstantMessengerProviderList GetAllFromFirmInstantMessengerProvider();
        
        /// <summary>
        /// Retrieves a list containing all firm instant messenger providers
        /// </summary>
        /// <returns>
        /// A list containing all firm instant messenger providers
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="GetAllFirmInstantMessengerProviders", ReplyAction="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmCatalogService/FirmCatalogSer" +
            "vice/GetAllFirmInstantMessengerProvidersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmCatalogService/FirmCatalogSer" +
            "vice/GetAllFirmInstantMessengerProvidersSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.example/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmInstantMessengerProviderList GetAllFirmInstantMessengerProviders();
    }
}


namespace MELRILIX.Pfx.MDS.Service.FirmEmployeeOrganizationService {
    using MELRILIX.Pfx.MDS.Service.Firm;
    using System;
    
    
    /// <summary>
    /// Defines a set of operations for managing organizational structure
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmEmployeeOrganizationService", ConfigurationName="MELRILIX.Pfx.MDS.Service.FirmEmployeeOrganizationService.FirmEmployeeOrganizationS" +
        "ervice")]
    public interface FirmEmployeeOrganizationService {
        
        /// <summary>
        /// Creates one or more new firm positions
        /// </summary>
        /// <param name="firmPositions">
        /// One or more firm positions to be created
        /// </param>
        /// <returns>
        /// Firm positions with values that were assigned by the service. 
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="CreateFirmPositions", ReplyAction="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmEmployeeOrganizationService/Firm" +
            "EmployeeOrganizationService/CreateFirmPositionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmEmployeeOrganizationService/Firm" +
            "EmployeeOrganizationService/CreateFirmPositionsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmEmployeeOrganizationService/Firm" +
            "EmployeeOrganizationService/CreateFirmPositionsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.example/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmPositionList CreateFirmPositions(FirmPositionList firmPositions);
        
        /// <summary>
        /// Updates one or more firm positions
        /// </summary>
        /// <param name="firmPositions">
        /// One or more firm positions to be updated
        /// </param>
        /// <returns>
        /// Firm positions with values that were established by the service.
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="UpdateFirmPositions", ReplyAction="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmEmployeeOrganizationService/Firm" +
            "EmployeeOrganizationService/UpdateFirmPositionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmEmployeeOrganizationService/Firm" +
            "EmployeeOrganizationService/UpdateFirmPositionsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.example/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmEmployeeOrganizationService/Firm" +
            "EmployeeOrganizationService/UpdateFirmPositionsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        FirmPositionList UpdateFirmPositions(FirmPositionList firmPositions);
        
        /// <summary>
        /// Retrieves a single firm position
        /// </summary>
        /// <param name="firmPositionGuid">
        /// Unique Key (GUID) for the firm position
        /// </param>
        /// <returns>
        /// A single firm position
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="GetFirmPositionFromFirmPositionGUID", ReplyAction="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmEmployeeOrganizationService/Firm" +
            "EmployeeOrganizationService/GetFirmPositionFromFirmPositionGUIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmEmployeeOrganizationService/Firm" +
            "EmployeeOrganizationService/GetFirmPositionFromFirmPositionGUIDSystemFaultContra" +
            "ctFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.example/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmEmployeeOrganizationService/Firm" +
            "EmployeeOrganizationService/GetFirmPositionFromFirmPositionGUIDValidationFaultFa" +
            "ult", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        FirmPosition GetFirmPositionFromFirmPositionGUID(System.Guid firmPositionGuid);
        
        /// <summary>
        /// Retrieves a list containing the firm position for this service
        /// </summary>
        /// <returns>
        /// A list containing firm position
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="GetFirmPositionFromFirmGUID", ReplyAction="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmEmployeeOrganizationService/Firm" +
            "EmployeeOrganizationService/GetFirmPositionFromFirmGUIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmEmployeeOrganizationService/Firm" +
            "EmployeeOrganizationService/GetFirmPositionFromFirmGUIDSystemFaultContractFault" +
            "", Name="SystemFaultContract", Namespace="http://schemas.melrilix.example/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmPositionList GetFirmPositionFromFirmGUID();
        
        /// <summary>
        /// Retrieves a list containing all firm positions
        /// </summary>
        /// <returns>
        /// A list containing all firm positions
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="GetAllFromFirmPosition", ReplyAction="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmEmployeeOrganizationService/Firm" +
            "EmployeeOrganizationService/GetAllFromFirmPositionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmEmployeeOrganizationService/Firm" +
            "EmployeeOrganizationService/GetAllFromFirmPositionSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.example/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmPositionList GetAllFromFirmPosition();
        
        /// <summary>
        /// Retrieves a list containing all firm positions for DM
        /// </summary>
        /// <returns>
        /// A list containing all firm positions
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="GetAllFromFirmPositionForDM", ReplyAction="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmEmployeeOrganizationService/Firm" +
            "EmployeeOrganizationService/GetAllFromFirmPositionForDMResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmEmployeeOrganizationService/Firm" +
            "EmployeeOrganizationService/GetAllFromFirmPositionForDMSystemFaultContractFault" +
            "", Name="SystemFaultContract", Namespace="http://schemas.melrilix.example/ProSystemfx/MDS/2006/12/24/SystemFault")]
        FirmPositionList GetAllFromFirmPositionForDM();
        
        /// <summary>
        /// Deletes one or more firm positions
        /// </summary>
        /// <param name="firmPositions">
        /// One or more firm positions to be deleted
        /// </param>
        [System.ServiceModel.OperationContractAttribute(Action="DeleteFirmPositions", ReplyAction="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmEmployeeOrganizationService/Firm" +
            "EmployeeOrganizationService/DeleteFirmPositionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmEmployeeOrganizationService/Firm" +
            "EmployeeOrganizationService/DeleteFirmPositionsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.example/ProSystemfx/MDS/2007/06/22/FirmEmployeeOrganizationService/Firm" +
            "EmployeeOrganizationService/DeleteFirmPositionsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.example/ProSystemfx/MDS/2006/12/24/SystemFault")]
        void DeleteFirmPositions(FirmPositionList firmPositions);
    }
}
