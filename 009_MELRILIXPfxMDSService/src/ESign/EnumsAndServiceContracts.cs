#pragma warning disable 1591

namespace MELRILIX.Pfx.MDS.Service.ESign {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/Accounts")]
    public enum AccountExceptionSeverity {
        
        /// <remarks/>
        Warning,
        
        /// <remarks/>
        Error,
        
        /// <remarks/>
        Fatal,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/Cancel")]
    public enum CancellationExceptionSeverity {
        
        /// <remarks/>
        Warning,
        
        /// <remarks/>
        Error,
        
        /// <remarks/>
        Fatal,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/ListTemplates")]
    public enum DocumentTemplateType {
        
        /// <remarks/>
        Standard,
        
        /// <remarks/>
        WorkflowOnly,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/ListNotifications")]
    public enum DocumentTransmissionMethod {
        
        /// <remarks/>
        Ftp,
        
        /// <remarks/>
        Ftps,
        
        /// <remarks/>
        Sftp,
        
        /// <remarks/>
        Web,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/GetDocumentValues")]
    public enum DocumentValuesExceptionSeverity {
        
        /// <remarks/>
        Warning,
        
        /// <remarks/>
        Error,
        
        /// <remarks/>
        Fatal,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/AuthenticateDownload")]
    public enum DownloadAuthenticationExceptionSeverity {
        
        /// <remarks/>
        Warning,
        
        /// <remarks/>
        Error,
        
        /// <remarks/>
        Fatal,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/Download")]
    public enum DownloadExceptionSeverity {
        
        /// <remarks/>
        Warning,
        
        /// <remarks/>
        Error,
        
        /// <remarks/>
        Fatal,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/DownloadTemplate")]
    public enum DownloadTemplateExceptionSeverity {
        
        /// <remarks/>
        Warning,
        
        /// <remarks/>
        Error,
        
        /// <remarks/>
        Fatal,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/Envelopes")]
    public enum EnvelopeDeclineBehaviorType {
        
        /// <remarks/>
        DeclineAll,
        
        /// <remarks/>
        DeclineSingle,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/Envelopes")]
    public enum EnvelopeDocumentStatusType {
        
        /// <remarks/>
        Created,
        
        /// <remarks/>
        SigningStepInProgress,
        
        /// <remarks/>
        Completed,
        
        /// <remarks/>
        Expired,
        
        /// <remarks/>
        Declined,
        
        /// <remarks/>
        Cancelled,
        
        /// <remarks/>
        SignerAuthenticationFailed,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/Envelopes")]
    public enum EnvelopeExceptionSeverity {
        
        /// <remarks/>
        Warning,
        
        /// <remarks/>
        Error,
        
        /// <remarks/>
        Fatal,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/Envelopes")]
    public enum EnvelopeStatusType {
        
        /// <remarks/>
        Created,
        
        /// <remarks/>
        InProgress,
        
        /// <remarks/>
        Completed,
        
        /// <remarks/>
        Expired,
        
        /// <remarks/>
        Declined,
        
        /// <remarks/>
        Cancelled,
        
        /// <remarks/>
        Staled,
        
        /// <remarks/>
        SignerAuthenticationFailed,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/Envelopes")]
    public enum EnvelopeViewBehaviorType {
        
        /// <remarks/>
        ViewSignatoryOnly,
        
        /// <remarks/>
        ViewAll,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/Envelopes")]
    public enum EnvelopeWorkflowType {
        
        /// <remarks/>
        Sequential,
        
        /// <remarks/>
        Parallel,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/Submit")]
    public enum ExceptionSeverity {
        
        /// <remarks/>
        Warning,
        
        /// <remarks/>
        Error,
        
        /// <remarks/>
        Fatal,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/Expire")]
    public enum ExpirationExceptionSeverity {
        
        /// <remarks/>
        Warning,
        
        /// <remarks/>
        Error,
        
        /// <remarks/>
        Fatal,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/RetrieveTemplateInfo")]
    public enum FieldFixedInputTimingType {
        
        /// <remarks/>
        OnDocumentStart,
        
        /// <remarks/>
        OnDocumentComplete,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/RetrieveTemplateInfo")]
    public enum FieldHorizontalAlignmentType {
        
        /// <remarks/>
        Left,
        
        /// <remarks/>
        Center,
        
        /// <remarks/>
        Right,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/RetrieveTemplateInfo")]
    public enum FieldInputType {
        
        /// <remarks/>
        Signatory,
        
        /// <remarks/>
        Parameter,
        
        /// <remarks/>
        Fixed,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/RetrieveTemplateInfo")]
    public enum FieldType {
        
        /// <remarks/>
        Written,
        
        /// <remarks/>
        Typed,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/RetrieveTemplateInfo")]
    public enum FieldValidationType {
        
