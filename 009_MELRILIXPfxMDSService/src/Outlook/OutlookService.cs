namespace MELRILIX.Pfx.MDS.Service.Outlook {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/OutlookService", ConfigurationName="MELRILIX.Pfx.MDS.Service.Outlook.OutlookService")]
    public interface OutlookService {
        
        [System.ServiceModel.OperationContractAttribute(Action="ManageOutlookProfile", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/OutlookService/OutlookService/Ma" +
            "nageOutlookProfileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/OutlookService/OutlookService/Ma" +
            "nageOutlookProfileValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/OutlookService/OutlookService/Ma" +
            "nageOutlookProfileSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.DataContracts.OutlookProfile ManageOutlookProfile(MELRILIX.Pfx.MDS.DataContracts.OutlookProfile outlookProfile);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ManageOutlookProfile", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/OutlookService/OutlookService/Ma" +
            "nageOutlookProfileResponse")]
        System.IAsyncResult BeginManageOutlookProfile(MELRILIX.Pfx.MDS.DataContracts.OutlookProfile outlookProfile, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.DataContracts.OutlookProfile EndManageOutlookProfile(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="GetOutlookProfileDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/OutlookService/OutlookService/Ge" +
            "tOutlookProfileDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/OutlookService/OutlookService/Ge" +
            "tOutlookProfileDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/OutlookService/OutlookService/Ge" +
            "tOutlookProfileDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.DataContracts.OutlookProfile GetOutlookProfileDetails(System.Guid outlookProfileGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetOutlookProfileDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/OutlookService/OutlookService/Ge" +
            "tOutlookProfileDetailsResponse")]
        System.IAsyncResult BeginGetOutlookProfileDetails(System.Guid outlookProfileGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.DataContracts.OutlookProfile EndGetOutlookProfileDetails(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="GetOutlookProfileCriteriaResults", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/OutlookService/OutlookService/Ge" +
            "tOutlookProfileCriteriaResultsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/OutlookService/OutlookService/Ge" +
            "tOutlookProfileCriteriaResultsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/OutlookService/OutlookService/Ge" +
            "tOutlookProfileCriteriaResultsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.DataContracts.OutlookProfileCriteriaResult GetOutlookProfileCriteriaResults(MELRILIX.Pfx.MDS.DataContracts.OutlookProfileCriteria outlookProfileCriteria);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetOutlookProfileCriteriaResults", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2007/03/19/OutlookService/OutlookService/Ge" +
            "tOutlookProfileCriteriaResultsResponse")]
        System.IAsyncResult BeginGetOutlookProfileCriteriaResults(MELRILIX.Pfx.MDS.DataContracts.OutlookProfileCriteria outlookProfileCriteria, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.DataContracts.OutlookProfileCriteriaResult EndGetOutlookProfileCriteriaResults(System.IAsyncResult result);
    }
}
