namespace MELRILIX.Pfx.MDS.Service.ESign {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/AuthenticateDownload")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DownloadAuthenticationResult : object {
        
        private DownloadAuthenticationException[] exceptionsField;
        
        private System.Guid sessionIdField;
        
        private bool sessionIdFieldSpecified;
        
        private System.Guid documentIdField;
        
        private bool documentIdFieldSpecified;
        
        private System.DateTime expirationDateField;
        
        private bool expirationDateFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        public DownloadAuthenticationException[] Exceptions {
            get {
                return this.exceptionsField;
            }
            set {
                this.exceptionsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Guid SessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SessionIdSpecified {
            get {
                return this.sessionIdFieldSpecified;
            }
            set {
                this.sessionIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Guid DocumentId {
            get {
                return this.documentIdField;
            }
            set {
                this.documentIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DocumentIdSpecified {
            get {
                return this.documentIdFieldSpecified;
            }
            set {
                this.documentIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime ExpirationDate {
            get {
                return this.expirationDateField;
            }
            set {
                this.expirationDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExpirationDateSpecified {
            get {
                return this.expirationDateFieldSpecified;
            }
            set {
                this.expirationDateFieldSpecified = value;
            }
        }
    }
}

namespace MELRILIX.Pfx.MDS.Service.ESign {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class AuthenticateDownloadServiceClient : System.ServiceModel.ClientBase<IAuthenticateDownloadService>, IAuthenticateDownloadService {
        
        /// <remarks/>
        public AuthenticateDownloadServiceClient() {
        }
        
        /// <remarks/>
        public AuthenticateDownloadServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public AuthenticateDownloadServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public AuthenticateDownloadServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public AuthenticateDownloadServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public DownloadAuthenticationResult AuthenticateDownload(DownloadAuthenticationRequest Request) {
            return base.Channel.AuthenticateDownload(Request);
        }
    }
}

namespace MELRILIX.Pfx.MDS.Service.ESign {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class CheckStatusServiceClient : System.ServiceModel.ClientBase<ICheckStatusService>, ICheckStatusService {
        
        /// <remarks/>
        public CheckStatusServiceClient() {
        }
        
        /// <remarks/>
        public CheckStatusServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public CheckStatusServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public CheckStatusServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public CheckStatusServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public DocumentStatusCheckResult[] CheckStatus(DocumentStatusCheck[] DocumentStatusChecks) {
            return base.Channel.CheckStatus(DocumentStatusChecks);
        }
    }
}

namespace MELRILIX.Pfx.MDS.Service.ESign {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class GetDocumentValuesServiceClient : System.ServiceModel.ClientBase<IGetDocumentValuesService>, IGetDocumentValuesService {
        
        /// <remarks/>
        public GetDocumentValuesServiceClient() {
        }
        
        /// <remarks/>
        public GetDocumentValuesServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public GetDocumentValuesServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public GetDocumentValuesServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public GetDocumentValuesServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public DocumentValuesQueryResult GetDocumentValues(DocumentValuesQuery DocumentValuesQuery) {
            return base.Channel.GetDocumentValues(DocumentValuesQuery);
        }
    }
}

namespace MELRILIX.Pfx.MDS.Service.ESign {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class RetrieveTemplateInfoServiceClient : System.ServiceModel.ClientBase<IRetrieveTemplateInfoService>, IRetrieveTemplateInfoService {
        
        /// <remarks/>
        public RetrieveTemplateInfoServiceClient() {
        }
        
        /// <remarks/>
        public RetrieveTemplateInfoServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public RetrieveTemplateInfoServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public RetrieveTemplateInfoServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public RetrieveTemplateInfoServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public TemplateInfoQueryResult RetrieveTemplateInfo(TemplateInfoQuery TemplateInfoQuery) {
            return base.Channel.RetrieveTemplateInfo(TemplateInfoQuery);
        }
    }
}

namespace MELRILIX.Pfx.MDS.Service.ESign {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class ListTemplatesServiceClient : System.ServiceModel.ClientBase<IListTemplatesService>, IListTemplatesService {
        
        /// <remarks/>
        public ListTemplatesServiceClient() {
        }
        
        /// <remarks/>
        public ListTemplatesServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public ListTemplatesServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public ListTemplatesServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public ListTemplatesServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public TemplateListQueryResult ListTemplates(TemplateListQuery TemplateListQuery) {
            return base.Channel.ListTemplates(TemplateListQuery);
        }
    }
}

namespace MELRILIX.Pfx.MDS.Service.ESign {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class CancelServiceClient : System.ServiceModel.ClientBase<ICancelService>, ICancelService {
        
        /// <remarks/>
        public CancelServiceClient() {
        }
        
        /// <remarks/>
        public CancelServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public CancelServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public CancelServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public CancelServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public DocumentCancellationResult[] Cancel(DocumentCancellation[] DocumentCancellations) {
            return base.Channel.Cancel(DocumentCancellations);
        }
    }
}

namespace MELRILIX.Pfx.MDS.Service.ESign {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class SubmitServiceClient : System.ServiceModel.ClientBase<ISubmitService>, ISubmitService {
        
        /// <remarks/>
        public SubmitServiceClient() {
        }
        
        /// <remarks/>
        public SubmitServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public SubmitServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public SubmitServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public SubmitServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public DocumentResult[] SubmitWithFile(FileDocument[] Documents) {
            return base.Channel.SubmitWithFile(Documents);
        }
        
        /// <remarks/>
        public AsyncSubmissionResult AsyncSubmitWithFile(FileDocument[] Documents) {
            return base.Channel.AsyncSubmitWithFile(Documents);
        }
        
        /// <remarks/>
        public DocumentResult[] SubmitWithFileRetrieval(FileRetrievalDocument[] Documents) {
            return base.Channel.SubmitWithFileRetrieval(Documents);
        }
        
        /// <remarks/>
        public AsyncSubmissionResult AsyncSubmitWithFileRetrieval(FileRetrievalDocument[] Documents) {
            return base.Channel.AsyncSubmitWithFileRetrieval(Documents);
        }
        
        /// <remarks/>
        public DocumentResult[] Submit(Document[] Documents) {
            return base.Channel.Submit(Documents);
        }
        
        /// <remarks/>
        public AsyncSubmissionResult AsyncSubmit(Document[] Documents) {
            return base.Channel.AsyncSubmit(Documents);
        }
    }
}

namespace MELRILIX.Pfx.MDS.Service.ESign {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class ListNotificationsServiceClient : System.ServiceModel.ClientBase<IListNotificationsService>, IListNotificationsService {
        
        /// <remarks/>
        public ListNotificationsServiceClient() {
        }
        
        /// <remarks/>
        public ListNotificationsServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public ListNotificationsServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public ListNotificationsServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public ListNotificationsServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public NotificationListQueryResult[] ListNotifications(NotificationListQuery[] NotificationQueries) {
            return base.Channel.ListNotifications(NotificationQueries);
        }
    }
}

namespace MELRILIX.Pfx.MDS.Service.ESign {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class ExpireServiceClient : System.ServiceModel.ClientBase<IExpireService>, IExpireService {
        
        /// <remarks/>
        public ExpireServiceClient() {
        }
        
        /// <remarks/>
        public ExpireServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public ExpireServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public ExpireServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public ExpireServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public DocumentExpirationResult[] Expire(DocumentExpiration[] DocumentExpirations) {
            return base.Channel.Expire(DocumentExpirations);
        }
    }
}

namespace MELRILIX.Pfx.MDS.Service.ESign {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class DownloadTemplateServiceClient : System.ServiceModel.ClientBase<IDownloadTemplateService>, IDownloadTemplateService {
        
        /// <remarks/>
        public DownloadTemplateServiceClient() {
        }
        
        /// <remarks/>
        public DownloadTemplateServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public DownloadTemplateServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public DownloadTemplateServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public DownloadTemplateServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public DownloadTemplateResult DownloadTemplate(DownloadTemplateRequest Request) {
            return base.Channel.DownloadTemplate(Request);
        }
    }
}

namespace MELRILIX.Pfx.MDS.Service.ESign {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class EnvelopeServiceClient : System.ServiceModel.ClientBase<IEnvelopeService>, IEnvelopeService {
        
        /// <remarks/>
        public EnvelopeServiceClient() {
        }
        
        /// <remarks/>
        public EnvelopeServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public EnvelopeServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public EnvelopeServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public EnvelopeServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public CreateEnvelopeResult CreateEnvelope(CreateEnvelopeRequest Request) {
            return base.Channel.CreateEnvelope(Request);
        }
        
        /// <remarks/>
        public CloseEnvelopeResult CloseEnvelope(CloseEnvelopeRequest Request) {
            return base.Channel.CloseEnvelope(Request);
        }
        
        /// <remarks/>
        public CancelEnvelopeResult CancelEnvelope(CancelEnvelopeRequest Request) {
            return base.Channel.CancelEnvelope(Request);
        }
        
        /// <remarks/>
        public ListEnvelopeDocumentsResult ListEnvelopeDocuments(ListEnvelopeDocumentsRequest Request) {
            return base.Channel.ListEnvelopeDocuments(Request);
        }
        
        /// <remarks/>
        public CheckEnvelopeStatusResult CheckEnvelopeStatus(CheckEnvelopeStatusRequest Request) {
            return base.Channel.CheckEnvelopeStatus(Request);
        }
        
        /// <remarks/>
        public DownloadEnvelopeDocumentsResult DownloadEnvelopeDocuments(DownloadEnvelopeDocumentsRequest Request) {
            return base.Channel.DownloadEnvelopeDocuments(Request);
        }
        
        /// <remarks/>
        public ListEnvelopeTemplatesResult ListEnvelopeTemplates(ListEnvelopeTemplatesRequest Request) {
            return base.Channel.ListEnvelopeTemplates(Request);
        }
    }
}

namespace MELRILIX.Pfx.MDS.Service.ESign {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class ResendNotificationServiceClient : System.ServiceModel.ClientBase<IResendNotificationService>, IResendNotificationService {
        
        /// <remarks/>
        public ResendNotificationServiceClient() {
        }
        
        /// <remarks/>
        public ResendNotificationServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public ResendNotificationServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public ResendNotificationServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public ResendNotificationServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public ResendNotificationResult[] ResendNotification(ResendNotificationRequest[] ResendRequests) {
            return base.Channel.ResendNotification(ResendRequests);
        }
    }
}

namespace MELRILIX.Pfx.MDS.Service.ESign {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class ViewHistoryServiceClient : System.ServiceModel.ClientBase<IViewHistoryService>, IViewHistoryService {
        
        /// <remarks/>
        public ViewHistoryServiceClient() {
        }
        
        /// <remarks/>
        public ViewHistoryServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public ViewHistoryServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public ViewHistoryServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public ViewHistoryServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public DocumentHistoryViewResult[] ViewHistory(DocumentHistoryView[] DocumentHistoryViews) {
            return base.Channel.ViewHistory(DocumentHistoryViews);
        }
    }
}

namespace MELRILIX.Pfx.MDS.Service.ESign {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class UpdateSignatoryServiceClient : System.ServiceModel.ClientBase<IUpdateSignatoryService>, IUpdateSignatoryService {
        
        /// <remarks/>
        public UpdateSignatoryServiceClient() {
        }
        
        /// <remarks/>
        public UpdateSignatoryServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public UpdateSignatoryServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public UpdateSignatoryServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public UpdateSignatoryServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public SignatoryUpdateResult[] UpdateSignatory(SignatoryUpdateRequest[] SignatoryUpdateRequests) {
            return base.Channel.UpdateSignatory(SignatoryUpdateRequests);
        }
    }
}

namespace MELRILIX.Pfx.MDS.Service.ESign {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class ValidateDocumentServiceClient : System.ServiceModel.ClientBase<IValidateDocumentService>, IValidateDocumentService {
        
        /// <remarks/>
        public ValidateDocumentServiceClient() {
        }
        
        /// <remarks/>
        public ValidateDocumentServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public ValidateDocumentServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public ValidateDocumentServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public ValidateDocumentServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public ValidateDocumentQueryResult ValidateDocument(ValidateDocumentQuery ValidateDocumentQuery) {
            return base.Channel.ValidateDocument(ValidateDocumentQuery);
        }
    }
}

namespace MELRILIX.Pfx.MDS.Service.ESign {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class ListParametersServiceClient : System.ServiceModel.ClientBase<IListParametersService>, IListParametersService {
        
        /// <remarks/>
        public ListParametersServiceClient() {
        }
        
        /// <remarks/>
        public ListParametersServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public ListParametersServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public ListParametersServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public ListParametersServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public ParameterListQueryResult ListParameters(ParameterListQuery ParameterListQuery) {
            return base.Channel.ListParameters(ParameterListQuery);
        }
    }
}

namespace MELRILIX.Pfx.MDS.Service.ESign {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class PingServiceClient : System.ServiceModel.ClientBase<IPingService>, IPingService {
        
        /// <remarks/>
        public PingServiceClient() {
        }
        
        /// <remarks/>
        public PingServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public PingServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public PingServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public PingServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public PingResult Ping() {
            return base.Channel.Ping();
        }
    }
}

namespace MELRILIX.Pfx.MDS.Service.ESign {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class LookupSessionServiceClient : System.ServiceModel.ClientBase<ILookupSessionService>, ILookupSessionService {
        
        /// <remarks/>
        public LookupSessionServiceClient() {
        }
        
        /// <remarks/>
        public LookupSessionServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public LookupSessionServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public LookupSessionServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public LookupSessionServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public SessionLookupResult[] LookupSession(SessionLookup[] SessionLookups) {
            return base.Channel.LookupSession(SessionLookups);
        }
    }
}

namespace MELRILIX.Pfx.MDS.Service.ESign {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class LinkServiceClient : System.ServiceModel.ClientBase<ILinkService>, ILinkService {
        
        /// <remarks/>
        public LinkServiceClient() {
        }
        
        /// <remarks/>
        public LinkServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public LinkServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public LinkServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public LinkServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public GetAccessLinkResult GetAccessLink(GetAccessLinkRequest Request) {
            return base.Channel.GetAccessLink(Request);
        }
        
        /// <remarks/>
        public GetSigningLinksResult GetSigningLinks(GetSigningLinksRequest Request) {
            return base.Channel.GetSigningLinks(Request);
        }
    }
}

namespace MELRILIX.Pfx.MDS.Service.ESign {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class ListSignatoriesServiceClient : System.ServiceModel.ClientBase<IListSignatoriesService>, IListSignatoriesService {
        
        /// <remarks/>
        public ListSignatoriesServiceClient() {
        }
        
        /// <remarks/>
        public ListSignatoriesServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public ListSignatoriesServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public ListSignatoriesServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public ListSignatoriesServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public SignatoryListQueryResult ListSignatories(SignatoryListQuery SignatoryListQuery) {
            return base.Channel.ListSignatories(SignatoryListQuery);
        }
    }
}
