namespace MELRILIX.Pfx.MDS.Service.Usage {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ValidationFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/ValidationFaultContract")]
    public partial class ValidationFaultContract : MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract {
        
        public ValidationFaultContract() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class UsageServiceClient : System.ServiceModel.ClientBase<MELRILIX.Pfx.MDS.Service.Usage.UsageService>, MELRILIX.Pfx.MDS.Service.Usage.UsageService {
        
        public UsageServiceClient() {
        }
        
        public UsageServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UsageServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UsageServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UsageServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void SaveUserPlatformDetails(MELRILIX.Pfx.MDS.Service.Usage.UserPlatform userPlatform, System.Guid UserID, int AccountID) {
            base.Channel.SaveUserPlatformDetails(userPlatform, UserID, AccountID);
        }
        
        public void SaveUsageDetails(MELRILIX.Pfx.MDS.Service.Usage.ApplicationID appID, System.Guid UserID, int AccountID) {
            base.Channel.SaveUsageDetails(appID, UserID, AccountID);
        }
        
        public System.Data.DataSet GetPlatformLuData() {
            return base.Channel.GetPlatformLuData();
        }
        
        public System.Data.DataSet GetApplicationLuData() {
            return base.Channel.GetApplicationLuData();
        }
        
        public System.Data.DataSet GetPlatformSummaryReport() {
            return base.Channel.GetPlatformSummaryReport();
        }
        
        public System.Data.DataSet GetPlatformSummaryDetailReport(bool IncludeInternalAccounts) {
            return base.Channel.GetPlatformSummaryDetailReport(IncludeInternalAccounts);
        }
        
        public System.Data.DataSet GetPlatformDetailReport() {
            return base.Channel.GetPlatformDetailReport();
        }
        
        public System.Data.DataSet GetApplicationUsageReport() {
            return base.Channel.GetApplicationUsageReport();
        }
        
        public void CollectApplicationUsageDetails(MELRILIX.Pfx.MDS.DataContracts.AppUsageDataList usageList) {
            base.Channel.CollectApplicationUsageDetails(usageList);
        }
        
        public MELRILIX.Pfx.MDS.DataContracts.UsageDataObject GetApplicationUsageForTheDay() {
            return base.Channel.GetApplicationUsageForTheDay();
        }
        
        public System.IAsyncResult BeginGetApplicationUsageForTheDay(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetApplicationUsageForTheDay(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.DataContracts.UsageDataObject EndGetApplicationUsageForTheDay(System.IAsyncResult result) {
            return base.Channel.EndGetApplicationUsageForTheDay(result);
        }
    }
}