        /// <remarks/>
        NotSpecified,
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        Date_CurrentDatePrefill,
        
        /// <remarks/>
        Date,
        
        /// <remarks/>
        Alphanumeric_FirstNamePrefill,
        
        /// <remarks/>
        Alphanumeric_LastNamePrefill,
        
        /// <remarks/>
        Alphanumeric_FullNamePrefill,
        
        /// <remarks/>
        Alphanumeric_EmailPrefill,
        
        /// <remarks/>
        Numeric,
        
        /// <remarks/>
        DateShort_CurrentDatePrefill,
        
        /// <remarks/>
        DateLong_CurrentDatePrefill,
        
        /// <remarks/>
        TenDigitPhoneNumber,
        
        /// <remarks/>
        DateDDMMYYYY_CurrentDatePrefill,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/RetrieveTemplateInfo")]
    public enum FieldVerticalAlignmentType {
        
        /// <remarks/>
        Top,
        
        /// <remarks/>
        Center,
        
        /// <remarks/>
        Bottom,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/Submit")]
    public enum FileRetrievalMethod {
        
        /// <remarks/>
        BasicHttp,
        
        /// <remarks/>
        SalesforceApi,
        
        /// <remarks/>
        Sftp,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/ViewHistory")]
    public enum HistoryViewExceptionSeverity {
        
        /// <remarks/>
        Warning,
        
        /// <remarks/>
        Error,
        
        /// <remarks/>
        Fatal,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/Accounts", ConfigurationName="IAccountService")]
    public interface IAccountService {
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.assuresign.net/Services/DocumentNOW/Accounts/IAccountService/CreateAccount", ReplyAction="https://www.assuresign.net/Services/DocumentNOW/Accounts/IAccountService/CreateAccountResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownType(typeof(Link))]
        [System.ServiceModel.ServiceKnownType(typeof(Notification))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterInfo))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterItemBase))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterListQueryBase))]
        MELRILIX.Pfx.MDS.Service.ESign.CreateAccountResult CreateAccount(MELRILIX.Pfx.MDS.Service.ESign.CreateAccountRequest Request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.assuresign.net/Services/DocumentNOW/Accounts/IAccountService/GetAccount", ReplyAction="https://www.assuresign.net/Services/DocumentNOW/Accounts/IAccountService/GetAccountResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownType(typeof(Link))]
        [System.ServiceModel.ServiceKnownType(typeof(Notification))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterInfo))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterItemBase))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterListQueryBase))]
        MELRILIX.Pfx.MDS.Service.ESign.GetAccountResult GetAccount(MELRILIX.Pfx.MDS.Service.ESign.GetAccountRequest Request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.assuresign.net/Services/DocumentNOW/Accounts/IAccountService/UpdateAccount", ReplyAction="https://www.assuresign.net/Services/DocumentNOW/Accounts/IAccountService/UpdateAccountResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownType(typeof(Link))]
        [System.ServiceModel.ServiceKnownType(typeof(Notification))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterInfo))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterItemBase))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterListQueryBase))]
        MELRILIX.Pfx.MDS.Service.ESign.UpdateAccountResult UpdateAccount(MELRILIX.Pfx.MDS.Service.ESign.UpdateAccountRequest Request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.assuresign.net/Services/DocumentNOW/Accounts/IAccountService/ListAccounts", ReplyAction="https://www.assuresign.net/Services/DocumentNOW/Accounts/IAccountService/ListAccountsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownType(typeof(Link))]
        [System.ServiceModel.ServiceKnownType(typeof(Notification))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterInfo))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterItemBase))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterListQueryBase))]
        MELRILIX.Pfx.MDS.Service.ESign.ListAccountsResult ListAccounts(MELRILIX.Pfx.MDS.Service.ESign.ListAccountsRequest Request);
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/AuthenticateDownload", ConfigurationName="IAuthenticateDownloadService")]
    public interface IAuthenticateDownloadService {

        [System.ServiceModel.OperationContractAttribute(Action="https://www.assuresign.net/Services/DocumentNOW/AuthenticateDownload/IAuthenticateDownloadService/AuthenticateDownload", ReplyAction="https://www.assuresign.net/Services/DocumentNOW/AuthenticateDownload/IAuthenticateDownloadService/AuthenticateDownloadResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownType(typeof(Link))]
        [System.ServiceModel.ServiceKnownType(typeof(Notification))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterInfo))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterItemBase))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterListQueryBase))]
        MELRILIX.Pfx.MDS.Service.ESign.DownloadAuthenticationResult AuthenticateDownload(MELRILIX.Pfx.MDS.Service.ESign.DownloadAuthenticationRequest Request);
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/Cancel", ConfigurationName="ICancelService")]
    public interface ICancelService {

