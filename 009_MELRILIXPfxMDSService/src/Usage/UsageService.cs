namespace MELRILIX.Pfx.MDS.Service.Usage
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.melrilix.com/ProSystemfx/MDS/2010/11/01/UsageService", ConfigurationName="MELRILIX.Pfx.MDS.Service.Usage.UsageService")]
    public interface UsageService
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="SaveUserPlatformDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2010/11/01/UsageService/UsageService/SaveUs" +
            "erPlatformDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2010/11/01/UsageService/UsageService/SaveUs" +
            "erPlatformDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        void SaveUserPlatformDetails(MELRILIX.Pfx.MDS.Service.Usage.UserPlatform userPlatform, System.Guid UserID, int AccountID);
        
        [System.ServiceModel.OperationContractAttribute(Action="SaveUsageDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2010/11/01/UsageService/UsageService/SaveUs" +
            "ageDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2010/11/01/UsageService/UsageService/SaveUs" +
            "ageDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        void SaveUsageDetails(MELRILIX.Pfx.MDS.Service.Usage.ApplicationID appID, System.Guid UserID, int AccountID);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetPlatformLuData", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2010/11/01/UsageService/UsageService/GetPlatf" +
            "ormLuDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2010/11/01/UsageService/UsageService/GetPlatf" +
            "ormLuDataSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        System.Data.DataSet GetPlatformLuData();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetApplicationLuData", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2010/11/01/UsageService/UsageService/GetAppl" +
            "icationLuDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2010/11/01/UsageService/UsageService/GetAppl" +
            "icationLuDataSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        System.Data.DataSet GetApplicationLuData();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetPlatformSummaryReport", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2010/11/01/UsageService/UsageService/GetPlat" +
            "formSummaryReportResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2010/11/01/UsageService/UsageService/GetPlat" +
            "formSummaryReportSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        System.Data.DataSet GetPlatformSummaryReport();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetPlatformSummaryDetailReport", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2010/11/01/UsageService/UsageServ" +
            "ice/GetPlatformSummaryDetailReportResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2010/11/01/UsageService/UsageService/GetPlat" +
            "formSummaryDetailReportSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        System.Data.DataSet GetPlatformSummaryDetailReport(bool IncludeInternalAccounts);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetPlatformDetailReport", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2010/11/01/UsageService/UsageService/GetPla" +
            "tformDetailReportResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2010/11/01/UsageService/UsageService/GetPla" +
            "tformDetailReportSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        System.Data.DataSet GetPlatformDetailReport();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetApplicationUsageReport", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2010/11/01/UsageService/UsageServic" +
            "e/GetApplicationUsageReportResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2010/11/01/UsageService/UsageService/GetAppl" +
            "icationUsageReportSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        System.Data.DataSet GetApplicationUsageReport();
        
        [System.ServiceModel.OperationContractAttribute(Action="CollectApplicationUsageDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2010/11/01/UsageService/Us" +
            "ageService/CollectApplicationUsageDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2010/11/01/UsageService/UsageService/Coll" +
            "ectApplicationUsageDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        void CollectApplicationUsageDetails(MELRILIX.Pfx.MDS.DataContracts.AppUsageDataList usageList);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetApplicationUsageForTheDay", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2010/11/01/UsageService/Usa" +
            "geService/GetApplicationUsageForTheDayResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2010/11/01/UsageService/UsageService/GetA" +
            "pplicationUsageForTheDaySystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.DataContracts.UsageDataObject GetApplicationUsageForTheDay();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetApplicationUsageForTheDay", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2010/11/01/UsageService/Usa" +
            "geService/GetApplicationUsageForTheDayResponse")]
        System.IAsyncResult BeginGetApplicationUsageForTheDay(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.DataContracts.UsageDataObject EndGetApplicationUsageForTheDay(
                    System.IAsyncResult result);
    }
}
