namespace MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Generator", Namespace="http://schemas.datacontract.org/2004/07/MELRILIX.Pfx.MDS.Notification.BusinessEntities" +
        "")]
    public enum Generator {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Client = 1,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Staff = 2,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.melrilix.com/ProSystemfx/MDS/2010/05/27/UnauthenticatedNotificationService", ConfigurationName="MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.UnauthenticatedNotificationService")]
    public interface UnauthenticatedNotificationService {
        
        [System.ServiceModel.OperationContractAttribute(Action="ProcessNotification", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2010/05/27/UnauthenticatedNotificationServ" +
            "ice/UnauthenticatedNotificationService/ProcessNotificationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2010/05/27/UnauthenticatedNotificationServ" +
            "ice/UnauthenticatedNotificationService/ProcessNotificationValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2010/05/27/UnauthenticatedNotificationServ" +
            "ice/UnauthenticatedNotificationService/ProcessNotificationSystemFaultContractFau" +
            "lt", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        bool ProcessNotification([System.ServiceModel.MessageParameterAttribute(Name="processNotification")] MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.ProcessNotification processNotification1);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ProcessNotification", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2010/05/27/UnauthenticatedNotificationServ" +
            "ice/UnauthenticatedNotificationService/ProcessNotificationResponse")]
        System.IAsyncResult BeginProcessNotification(MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.ProcessNotification processNotification, System.AsyncCallback callback, object asyncState);
        
        bool EndProcessNotification(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="SendIUEmail", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2010/05/27/UnauthenticatedNotificationServ" +
            "ice/UnauthenticatedNotificationService/SendIUEmailResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2010/05/27/UnauthenticatedNotificationServ" +
            "ice/UnauthenticatedNotificationService/SendIUEmailSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2010/05/27/UnauthenticatedNotificationServ" +
            "ice/UnauthenticatedNotificationService/SendIUEmailValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        bool SendIUEmail(MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.EmailDetail emailDetail);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="SendIUEmail", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2010/05/27/UnauthenticatedNotificationServ" +
            "ice/UnauthenticatedNotificationService/SendIUEmailResponse")]
        System.IAsyncResult BeginSendIUEmail(MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.EmailDetail emailDetail, System.AsyncCallback callback, object asyncState);
        
        bool EndSendIUEmail(System.IAsyncResult result);
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.melrilix.com/ProSystemfx/MDS/2010/05/27/UnauthenticatedSilentNotificationS" +
        "ervice", ConfigurationName="MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.UnauthenticatedSilentNotificationS" +
        "ervice")]
    public interface UnauthenticatedSilentNotificationService {
        
        [System.ServiceModel.OperationContractAttribute(Action="SendSilentInstallNotifications", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2010/05/27/Unauthenticate" +
            "dSilentNotificationService/UnauthenticatedSilentNotificationService/SendSilentIns" +
            "tallNotificationsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2010/05/27/Unauthenticate" +
            "dNotificationService/UnauthenticatedSilentNotificationService/SendSilentInstallNo" +
            "tificationsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2010/05/27/Unauthenticate" +
            "dNotificationService/UnauthenticatedSilentNotificationService/SendSilentInstallNo" +
            "tificationslValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        void SendSilentInstallNotifications(System.Collections.Generic.List<MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.WorkProduct> productsList);
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Name="WorkProduct", Namespace="NameSpace")]
    public enum WorkProduct {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAM = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Tax = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Project = 3,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Practice = 4,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Document = 5,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SupportTools = 6,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Portal = 7,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Reports = 8,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WorkStreamPremier = 9,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PulseWebsite = 10,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EFileManager = 11,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ClientPremier = 12,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GLDirect = 13,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TaxNotebook = 14,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentStorage = 15,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TaxDataImportExport = 16,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BatchExtenIndividual = 17,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BatchExtenBusiness = 18,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ClientImportUtility = 19,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EncryptionKey = 20,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SegregatedDB = 21,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentOP = 22,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SaasScan = 23,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StaffImportUtility = 24,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SDKCommon = 25,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SDKTax = 26,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SDKWrokflow = 27,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TaxExchange = 28,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ComSDKCommon = 29,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ComSDKTax = 30,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ComSDKWrokflow = 31,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CanadianMELRILIXDocument = 32,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MobileDocumentTrial = 33,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MobileDocument = 34,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ESignPilot = 35,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CanadianPortalClientAreas = 36,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CanadianPortal = 37,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CanadianPortalPremiere = 38,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CanadianPortalStorage = 39,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ComIntelliConnect = 40,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NonComIntelliConnect = 41,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TaxEqualization = 42,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PortalPremiere = 43,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PortalStorage = 44,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PortalClientAreas = 45,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MobilePortalTrial = 46,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MobilePortal = 47,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DataQuery = 48,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomaticExcenstionSpecialty = 49,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PracticeMobile = 50,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PracticeMobileTrial = 51,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WorkstreamMobile = 52,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WorkstreamMobileTrial = 53,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PracticeManagementMobile = 54,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EngagementTrialBalance = 55,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EngagementWorkPaper = 56,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SalesforceConnector = 57,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MELRILIXEsign = 58,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IxdavelAccount = 59,
    }
}