        [System.ServiceModel.OperationContractAttribute(Action="https://www.assuresign.net/Services/DocumentNOW/Cancel/ICancelService/Cancel", ReplyAction="https://www.assuresign.net/Services/DocumentNOW/Cancel/ICancelService/CancelResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownType(typeof(Link))]
        [System.ServiceModel.ServiceKnownType(typeof(Notification))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterInfo))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterItemBase))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterListQueryBase))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="DocumentCancellationResults")]
        MELRILIX.Pfx.MDS.Service.ESign.DocumentCancellationResult[] Cancel(MELRILIX.Pfx.MDS.Service.ESign.DocumentCancellation[] DocumentCancellations);
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/CheckStatus", ConfigurationName="ICheckStatusService")]
    public interface ICheckStatusService {

        [System.ServiceModel.OperationContractAttribute(Action="https://www.assuresign.net/Services/DocumentNOW/CheckStatus/ICheckStatusService/CheckStatus", ReplyAction="https://www.assuresign.net/Services/DocumentNOW/CheckStatus/ICheckStatusService/CheckStatusResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownType(typeof(Link))]
        [System.ServiceModel.ServiceKnownType(typeof(Notification))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterInfo))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterItemBase))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterListQueryBase))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="DocumentStatusCheckResults")]
        MELRILIX.Pfx.MDS.Service.ESign.DocumentStatusCheckResult[] CheckStatus(MELRILIX.Pfx.MDS.Service.ESign.DocumentStatusCheck[] DocumentStatusChecks);
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/Download", ConfigurationName="IDownloadService")]
    public interface IDownloadService {

        [System.ServiceModel.OperationContractAttribute(Action="https://www.assuresign.net/Services/DocumentNOW/Download/IDownloadService/Download", ReplyAction="https://www.assuresign.net/Services/DocumentNOW/Download/IDownloadService/DownloadResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownType(typeof(Link))]
        [System.ServiceModel.ServiceKnownType(typeof(Notification))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterInfo))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterItemBase))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterListQueryBase))]
        MELRILIX.Pfx.MDS.Service.ESign.DownloadResult Download(MELRILIX.Pfx.MDS.Service.ESign.DownloadRequest Request);
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/DownloadTemplate", ConfigurationName="IDownloadTemplateService")]
    public interface IDownloadTemplateService {

        [System.ServiceModel.OperationContractAttribute(Action="https://www.assuresign.net/Services/DocumentNOW/DownloadTemplate/IDownloadTemplateService/DownloadTemplate", ReplyAction="https://www.assuresign.net/Services/DocumentNOW/DownloadTemplate/IDownloadTemplateService/DownloadTemplateResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownType(typeof(Link))]
        [System.ServiceModel.ServiceKnownType(typeof(Notification))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterInfo))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterItemBase))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterListQueryBase))]
        MELRILIX.Pfx.MDS.Service.ESign.DownloadTemplateResult DownloadTemplate(MELRILIX.Pfx.MDS.Service.ESign.DownloadTemplateRequest Request);
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/Envelopes", ConfigurationName="IEnvelopeService")]
    public interface IEnvelopeService {

        [System.ServiceModel.OperationContractAttribute(Action="https://www.assuresign.net/Services/DocumentNOW/Envelopes/IEnvelopeService/CreateEnvelope", ReplyAction="https://www.assuresign.net/Services/DocumentNOW/Envelopes/IEnvelopeService/CreateEnvelopeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownType(typeof(Link))]
        [System.ServiceModel.ServiceKnownType(typeof(Notification))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterInfo))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterItemBase))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterListQueryBase))]
        MELRILIX.Pfx.MDS.Service.ESign.CreateEnvelopeResult CreateEnvelope(MELRILIX.Pfx.MDS.Service.ESign.CreateEnvelopeRequest Request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.assuresign.net/Services/DocumentNOW/Envelopes/IEnvelopeService/CloseEnvelope", ReplyAction="https://www.assuresign.net/Services/DocumentNOW/Envelopes/IEnvelopeService/CloseEnvelopeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownType(typeof(Link))]
        [System.ServiceModel.ServiceKnownType(typeof(Notification))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterInfo))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterItemBase))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterListQueryBase))]
        MELRILIX.Pfx.MDS.Service.ESign.CloseEnvelopeResult CloseEnvelope(MELRILIX.Pfx.MDS.Service.ESign.CloseEnvelopeRequest Request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.assuresign.net/Services/DocumentNOW/Envelopes/IEnvelopeService/CancelEnvelope", ReplyAction="https://www.assuresign.net/Services/DocumentNOW/Envelopes/IEnvelopeService/CancelEnvelopeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownType(typeof(Link))]
        [System.ServiceModel.ServiceKnownType(typeof(Notification))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterInfo))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterItemBase))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterListQueryBase))]
        MELRILIX.Pfx.MDS.Service.ESign.CancelEnvelopeResult CancelEnvelope(MELRILIX.Pfx.MDS.Service.ESign.CancelEnvelopeRequest Request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.assuresign.net/Services/DocumentNOW/Envelopes/IEnvelopeService/ListEnvelopeDocuments", ReplyAction="https://www.assuresign.net/Services/DocumentNOW/Envelopes/IEnvelopeService/ListEnvelopeDocumentsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownType(typeof(Link))]
        [System.ServiceModel.ServiceKnownType(typeof(Notification))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterInfo))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterItemBase))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterListQueryBase))]
        MELRILIX.Pfx.MDS.Service.ESign.ListEnvelopeDocumentsResult ListEnvelopeDocuments(MELRILIX.Pfx.MDS.Service.ESign.ListEnvelopeDocumentsRequest Request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.assuresign.net/Services/DocumentNOW/Envelopes/IEnvelopeService/CheckEnvelopeStatus", ReplyAction="https://www.assuresign.net/Services/DocumentNOW/Envelopes/IEnvelopeService/CheckEnvelopeStatusResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownType(typeof(Link))]
        [System.ServiceModel.ServiceKnownType(typeof(Notification))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterInfo))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterItemBase))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterListQueryBase))]
        MELRILIX.Pfx.MDS.Service.ESign.CheckEnvelopeStatusResult CheckEnvelopeStatus(MELRILIX.Pfx.MDS.Service.ESign.CheckEnvelopeStatusRequest Request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.assuresign.net/Services/DocumentNOW/Envelopes/IEnvelopeService/DownloadEnvelopeDocuments", ReplyAction="https://www.assuresign.net/Services/DocumentNOW/Envelopes/IEnvelopeService/DownloadEnvelopeDocumentsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownType(typeof(Link))]
        [System.ServiceModel.ServiceKnownType(typeof(Notification))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterInfo))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterItemBase))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterListQueryBase))]
        MELRILIX.Pfx.MDS.Service.ESign.DownloadEnvelopeDocumentsResult DownloadEnvelopeDocuments(MELRILIX.Pfx.MDS.Service.ESign.DownloadEnvelopeDocumentsRequest Request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.assuresign.net/Services/DocumentNOW/Envelopes/IEnvelopeService/ListEnvelopeTemplates", ReplyAction="https://www.assuresign.net/Services/DocumentNOW/Envelopes/IEnvelopeService/ListEnvelopeTemplatesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownType(typeof(Link))]
        [System.ServiceModel.ServiceKnownType(typeof(Notification))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterInfo))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterItemBase))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterListQueryBase))]
        MELRILIX.Pfx.MDS.Service.ESign.ListEnvelopeTemplatesResult ListEnvelopeTemplates(MELRILIX.Pfx.MDS.Service.ESign.ListEnvelopeTemplatesRequest Request);
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/Expire", ConfigurationName="IExpireService")]
    public interface IExpireService {

        [System.ServiceModel.OperationContractAttribute(Action="https://www.assuresign.net/Services/DocumentNOW/Expire/IExpireService/Expire", ReplyAction="https://www.assuresign.net/Services/DocumentNOW/Expire/IExpireService/ExpireResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownType(typeof(Link))]
        [System.ServiceModel.ServiceKnownType(typeof(Notification))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterInfo))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterItemBase))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterListQueryBase))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="DocumentExpirationResults")]
        MELRILIX.Pfx.MDS.Service.ESign.DocumentExpirationResult[] Expire(MELRILIX.Pfx.MDS.Service.ESign.DocumentExpiration[] DocumentExpirations);
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://www.assuresign.net/Services/DocumentNOW/GetDocumentValues", ConfigurationName="IGetDocumentValuesService")]
    public interface IGetDocumentValuesService {

        [System.ServiceModel.OperationContractAttribute(Action="https://www.assuresign.net/Services/DocumentNOW/GetDocumentValues/IGetDocumentValuesService/GetDocumentValues", ReplyAction="https://www.assuresign.net/Services/DocumentNOW/GetDocumentValues/IGetDocumentValuesService/GetDocumentValuesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownType(typeof(Link))]
        [System.ServiceModel.ServiceKnownType(typeof(Notification))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterInfo))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterItemBase))]
        [System.ServiceModel.ServiceKnownType(typeof(ParameterListQueryBase))]
        MELRILIX.Pfx.MDS.Service.ESign.DocumentValuesQueryResult GetDocumentValues(MELRILIX.Pfx.MDS.Service.ESign.DocumentValuesQuery DocumentValuesQuery);
    }
}

#pragma warning restore 1591
