namespace MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityObject", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/07/EntityObject")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.NotificationRecipient))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.EmailDetail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.ProcessNotification))]
    public partial class EntityObject : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid GuidField;
        
        private System.Guid ParentGuidField;
        
        private string LastUpdatedByField;
        
        private System.DateTime LastUpdatedDateTimeField;
        
        private string CreatedByField;
        
        private System.DateTime CreatedDateTimeField;
        
        private bool HasChangedField;
        
        private bool IsDeletedField;
        
        private bool IsNewField;
        
        private byte[] TimeStampField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Guid {
            get {
                return this.GuidField;
            }
            set {
                this.GuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ParentGuid {
            get {
                return this.ParentGuidField;
            }
            set {
                this.ParentGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string LastUpdatedBy {
            get {
                return this.LastUpdatedByField;
            }
            set {
                this.LastUpdatedByField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.DateTime LastUpdatedDateTime {
            get {
                return this.LastUpdatedDateTimeField;
            }
            set {
                this.LastUpdatedDateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string CreatedBy {
            get {
                return this.CreatedByField;
            }
            set {
                this.CreatedByField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.DateTime CreatedDateTime {
            get {
                return this.CreatedDateTimeField;
            }
            set {
                this.CreatedDateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public bool HasChanged {
            get {
                return this.HasChangedField;
            }
            set {
                this.HasChangedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool IsDeleted {
            get {
                return this.IsDeletedField;
            }
            set {
                this.IsDeletedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public bool IsNew {
            get {
                return this.IsNewField;
            }
            set {
                this.IsNewField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public byte[] TimeStamp {
            get {
                return this.TimeStampField;
            }
            set {
                this.TimeStampField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="NotificationRecipient", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2009/03/13/NotificationRecipient")]
    public partial class NotificationRecipient : MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.EntityObject {
        
        private System.Guid NotificationGuidField;
        
        private System.Guid StaffGuidField;
        
        private System.DateTime LastViewedDtTmField;
        
        private MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.guidList StaffGuidListField;
        
        private MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.stringList EmailAddressListField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid NotificationGuid {
            get {
                return this.NotificationGuidField;
            }
            set {
                this.NotificationGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid StaffGuid {
            get {
                return this.StaffGuidField;
            }
            set {
                this.StaffGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public System.DateTime LastViewedDtTm {
            get {
                return this.LastViewedDtTmField;
            }
            set {
                this.LastViewedDtTmField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.guidList StaffGuidList {
            get {
                return this.StaffGuidListField;
            }
            set {
                this.StaffGuidListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.stringList EmailAddressList {
            get {
                return this.EmailAddressListField;
            }
            set {
                this.EmailAddressListField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EmailDetail", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/07/28/EmailDetail")]
    public partial class EmailDetail : MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.EntityObject {
        
        private string SubjectTextField;
        
        private string BodyTextField;
        
        private string FromAddressField;
        
        private string[] SendToAddressField;
        
        private string[] SendToCCAddressField;
        
        private string PriorityField;
        
        private string[] SendToBCCAddressField;
        
        private string NotificationPriorityCdField;
        
        private string NotificationPriorityNameField;
        
        private long AccountNumberField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string SubjectText {
            get {
                return this.SubjectTextField;
            }
            set {
                this.SubjectTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string BodyText {
            get {
                return this.BodyTextField;
            }
            set {
                this.BodyTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string FromAddress {
            get {
                return this.FromAddressField;
            }
            set {
                this.FromAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string[] SendToAddress {
            get {
                return this.SendToAddressField;
            }
            set {
                this.SendToAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string[] SendToCCAddress {
            get {
                return this.SendToCCAddressField;
            }
            set {
                this.SendToCCAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string Priority {
            get {
                return this.PriorityField;
            }
            set {
                this.PriorityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string[] SendToBCCAddress {
            get {
                return this.SendToBCCAddressField;
            }
            set {
                this.SendToBCCAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string NotificationPriorityCd {
            get {
                return this.NotificationPriorityCdField;
            }
            set {
                this.NotificationPriorityCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string NotificationPriorityName {
            get {
                return this.NotificationPriorityNameField;
            }
            set {
                this.NotificationPriorityNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public long AccountNumber {
            get {
                return this.AccountNumberField;
            }
            set {
                this.AccountNumberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProcessNotification", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2009/03/02/ProcessNotification")]
    public partial class ProcessNotification : MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.EntityObject {
        
        private System.Guid WorkProductGuidField;
        
        private string NotificationPriorityCdField;
        
        private string SubjectField;
        
        private string MessageTextField;
        
        private bool ReceiptRequestFlagField;
        
        private MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.NotificationRecipient NotificationRecipientField;
        
        private System.Guid FirmGuidField;
        
        private System.Guid UserGuidField;
        
        private string AccountNumberField;
        
        private MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.NotificationGenerator NotificationGeneratorField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid WorkProductGuid {
            get {
                return this.WorkProductGuidField;
            }
            set {
                this.WorkProductGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string NotificationPriorityCd {
            get {
                return this.NotificationPriorityCdField;
            }
            set {
                this.NotificationPriorityCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string Subject {
            get {
                return this.SubjectField;
            }
            set {
                this.SubjectField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string MessageText {
            get {
                return this.MessageTextField;
            }
            set {
                this.MessageTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public bool ReceiptRequestFlag {
            get {
                return this.ReceiptRequestFlagField;
            }
            set {
                this.ReceiptRequestFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.NotificationRecipient NotificationRecipient {
            get {
                return this.NotificationRecipientField;
            }
            set {
                this.NotificationRecipientField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public System.Guid FirmGuid {
            get {
                return this.FirmGuidField;
            }
            set {
                this.FirmGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public System.Guid UserGuid {
            get {
                return this.UserGuidField;
            }
            set {
                this.UserGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string AccountNumber {
            get {
                return this.AccountNumberField;
            }
            set {
                this.AccountNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.NotificationGenerator NotificationGenerator {
            get {
                return this.NotificationGeneratorField;
            }
            set {
                this.NotificationGeneratorField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="NotificationGenerator", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2009/02/13/NotificationGenerator")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.Generator))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationDetail[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationDetail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFaultContract))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.ProcessNotification))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.EntityObject))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.NotificationRecipient))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.guidList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.stringList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.EmailDetail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(string[]))]
    public partial class NotificationGenerator : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid GeneratorGuidField;
        
        private long GeneratorIntIDField;
        
        private object GeneratorEntityField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid GeneratorGuid {
            get {
                return this.GeneratorGuidField;
            }
            set {
                this.GeneratorGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long GeneratorIntID {
            get {
                return this.GeneratorIntIDField;
            }
            set {
                this.GeneratorIntIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public object GeneratorEntity {
            get {
                return this.GeneratorEntityField;
            }
            set {
                this.GeneratorEntityField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="guidList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="guid")]
    public partial class guidList : System.Collections.Generic.List<System.Guid> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="stringList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="string")]
    public partial class stringList : System.Collections.Generic.List<string> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class UnauthenticatedNotificationServiceClient : System.ServiceModel.ClientBase<MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.UnauthenticatedNotificationService>, MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.UnauthenticatedNotificationService {
        
        public UnauthenticatedNotificationServiceClient() {
        }
        
        public UnauthenticatedNotificationServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UnauthenticatedNotificationServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UnauthenticatedNotificationServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UnauthenticatedNotificationServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool ProcessNotification(MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.ProcessNotification processNotification1) {
            return base.Channel.ProcessNotification(processNotification1);
        }
        
        public System.IAsyncResult BeginProcessNotification(MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.ProcessNotification processNotification, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginProcessNotification(processNotification, callback, asyncState);
        }
        
        public bool EndProcessNotification(System.IAsyncResult result) {
            return base.Channel.EndProcessNotification(result);
        }
        
        public bool SendIUEmail(MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.EmailDetail emailDetail) {
            return base.Channel.SendIUEmail(emailDetail);
        }
        
        public System.IAsyncResult BeginSendIUEmail(MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.EmailDetail emailDetail, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSendIUEmail(emailDetail, callback, asyncState);
        }
        
        public bool EndSendIUEmail(System.IAsyncResult result) {
            return base.Channel.EndSendIUEmail(result);
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class UnauthenticatedSilentNotificationServiceClient : System.ServiceModel.ClientBase<MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.UnauthenticatedSilentNotificationService>, MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.UnauthenticatedSilentNotificationService {
        
        public UnauthenticatedSilentNotificationServiceClient() {
        }
        
        public UnauthenticatedSilentNotificationServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UnauthenticatedSilentNotificationServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UnauthenticatedSilentNotificationServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UnauthenticatedSilentNotificationServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void SendSilentInstallNotifications(System.Collections.Generic.List<MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.WorkProduct> productsList) {
            base.Channel.SendSilentInstallNotifications(productsList);
        }
    }
}
