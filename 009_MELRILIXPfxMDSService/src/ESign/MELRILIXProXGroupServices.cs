namespace MELRILIX.Pfx.MDS.Service.ESign {
    using System.Xml.Serialization;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace=@"https://www.assuresign.net/Services/DocumentNOW/Links", ConfigurationName="ILinkService")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.Notification))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.Link))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterInfo))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterItemBase))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterListQueryBase))]
    public interface ILinkService {
        
        [System.ServiceModel.OperationContractAttribute(Action=@"https://www.assuresign.net/Services/DocumentNOW/Links/ILinkService/GetAccessLink", ReplyAction=@"https://www.assuresign.net/Services/DocumentNOW/Links/ILinkService/GetAccessLinkResponse")]
        MELRILIX.Pfx.MDS.Service.ESign.GetAccessLinkResult GetAccessLink(MELRILIX.Pfx.MDS.Service.ESign.GetAccessLinkRequest Request);
        
        [System.ServiceModel.OperationContractAttribute(Action=@"https://www.assuresign.net/Services/DocumentNOW/Links/ILinkService/GetSigningLinks", ReplyAction=@"https://www.assuresign.net/Services/DocumentNOW/Links/ILinkService/GetSigningLinksResponse")]
        MELRILIX.Pfx.MDS.Service.ESign.GetSigningLinksResult GetSigningLinks(MELRILIX.Pfx.MDS.Service.ESign.GetSigningLinksRequest Request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace=@"https://www.assuresign.net/Services/DocumentNOW/ListNotifications", ConfigurationName="IListNotificationsService")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.Notification))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.Link))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterInfo))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterItemBase))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterListQueryBase))]
    public interface IListNotificationsService {
        
        [System.ServiceModel.OperationContractAttribute(Action=@"https://www.assuresign.net/Services/DocumentNOW/ListNotifications/IListNotificationsService/" +
            "ListNotifications", ReplyAction=@"https://www.assuresign.net/Services/DocumentNOW/ListNotifications/IListNotificationsService/" +
            "ListNotificationsResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="NotificationQueryResults")]
        MELRILIX.Pfx.MDS.Service.ESign.NotificationListQueryResult[] ListNotifications([System.ServiceModel.MessageParameterAttribute(Name="NotificationQueries")] MELRILIX.Pfx.MDS.Service.ESign.NotificationListQuery[] NotificationQueries);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace=@"https://www.assuresign.net/Services/DocumentNOW/ListParameters", ConfigurationName="IListParametersService")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.Notification))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.Link))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterInfo))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterItemBase))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterListQueryBase))]
    public interface IListParametersService {
        
        [System.ServiceModel.OperationContractAttribute(Action=@"https://www.assuresign.net/Services/DocumentNOW/ListParameters/IListParametersService/" +
            "ListParameters", ReplyAction=@"https://www.assuresign.net/Services/DocumentNOW/ListParameters/IListParametersService/" +
            "ListParametersResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ParameterListQueryResult")]
        MELRILIX.Pfx.MDS.Service.ESign.ParameterListQueryResult ListParameters([System.ServiceModel.MessageParameterAttribute(Name="ParameterListQuery")] MELRILIX.Pfx.MDS.Service.ESign.ParameterListQuery ParameterListQuery);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace=@"https://www.assuresign.net/Services/DocumentNOW/ListSignatories", ConfigurationName="IListSignatoriesService")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.Notification))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.Link))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterInfo))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterItemBase))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterListQueryBase))]
    public interface IListSignatoriesService {
        
        [System.ServiceModel.OperationContractAttribute(Action=@"https://www.assuresign.net/Services/DocumentNOW/ListSignatories/IListSignatoriesService/" +
            "ListSignatories", ReplyAction=@"https://www.assuresign.net/Services/DocumentNOW/ListSignatories/IListSignatoriesService/" +
            "ListSignatoriesResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="SignatoryListQueryResult")]
        MELRILIX.Pfx.MDS.Service.ESign.SignatoryListQueryResult ListSignatories([System.ServiceModel.MessageParameterAttribute(Name="SignatoryListQuery")] MELRILIX.Pfx.MDS.Service.ESign.SignatoryListQuery SignatoryListQuery);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace=@"https://www.assuresign.net/Services/DocumentNOW/ListTemplates", ConfigurationName="IListTemplatesService")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.Notification))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.Link))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterInfo))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterItemBase))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterListQueryBase))]
    public interface IListTemplatesService {
        
        [System.ServiceModel.OperationContractAttribute(Action=@"https://www.assuresign.net/Services/DocumentNOW/ListTemplates/IListTemplatesService/ListTemplates", ReplyAction=@"https://www.assuresign.net/Services/DocumentNOW/ListTemplates/IListTemplatesService/ListTemplatesResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="TemplateListQueryResult")]
        MELRILIX.Pfx.MDS.Service.ESign.TemplateListQueryResult ListTemplates([System.ServiceModel.MessageParameterAttribute(Name="TemplateListQuery")] MELRILIX.Pfx.MDS.Service.ESign.TemplateListQuery TemplateListQuery);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace=@"https://www.assuresign.net/Services/DocumentNOW/LookupSession", ConfigurationName="ILookupSessionService")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.Notification))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.Link))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterInfo))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterItemBase))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterListQueryBase))]
    public interface ILookupSessionService {
        
        [System.ServiceModel.OperationContractAttribute(Action=@"https://www.assuresign.net/Services/DocumentNOW/LookupSession/ILookupSessionService/Loo" +
            "kupSession", ReplyAction=@"https://www.assuresign.net/Services/DocumentNOW/LookupSession/ILookupSessionService/Loo" +
            "kupSessionResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="SessionLookupResults")]
        MELRILIX.Pfx.MDS.Service.ESign.SessionLookupResult[] LookupSession([System.ServiceModel.MessageParameterAttribute(Name="SessionLookups")] MELRILIX.Pfx.MDS.Service.ESign.SessionLookup[] SessionLookups);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace=@"https://www.assuresign.net/Services/DocumentNOW/Ping", ConfigurationName="IPingService")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.Notification))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.Link))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterInfo))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterItemBase))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterListQueryBase))]
    public interface IPingService {
        
        [System.ServiceModel.OperationContractAttribute(Action=@"https://www.assuresign.net/Services/DocumentNOW/Ping/IPingService/Ping", ReplyAction=@"https://www.assuresign.net/Services/DocumentNOW/Ping/IPingService/PingResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="PingResult")]
        MELRILIX.Pfx.MDS.Service.ESign.PingResult Ping();
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace=@"https://www.assuresign.net/Services/DocumentNOW/ResendNotification", ConfigurationName="IResendNotificationService")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.Notification))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.Link))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterInfo))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterItemBase))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterListQueryBase))]
    public interface IResendNotificationService {
        
        [System.ServiceModel.OperationContractAttribute(Action=@"https://www.assuresign.net/Services/DocumentNOW/ResendNotification/IResendNotificationSe" +
            "rvice/ResendNotification", ReplyAction=@"https://www.assuresign.net/Services/DocumentNOW/ResendNotification/IResendNotificationSe" +
            "rvice/ResendNotificationResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ResendResults")]
        MELRILIX.Pfx.MDS.Service.ESign.ResendNotificationResult[] ResendNotification([System.ServiceModel.MessageParameterAttribute(Name="ResendRequests")] MELRILIX.Pfx.MDS.Service.ESign.ResendNotificationRequest[] ResendRequests);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace=@"https://www.assuresign.net/Services/DocumentNOW/RetrieveTemplateInfo", ConfigurationName="IRetrieveTemplateInfoService")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.Notification))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.Link))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterInfo))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterItemBase))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterListQueryBase))]
    public interface IRetrieveTemplateInfoService {
        
        [System.ServiceModel.OperationContractAttribute(Action=@"https://www.assuresign.net/Services/DocumentNOW/RetrieveTemplateInfo/IRetrieveTemplateInfoSe" +
            "rvice/RetrieveTemplateInfo", ReplyAction=@"https://www.assuresign.net/Services/DocumentNOW/RetrieveTemplateInfo/IRetrieveTemplateInfoSe" +
            "rvice/RetrieveTemplateInfoResponse")]
        MELRILIX.Pfx.MDS.Service.ESign.TemplateInfoQueryResult RetrieveTemplateInfo([System.ServiceModel.MessageParameterAttribute(Name="TemplateInfoQuery")] MELRILIX.Pfx.MDS.Service.ESign.TemplateInfoQuery TemplateInfoQuery);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace=@"https://www.assuresign.net/Services/DocumentNOW/Submit", ConfigurationName="ISubmitService")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.Notification))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.Link))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterInfo))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterItemBase))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterListQueryBase))]
    public interface ISubmitService {
        
        [System.ServiceModel.OperationContractAttribute(Action=@"https://www.assuresign.net/Services/DocumentNOW/Submit/ISubmitService/SubmitWithFile", ReplyAction=@"https://www.assuresign.net/Services/DocumentNOW/Submit/ISubmitService/SubmitWithFileResponse")]
        MELRILIX.Pfx.MDS.Service.ESign.DocumentResult[] SubmitWithFile([System.ServiceModel.MessageParameterAttribute(Name="Documents")] MELRILIX.Pfx.MDS.Service.ESign.FileDocument[] Documents);
        
        [System.ServiceModel.OperationContractAttribute(Action=@"https://www.assuresign.net/Services/DocumentNOW/Submit/ISubmitService/AsyncSubmitWithFile", ReplyAction=@"https://www.assuresign.net/Services/DocumentNOW/Submit/ISubmitService/AsyncSubmitWithFileResponse")]
        MELRILIX.Pfx.MDS.Service.ESign.AsyncSubmissionResult AsyncSubmitWithFile([System.ServiceModel.MessageParameterAttribute(Name="Documents")] MELRILIX.Pfx.MDS.Service.ESign.FileDocument[] Documents);
        
        [System.ServiceModel.OperationContractAttribute(Action=@"https://www.assuresign.net/Services/DocumentNOW/Submit/ISubmitService/SubmitWithFileRetr" +
            "ieval", ReplyAction=@"https://www.assuresign.net/Services/DocumentNOW/Submit/ISubmitService/SubmitWithFileRetr" +
            "ievalResponse")]
        MELRILIX.Pfx.MDS.Service.ESign.DocumentResult[] SubmitWithFileRetrieval([System.ServiceModel.MessageParameterAttribute(Name="Documents")] MELRILIX.Pfx.MDS.Service.ESign.FileRetrievalDocument[] Documents);
        
        [System.ServiceModel.OperationContractAttribute(Action=@"https://www.assuresign.net/Services/DocumentNOW/Submit/ISubmitService/AsyncSubmitWithFil" +
            "eRetrieval", ReplyAction=@"https://www.assuresign.net/Services/DocumentNOW/Submit/ISubmitService/AsyncSubmitWithFil" +
            "eRetrievalResponse")]
        MELRILIX.Pfx.MDS.Service.ESign.AsyncSubmissionResult AsyncSubmitWithFileRetrieval([System.ServiceModel.MessageParameterAttribute(Name="Documents")] MELRILIX.Pfx.MDS.Service.ESign.FileRetrievalDocument[] Documents);
        
        [System.ServiceModel.OperationContractAttribute(Action=@"https://www.assuresign.net/Services/DocumentNOW/Submit/ISubmitService/Submit", ReplyAction=@"https://www.assuresign.net/Services/DocumentNOW/Submit/ISubmitService/SubmitResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="DocumentResults")]
        MELRILIX.Pfx.MDS.Service.ESign.DocumentResult[] Submit([System.ServiceModel.MessageParameterAttribute(Name="Documents")] MELRILIX.Pfx.MDS.Service.ESign.Document[] Documents);
        
        [System.ServiceModel.OperationContractAttribute(Action=@"https://www.assuresign.net/Services/DocumentNOW/Submit/ISubmitService/AsyncSubmit", ReplyAction=@"https://www.assuresign.net/Services/DocumentNOW/Submit/ISubmitService/AsyncSubmitResponse")]
        MELRILIX.Pfx.MDS.Service.ESign.AsyncSubmissionResult AsyncSubmit([System.ServiceModel.MessageParameterAttribute(Name="Documents")] MELRILIX.Pfx.MDS.Service.ESign.Document[] Documents);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace=@"https://www.assuresign.net/Services/DocumentNOW/UpdateSignatory", ConfigurationName="IUpdateSignatoryService")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.Notification))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.Link))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterInfo))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterItemBase))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterListQueryBase))]
    public interface IUpdateSignatoryService {
        
        [System.ServiceModel.OperationContractAttribute(Action=@"https://www.assuresign.net/Services/DocumentNOW/UpdateSignatory/IUpdateSignatoryService/" +
            "UpdateSignatory", ReplyAction=@"https://www.assuresign.net/Services/DocumentNOW/UpdateSignatory/IUpdateSignatoryService/" +
            "UpdateSignatoryResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="SignatoryUpdateResults")]
        MELRILIX.Pfx.MDS.Service.ESign.SignatoryUpdateResult[] UpdateSignatory([System.ServiceModel.MessageParameterAttribute(Name="SignatoryUpdateRequests")] MELRILIX.Pfx.MDS.Service.ESign.SignatoryUpdateRequest[] SignatoryUpdateRequests);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace=@"https://www.assuresign.net/Services/DocumentNOW/Users", ConfigurationName="IUserService")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.Notification))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.Link))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterInfo))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterItemBase))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterListQueryBase))]
    public interface IUserService {
        
        [System.ServiceModel.OperationContractAttribute(Action=@"https://www.assuresign.net/Services/DocumentNOW/Users/IUserService/AuthenticateUser", ReplyAction=@"https://www.assuresign.net/Services/DocumentNOW/Users/IUserService/AuthenticateUserResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="AuthenticateUserResult")]
        MELRILIX.Pfx.MDS.Service.ESign.AuthenticateUserResult AuthenticateUser([System.ServiceModel.MessageParameterAttribute(Name="Request")] MELRILIX.Pfx.MDS.Service.ESign.AuthenticateUserRequest Request);
        
        [System.ServiceModel.OperationContractAttribute(Action=@"https://www.assuresign.net/Services/DocumentNOW/Users/IUserService/CreateUser", ReplyAction=@"https://www.assuresign.net/Services/DocumentNOW/Users/IUserService/CreateUserResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="CreateUserResult")]
        MELRILIX.Pfx.MDS.Service.ESign.CreateUserResult CreateUser([System.ServiceModel.MessageParameterAttribute(Name="Request")] MELRILIX.Pfx.MDS.Service.ESign.CreateUserRequest Request);
        
        [System.ServiceModel.OperationContractAttribute(Action=@"https://www.assuresign.net/Services/DocumentNOW/Users/IUserService/GetUser", ReplyAction=@"https://www.assuresign.net/Services/DocumentNOW/Users/IUserService/GetUserResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="GetUserResult")]
        MELRILIX.Pfx.MDS.Service.ESign.GetUserResult GetUser([System.ServiceModel.MessageParameterAttribute(Name="Request")] MELRILIX.Pfx.MDS.Service.ESign.GetUserRequest Request);
        
        [System.ServiceModel.OperationContractAttribute(Action=@"https://www.assuresign.net/Services/DocumentNOW/Users/IUserService/UpdateUser", ReplyAction=@"https://www.assuresign.net/Services/DocumentNOW/Users/IUserService/UpdateUserResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="UpdateUserResult")]
        MELRILIX.Pfx.MDS.Service.ESign.UpdateUserResult UpdateUser([System.ServiceModel.MessageParameterAttribute(Name="Request")] MELRILIX.Pfx.MDS.Service.ESign.UpdateUserRequest Request);
        
        [System.ServiceModel.OperationContractAttribute(Action=@"https://www.assuresign.net/Services/DocumentNOW/Users/IUserService/DeleteUser", ReplyAction=@"https://www.assuresign.net/Services/DocumentNOW/Users/IUserService/DeleteUserResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="DeleteUserResult")]
        MELRILIX.Pfx.MDS.Service.ESign.DeleteUserResult DeleteUser([System.ServiceModel.MessageParameterAttribute(Name="Request")] MELRILIX.Pfx.MDS.Service.ESign.DeleteUserRequest Request);
        
        [System.ServiceModel.OperationContractAttribute(Action=@"https://www.assuresign.net/Services/DocumentNOW/Users/IUserService/ListUsers", ReplyAction=@"https://www.assuresign.net/Services/DocumentNOW/Users/IUserService/ListUsersResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ListUsersResult")]
        MELRILIX.Pfx.MDS.Service.ESign.ListUsersResult ListUsers([System.ServiceModel.MessageParameterAttribute(Name="Request")] MELRILIX.Pfx.MDS.Service.ESign.ListUsersRequest Request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace=@"https://www.assuresign.net/Services/DocumentNOW/ValidateDocument", ConfigurationName="IValidateDocumentService")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.Notification))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.Link))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterInfo))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterItemBase))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterListQueryBase))]
    public interface IValidateDocumentService {
        
        [System.ServiceModel.OperationContractAttribute(Action=@"https://www.assuresign.net/Services/DocumentNOW/ValidateDocument/IValidateDocumentServi" +
            "ce/ValidateDocument", ReplyAction=@"https://www.assuresign.net/Services/DocumentNOW/ValidateDocument/IValidateDocumentServi" +
            "ce/ValidateDocumentResponse")]
        MELRILIX.Pfx.MDS.Service.ESign.ValidateDocumentQueryResult ValidateDocument([System.ServiceModel.MessageParameterAttribute(Name="ValidateDocumentQuery")] MELRILIX.Pfx.MDS.Service.ESign.ValidateDocumentQuery ValidateDocumentQuery);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace=@"https://www.assuresign.net/Services/DocumentNOW/ViewHistory", ConfigurationName="IViewHistoryService")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.Notification))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.Link))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterInfo))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterItemBase))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ESign.ParameterListQueryBase))]
    public interface IViewHistoryService {
        
        [System.ServiceModel.OperationContractAttribute(Action=@"https://www.assuresign.net/Services/DocumentNOW/ViewHistory/IViewHistoryService/Vi" +
            "ewHistory", ReplyAction=@"https://www.assuresign.net/Services/DocumentNOW/ViewHistory/IViewHistoryService/Vi" +
            "ewHistoryResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="DocumentHistoryViewResults")]
        MELRILIX.Pfx.MDS.Service.ESign.DocumentHistoryViewResult[] ViewHistory([System.ServiceModel.MessageParameterAttribute(Name="DocumentHistoryViews")] MELRILIX.Pfx.MDS.Service.ESign.DocumentHistoryView[] DocumentHistoryViews);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=@"https://www.assuresign.net/Services/DocumentNOW/Submit")]
    public enum JotBlockBorderType {
        
        NotSpecified,
        
        None,
        
        Bottom,
        
        All,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=@"https://www.assuresign.net/Services/DocumentNOW/Submit")]
    public enum JotBlockFixedInputTimingType {
        
        NotSpecified,
        
        OnDocumentStart,
        
        OnDocumentComplete,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=@"https://www.assuresign.net/Services/DocumentNOW/Submit")]
    public enum JotBlockInputType {
        
        NotSpecified,
        
        Signatory,
        
        Parameter,
        
        Fixed,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=@"https://www.assuresign.net/Services/DocumentNOW/Links")]
    public enum LinkDocumentType {
        
        Original,
        
        Interim,
        
        Completed,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=@"https://www.assuresign.net/Services/DocumentNOW/Links")]
    public enum LinkExceptionSeverity {
        
        Warning,
        
        Error,
        
        Fatal,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=@"https://www.assuresign.net/Services/DocumentNOW/ListNotifications")]
    public enum NotificationListExceptionSeverity {
        
        Warning,
        
        Error,
        
        Fatal,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=@"https://www.assuresign.net/Services/DocumentNOW/ListNotifications")]
    public enum NotificationTimingType {
        
        SigningStep_Started,
        
        SigningStep_Completed,
        
        Document_Started,
        
        Document_Completed,
        
        Document_ExpirationWarning,
        
        Document_Expired,
        
        SigningStep_LandingPageVisited,
        
        Document_Cancelled,
        
        Document_Declined,
        
        Envelope_Closure,
        
        Envelope_PreExpire,
        
        Envelope_Expire,
        
        Envelope_Complete,
        
        Envelope_Cancel,
        
        Envelope_Decline,
        
        Document_SignerFeedback,
        
        Envelope_SignerFeedback,
        
        Document_SignerAuthFailure,
        
        Envelope_SignerAuthFailure,
        
        Document_SignerKbaStart,
        
        Envelope_SignerKbaStart,
        
        Document_SignerKbaComplete,
        
        Envelope_SignerKbaComplete,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=@"https://www.assuresign.net/Services/DocumentNOW/ListParameters")]
    public enum ParameterListExceptionSeverity {
        
        Warning,
        
        Error,
        
        Fatal,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=@"https://www.assuresign.net/Services/DocumentNOW/ResendNotification")]
    public enum ResendNotificationExceptionSeverity {
        
        Warning,
        
        Error,
        
        Fatal,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=@"https://www.assuresign.net/Services/DocumentNOW/ValidateDocument")]
    public enum ResultCode {
        
        CAN,
        
        COI,
        
        COV,
        
        CPT,
        
        DCN,
        
        DFI,
        
        EGA,
        
        ERL,
        
        EXP,
        
        INC,
        
        NMD,
        
        NAS,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=@"https://www.assuresign.net/Services/DocumentNOW/LookupSession")]
    public enum SessionLookupExceptionSeverity {
        
        Warning,
        
        Error,
        
        Fatal,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=@"https://www.assuresign.net/Services/DocumentNOW/RetrieveTemplateInfo")]
    public enum SignatoryInputType {
        
        FreeText,
        
        Prefill,
        
        MultipleChoiceText,
        
        MultipleChoiceGraphic,
        
        Timestamp,
        
        CustomValidation,
        
        MultipleChoiceRadio,
        
        MultipleChoiceCheckbox,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=@"https://www.assuresign.net/Services/DocumentNOW/ListSignatories")]
    public enum SignatoryListExceptionSeverity {
        
        Warning,
        
        Error,
        
        Fatal,
    }
}
