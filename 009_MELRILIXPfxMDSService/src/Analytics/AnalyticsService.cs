namespace MELRILIX.Pfx.MDS.Service.Analytics {
    /// <summary>
    /// Declaration of AnalyticsService
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.melrilix.com/ProSystemfx/MDS/2009/11/10/AnalyticsService", ConfigurationName="MELRILIX.Pfx.MDS.Service.Analytics.AnalyticsService")]
    public interface AnalyticsService {
        
        [System.ServiceModel.OperationContractAttribute(Action="ManageDataMigrationSessionDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2009/11/10/AnalyticsService/AnalyticsService/ManageDataMig" +
            "rationSessionDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2009/11/10/AnalyticsService/AnalyticsService/" +
            "ManageDataMigrationSessionDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2009/11/10/AnalyticsService/AnalyticsService/" +
            "ManageDataMigrationSessionDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Analytics.DMSession ManageDataMigrationSessionDetails(MELRILIX.Pfx.MDS.Service.Analytics.DMSession sessionInfo);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ManageDataMigrationSessionDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2009/11/10/AnalyticsService/AnalyticsService/ManageDataMig" +
            "rationSessionDetailsResponse")]
        System.IAsyncResult BeginManageDataMigrationSessionDetails(MELRILIX.Pfx.MDS.Service.Analytics.DMSession sessionInfo, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Analytics.DMSession EndManageDataMigrationSessionDetails(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="GetAllDMEntities", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2009/11/10/AnalyticsService/AnalyticsService/GetAllDMEntiti" +
            "esResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2009/11/10/AnalyticsService/AnalyticsService/" +
            "GetAllDMEntitiesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2009/11/10/AnalyticsService/AnalyticsService/" +
            "GetAllDMEntitiesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Analytics.LuEntityList GetAllDMEntities();

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllDMEntities", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2009/11/10/AnalyticsService/AnalyticsService/GetAllDMEntiti" +
            "esResponse")]
        System.IAsyncResult BeginGetAllDMEntities(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Analytics.LuEntityList EndGetAllDMEntities(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="GetAllDMEntityMigrationStatus", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2009/11/10/AnalyticsService/AnalyticsService/GetAllDMEntityM" +
            "igrationStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2009/11/10/AnalyticsService/AnalyticsService/" +
            "GetAllDMEntityMigrationStatusValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2009/11/10/AnalyticsService/AnalyticsService/" +
            "GetAllDMEntityMigrationStatusSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Analytics.LuEntityList GetAllDMEntityMigrationStatus();

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllDMEntityMigrationStatus", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2009/11/10/AnalyticsService/AnalyticsService/GetAllDMEntityM" +
            "igrationStatusResponse")]
        System.IAsyncResult BeginGetAllDMEntityMigrationStatus(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Analytics.LuEntityList EndGetAllDMEntityMigrationStatus(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="ManageDataMigrationSession", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2009/11/10/AnalyticsService/AnalyticsService/ManageDataMigr" +
            "ationSessionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2009/11/10/AnalyticsService/AnalyticsService/" +
            "ManageDataMigrationSessionSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2009/11/10/AnalyticsService/AnalyticsService/" +
            "ManageDataMigrationSessionValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Analytics.DMSession ManageDataMigrationSession(MELRILIX.Pfx.MDS.Service.Analytics.DMSession sessionInfo);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ManageDataMigrationSession", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2009/11/10/AnalyticsService/AnalyticsService/ManageDataMigr" +
            "ationSessionResponse")]
        System.IAsyncResult BeginManageDataMigrationSession(MELRILIX.Pfx.MDS.Service.Analytics.DMSession sessionInfo, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Analytics.DMSession EndManageDataMigrationSession(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="CreateDataMigrationSessionDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2009/11/10/AnalyticsService/AnalyticsService/CreateData" +
            "MigrationSessionDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2009/11/10/AnalyticsService/AnalyticsService/" +
            "CreateDataMigrationSessionDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2009/11/10/AnalyticsService/AnalyticsService/" +
            "CreateDataMigrationSessionDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Analytics.DMSessionEntityList CreateDataMigrationSessionDetails(System.Guid sessionGuid, MELRILIX.Pfx.MDS.Service.Analytics.DMSessionEntityList sessionEntityDetails);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateDataMigrationSessionDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2009/11/10/AnalyticsService/AnalyticsService/CreateData" +
            "MigrationSessionDetailsResponse")]
        System.IAsyncResult BeginCreateDataMigrationSessionDetails(System.Guid sessionGuid, MELRILIX.Pfx.MDS.Service.Analytics.DMSessionEntityList sessionEntityDetails, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Analytics.DMSessionEntityList EndCreateDataMigrationSessionDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllDMFoundationProductNames", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2009/11/10/AnalyticsService/AnalyticsService/GetAllDMFounda" +
            "tionProductNamesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2009/11/10/AnalyticsService/AnalyticsService/" +
            "GetAllDMFoundationProductNamesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2009/11/10/AnalyticsService/AnalyticsService/" +
            "GetAllDMFoundationProductNamesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Analytics.LuEntityList GetAllDMFoundationProductNames();

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllDMFoundationProductNames", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2009/11/10/AnalyticsService/AnalyticsService/GetAllDMFounda" +
            "tionProductNamesResponse")]
        System.IAsyncResult BeginGetAllDMFoundationProductNames(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Analytics.LuEntityList EndGetAllDMFoundationProductNames(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="ManageDataMigrationSessionInfo", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2009/11/10/AnalyticsService/AnalyticsService/ManageDataMigr" +
            "ationSessionInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2009/11/10/AnalyticsService/AnalyticsService/" +
            "ManageDataMigrationSessionInfoValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2009/11/10/AnalyticsService/AnalyticsService/" +
            "ManageDataMigrationSessionInfoSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.DataContracts.DMSessionInfo ManageDataMigrationSessionInfo(MELRILIX.Pfx.MDS.DataContracts.DMSessionInfo migrationSessionDetails);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ManageDataMigrationSessionInfo", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2009/11/10/AnalyticsService/AnalyticsService/ManageDataMigr" +
            "ationSessionInfoResponse")]
        System.IAsyncResult BeginManageDataMigrationSessionInfo(MELRILIX.Pfx.MDS.DataContracts.DMSessionInfo migrationSessionDetails, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.DataContracts.DMSessionInfo EndManageDataMigrationSessionInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="IsInitialMigration", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2009/11/10/AnalyticsService/AnalyticsService/IsInitialM" +
            "igrationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2009/11/10/AnalyticsService/AnalyticsService/" +
            "IsInitialMigrationSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        bool IsInitialMigration();

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="IsInitialMigration", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2009/11/10/AnalyticsService/AnalyticsService/IsInitialM" +
            "igrationResponse")]
        System.IAsyncResult BeginIsInitialMigration(System.AsyncCallback callback, object asyncState);
        
        bool EndIsInitialMigration(System.IAsyncResult result);
    }
}
