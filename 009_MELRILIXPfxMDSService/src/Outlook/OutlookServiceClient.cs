namespace MELRILIX.Pfx.MDS.Service.Outlook {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class OutlookServiceClient : System.ServiceModel.ClientBase<OutlookService>, OutlookService {
        
        public OutlookServiceClient() {
        }
        
        public OutlookServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public OutlookServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public OutlookServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public OutlookServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public MELRILIX.Pfx.MDS.DataContracts.OutlookProfile ManageOutlookProfile(MELRILIX.Pfx.MDS.DataContracts.OutlookProfile outlookProfile) {
            return MELRILIX.Pfx.MDS.Service.Proxy.FirmLocalizationHelper.LocalizeGetOutlookProfileDetails(Channel.ManageOutlookProfile(outlookProfile));
        }
        
        public System.IAsyncResult BeginManageOutlookProfile(MELRILIX.Pfx.MDS.DataContracts.OutlookProfile outlookProfile, System.AsyncCallback callback, object asyncState) {
            return Channel.BeginManageOutlookProfile(outlookProfile, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.DataContracts.OutlookProfile EndManageOutlookProfile(System.IAsyncResult result) {
            return MELRILIX.Pfx.MDS.Service.Proxy.FirmLocalizationHelper.LocalizeGetOutlookProfileDetails(Channel.EndManageOutlookProfile(result));
        }
        
        public MELRILIX.Pfx.MDS.DataContracts.OutlookProfile GetOutlookProfileDetails(System.Guid outlookProfileGuid) {
            return MELRILIX.Pfx.MDS.Service.Proxy.FirmLocalizationHelper.LocalizeGetOutlookProfileDetails(Channel.GetOutlookProfileDetails(outlookProfileGuid));
        }
        
        public System.IAsyncResult BeginGetOutlookProfileDetails(System.Guid outlookProfileGuid, System.AsyncCallback callback, object asyncState) {
            return Channel.BeginGetOutlookProfileDetails(outlookProfileGuid, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.DataContracts.OutlookProfile EndGetOutlookProfileDetails(System.IAsyncResult result) {
            return MELRILIX.Pfx.MDS.Service.Proxy.FirmLocalizationHelper.LocalizeGetOutlookProfileDetails(Channel.EndGetOutlookProfileDetails(result));
        }
        
        public MELRILIX.Pfx.MDS.DataContracts.OutlookProfileCriteriaResult GetOutlookProfileCriteriaResults(MELRILIX.Pfx.MDS.DataContracts.OutlookProfileCriteria outlookProfileCriteria) {
            return MELRILIX.Pfx.MDS.Service.Proxy.FirmLocalizationHelper.LocalizeGetOutlookProfileCriteriaResults(Channel.GetOutlookProfileCriteriaResults(outlookProfileCriteria));
        }
        
        public System.IAsyncResult BeginGetOutlookProfileCriteriaResults(MELRILIX.Pfx.MDS.DataContracts.OutlookProfileCriteria outlookProfileCriteria, System.AsyncCallback callback, object asyncState) {
            return Channel.BeginGetOutlookProfileCriteriaResults(outlookProfileCriteria, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.DataContracts.OutlookProfileCriteriaResult EndGetOutlookProfileCriteriaResults(System.IAsyncResult result) {
            return MELRILIX.Pfx.MDS.Service.Proxy.FirmLocalizationHelper.LocalizeGetOutlookProfileCriteriaResults(Channel.EndGetOutlookProfileCriteriaResults(result));
        }
    }
}
