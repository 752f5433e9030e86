using LuEntity = MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntity;
using LuEntityList = MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList;
using guidList = MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.guidList;
using stringList = MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.stringList;
namespace MELRILIX.Pfx.MDS.Service.Notification {
    using System.Runtime.Serialization;
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BaseNotification", Namespace="http://schemas.fxvendor.example/ProSystemfx/MDS/2009/02/13/BaseNotification")]
    public partial class BaseNotification : EntityObject {
        private System.Guid BaseNotificationGuidField;
        
        private System.Guid WorkProductGuidField;
        
        private System.Guid ModuleGuidField;
        
        private string WorkProductNameField;
        
        private string ModuleNameField;
        
        private System.Guid SourceStaffGuidField;
        
        private string SourceStaffNameField;
        
        private string SubjectField;
        
        private string MessageTextField;
        
        private string BaseNotificationPriorityCdField;
        
        private string BaseNotificationPriorityNameField;
        
        private System.DateTime BaseNotificationReceivedDtTmField;
        
        private bool BaseNotificationReadFlgField;
        
        private System.Guid StaffGuidField;
        
        private string BaseNotificationStatusCdField;
        
        private string BaseNotificationSenderStatusCdField;

        private long SenderIntIDField;

        private string GeneratorIDField;

        private string GeneratorNameField;

        private string GeneratorEntityField;

        private int WorkProductIDField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid BaseNotificationGuid {
            get {
                return this.BaseNotificationGuidField;
            }
            set {
                this.BaseNotificationGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid WorkProductGuid {
            get {
                return this.WorkProductGuidField;
            }
            set {
                this.WorkProductGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public System.Guid ModuleGuid {
            get {
                return this.ModuleGuidField;
            }
            set {
                this.ModuleGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string WorkProductName {
            get {
                return this.WorkProductNameField;
            }
            set {
                this.WorkProductNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string ModuleName {
            get {
                return this.ModuleNameField;
            }
            set {
                this.ModuleNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public System.Guid SourceStaffGuid {
            get {
                return this.SourceStaffGuidField;
            }
            set {
                this.SourceStaffGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string SourceStaffName {
            get {
                return this.SourceStaffNameField;
            }
            set {
                this.SourceStaffNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string Subject {
            get {
                return this.SubjectField;
            }
            set {
                this.SubjectField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string MessageText {
            get {
                return this.MessageTextField;
            }
            set {
                this.MessageTextField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string BaseNotificationPriorityCd {
            get {
                return this.BaseNotificationPriorityCdField;
            }
            set {
                this.BaseNotificationPriorityCdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string BaseNotificationPriorityName {
            get {
                return this.BaseNotificationPriorityNameField;
            }
            set {
                this.BaseNotificationPriorityNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public System.DateTime BaseNotificationReceivedDtTm {
            get {
                return this.BaseNotificationReceivedDtTmField;
            }
            set {
                this.BaseNotificationReceivedDtTmField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public bool BaseNotificationReadFlg {
            get {
                return this.BaseNotificationReadFlgField;
            }
            set {
                this.BaseNotificationReadFlgField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public System.Guid StaffGuid {
            get {
                return this.StaffGuidField;
            }
            set {
                this.StaffGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public string BaseNotificationStatusCd {
            get {
                return this.BaseNotificationStatusCdField;
            }
            set {
                this.BaseNotificationStatusCdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public string BaseNotificationSenderStatusCd {
            get {
                return this.BaseNotificationSenderStatusCdField;
            }
            set {
                this.BaseNotificationSenderStatusCdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 16)]
        public long SenderIntID
        {
            get
            {
                return this.SenderIntIDField;
            }
            set
            {
                this.SenderIntIDField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute( Order = 17)]
        public string GeneratorID
        {
            get
            {
                return this.GeneratorIDField;
            }
            set
            {
                this.GeneratorIDField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 18)]
        public string GeneratorName
        {
            get
            {
                return this.GeneratorNameField;
            }
            set
            {
                this.GeneratorNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 19)]
        public string GeneratorEntity 
        {
            get
            {
                return this.GeneratorEntityField;
            }
            set
            {
                this.GeneratorEntityField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 21)]
        public int WorkProductID
        {
            get
            {
                return this.WorkProductIDField;
            }
            set
            {
                this.WorkProductIDField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NotificationDeliveryMethod", Namespace="http://schemas.fxvendor.example/ProSystemfx/MDS/2009/02/17/NotificationDeliveryMe" +
        "thod")]
    public partial class NotificationDeliveryMethod : EntityObject {
        private System.Guid StaffGuidField;
        
        private string NotificationDeliveryMethodCdField;
        
        private string NameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid StaffGuid {
            get {
                return this.StaffGuidField;
            }
            set {
                this.StaffGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string NotificationDeliveryMethodCd {
            get {
                return this.NotificationDeliveryMethodCdField;
            }
            set {
                this.NotificationDeliveryMethodCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProcessNotification", Namespace="http://schemas.fxvendor.example/ProSystemfx/MDS/2009/03/02/ProcessNotification")]
    public partial class ProcessNotification : EntityObject {
        private System.Guid WorkProductGuidField;
        
        private string NotificationPriorityCdField;
        
        private string SubjectField;
        
        private string MessageTextField;
        
        private bool ReceiptRequestFlagField;
        
        private NotificationRecipient NotificationRecipientField;

        private System.Guid FirmGuidField;

        private System.Guid UserGuidField;

        private string AccountNumberField;

        private NotificationGenerator NotificationGeneratorField;
        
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
        public NotificationRecipient NotificationRecipient {
            get {
                return this.NotificationRecipientField;
            }
            set {
                this.NotificationRecipientField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 6)]
        public System.Guid FirmGuid {
            get {
                return this.FirmGuidField;
            }
            set {
                this.FirmGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 7)]
        public System.Guid UserGuid {
            get {
                return this.UserGuidField;
            }
            set {
                this.UserGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
        public string AccountNumber {
            get {
                return this.AccountNumberField;
            }
            set {
                this.AccountNumberField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 9)]
        public NotificationGenerator NotificationGenerator {
            get {
                return this.NotificationGeneratorField;
            }
            set {
                this.NotificationGeneratorField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NotificationGenerator", Namespace="http://schemas.fxvendor.example/ProSystemfx/MDS/2009/02/13/NotificationGenerator")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Generator))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SystemFaultContract))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ValidationFaultContract))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ValidationFault))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ValidationDetail[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ValidationDetail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EmailDetail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EntityObject))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(string[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BaseNotificationList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(guidList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LuEntityList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(stringList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NotificationConditionList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ConfiguredNotificationList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NotificationMonthlyDayList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NotificationMonthlyWeekList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NotificationMonthlyDayOfWeekList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RecipientList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BaseNotification))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NotificationDeliveryMethod))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LuEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProcessNotification))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NotificationRecipient))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NotificationCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ConfiguredNotification))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NotificationRule))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NotificationDailySchedule))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NotificationWeeklySchedule))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NotificationMonthlySchedule))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NotificationMonthlyDay))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NotificationMonthlyWeek))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NotificationMonthlyDayOfWeek))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Recipient))]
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NotificationRecipient", Namespace="http://schemas.fxvendor.example/ProSystemfx/MDS/2009/03/13/NotificationRecipient")]
    public partial class NotificationRecipient : EntityObject {
        private System.Guid NotificationGuidField;
        
        private System.Guid StaffGuidField;
        
        private System.DateTime LastViewedDtTmField;

        private guidList StaffGuidListField;

        private stringList EmailAddressListField;
        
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 3)]
        public guidList StaffGuidList
        {
            get
            {
                return this.StaffGuidListField;
            }
            set
            {
                this.StaffGuidListField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 4)]
        public stringList EmailAddressList
        {
            get
            {
                return this.EmailAddressListField;
            }
            set
            {
                this.EmailAddressListField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RecipientNotificationSearch", Namespace="http://schemas.fxvendor.example/ProSystemfx/MDS/2009/02/13/RecipientNotificationSearch")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NotificationSortColumn))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SystemFaultContract))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ValidationFaultContract))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ValidationFault))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ValidationDetail[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ValidationDetail))]
    public partial class RecipientNotificationSearch : PaginationIdentity
    {
        private string SearchValueField;

        private System.DateTime ReceivedDtTmField;

        private string PriorityField;

        private string SourceField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false, Order = 1)]
        public string SearchValue
        {
            get
            {
                return this.SearchValueField;
            }
            set
            {
                this.SearchValueField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false, Order = 2)]
        public System.DateTime ReceivedDtTm
        {
            get
            {
                return this.ReceivedDtTmField;
            }
            set
            {
                this.ReceivedDtTmField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false, Order = 3)]
        public string Priority
        {
            get
            {
                return this.PriorityField;
            }
            set
            {
                this.PriorityField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false, Order = 4)]
        public string Source
        {
            get
            {
                return this.SourceField;
            }
            set
            {
                this.SourceField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PaginationIdentity", Namespace="http://schemas.fxvendor.example/ProSystemfx/MDS/2010/04/06/PaginationIdentity")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NotificationSortColumn))]
    public partial class PaginationIdentity : object, System.Runtime.Serialization.IExtensibleDataObject
    {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private long PageIndexField;

        private object SortColumnField;

        private bool SortOrderField;

        private long PageSizeField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public long PageIndex
        {
            get
            {
                return this.PageIndexField;
            }
            set
            {
                this.PageIndexField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public object SortColumn
        {
            get
            {
                return this.SortColumnField;
            }
            set
            {
                this.SortColumnField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public bool SortOrder
        {
            get
            {
                return this.SortOrderField;
            }
            set
            {
                this.SortOrderField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 3)]
        public long PageSize
        {
            get
            {
                return this.PageSizeField;
            }
            set
            {
                this.PageSizeField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConfiguredNotification", Namespace="http://schemas.fxvendor.example/ProSystemfx/MDS/2009/07/31/ConfiguredNotification")]
    public partial class ConfiguredNotification : EntityObject {
        private NotificationRule NotificationRuleField;
        
        private NotificationDailySchedule NotificationDailyScheduleField;
        
        private NotificationWeeklySchedule NotificationWeeklyScheduleField;

        private NotificationMonthlySchedule NotificationMonthlyScheduleField;

        private NotificationMonthlyDayList NotificationMonthlyDayScheduleField;

        private NotificationMonthlyWeekList NotificationMonthlyWeekScheduleField;

        private NotificationMonthlyDayOfWeekList NotificationMonthlyDayOfWeekScheduleField;

        private RecipientList NotificationRecipientsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public NotificationRule NotificationRule {
            get {
                return this.NotificationRuleField;
            }
            set {
                this.NotificationRuleField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public NotificationDailySchedule NotificationDailySchedule {
            get {
                return this.NotificationDailyScheduleField;
            }
            set {
                this.NotificationDailyScheduleField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public NotificationWeeklySchedule NotificationWeeklySchedule {
            get {
                return this.NotificationWeeklyScheduleField;
            }
            set {
                this.NotificationWeeklyScheduleField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public NotificationMonthlySchedule NotificationMonthlySchedule 
        {
            get
            {
                return this.NotificationMonthlyScheduleField;
            }
            set
            {
                this.NotificationMonthlyScheduleField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public NotificationMonthlyDayList NotificationMonthlyDaySchedule 
        {
            get
            {
                return this.NotificationMonthlyDayScheduleField;
            }
            set
            {
                this.NotificationMonthlyDayScheduleField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public NotificationMonthlyWeekList NotificationMonthlyWeekSchedule 
        {
            get
            {
                return this.NotificationMonthlyWeekScheduleField;
            }
            set
            {
                this.NotificationMonthlyWeekScheduleField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public NotificationMonthlyDayOfWeekList NotificationMonthlyDayOfWeekSchedule 
        {
            get
            {
                return this.NotificationMonthlyDayOfWeekScheduleField;
            }
            set
            {
                this.NotificationMonthlyDayOfWeekScheduleField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public RecipientList NotificationRecipients {
            get {
                return this.NotificationRecipientsField;
            }
            set {
                this.NotificationRecipientsField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NotificationRule", Namespace="http://schemas.fxvendor.example/ProSystemfx/MDS/2009/07/31/NotificationRule")]
    public partial class NotificationRule : EntityObject {
        private System.Guid NotificationConditionGuidField;
        
        private System.Guid WorkProductGuidField;
        
        private string NotificationPriorityCodeField;
        
        private short DisplaySeqNoField;
        
        private System.DateTime StartTimeField;
        
        private System.DateTime StartDateTimeField;
        
        private System.DateTime EndDateTimeField;
        
        private string NotificationFrequencyCodeField;

        private string NotificationFrequencyNameField;

        private System.Guid FirmGuidField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid NotificationConditionGuid {
            get {
                return this.NotificationConditionGuidField;
            }
            set {
                this.NotificationConditionGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid WorkProductGuid {
            get {
                return this.WorkProductGuidField;
            }
            set {
                this.WorkProductGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string NotificationPriorityCode {
            get {
                return this.NotificationPriorityCodeField;
            }
            set {
                this.NotificationPriorityCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public short DisplaySeqNo {
            get {
                return this.DisplaySeqNoField;
            }
            set {
                this.DisplaySeqNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public System.DateTime StartTime {
            get {
                return this.StartTimeField;
            }
            set {
                this.StartTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public System.DateTime StartDateTime {
            get {
                return this.StartDateTimeField;
            }
            set {
                this.StartDateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public System.DateTime EndDateTime {
            get {
                return this.EndDateTimeField;
            }
            set {
                this.EndDateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string NotificationFrequencyCode {
            get {
                return this.NotificationFrequencyCodeField;
            }
            set {
                this.NotificationFrequencyCodeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 8)]
        public string NotificationFrequencyName 
        {
            get
            {
                return this.NotificationFrequencyNameField;
            }
            set
            {
                this.NotificationFrequencyNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 9)]
        public System.Guid FirmGuid
        {
            get
            {
                return this.FirmGuidField;
            }
            set
            {
                this.FirmGuidField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NotificationDailySchedule", Namespace="http://schemas.fxvendor.example/ProSystemfx/MDS/2009/07/31/NotificationDailySchedule")]
    public partial class NotificationDailySchedule : EntityObject {
        private System.Guid NotificationRuleGuidField;
        
        private byte RecurAfterDaysField;
        
        private bool RecurWeekDayFlagField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid NotificationRuleGuid {
            get {
                return this.NotificationRuleGuidField;
            }
            set {
                this.NotificationRuleGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte RecurAfterDays {
            get {
                return this.RecurAfterDaysField;
            }
            set {
                this.RecurAfterDaysField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RecurWeekDayFlag {
            get {
                return this.RecurWeekDayFlagField;
            }
            set {
                this.RecurWeekDayFlagField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NotificationWeeklySchedule", Namespace="http://schemas.fxvendor.example/ProSystemfx/MDS/2009/07/31/NotificationWeeklySchedule")]
    public partial class NotificationWeeklySchedule : EntityObject {
        private byte RecurAfterWeeksField;
        
        private bool MondayFlagField;
        
        private bool TuesdayFlagField;
        
        private bool WednesdayFlagField;
        
        private bool ThursdayFlagField;
        
        private bool FridayFlagField;
        
        private bool SaturdayFlagField;
        
        private bool SundayFlagField;
        
        private System.Guid NotificationRuleGuidField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte RecurAfterWeeks {
            get {
                return this.RecurAfterWeeksField;
            }
            set {
                this.RecurAfterWeeksField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public bool MondayFlag {
            get {
                return this.MondayFlagField;
            }
            set {
                this.MondayFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public bool TuesdayFlag {
            get {
                return this.TuesdayFlagField;
            }
            set {
                this.TuesdayFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public bool WednesdayFlag {
            get {
                return this.WednesdayFlagField;
            }
            set {
                this.WednesdayFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public bool ThursdayFlag {
            get {
                return this.ThursdayFlagField;
            }
            set {
                this.ThursdayFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public bool FridayFlag {
            get {
                return this.FridayFlagField;
            }
            set {
                this.FridayFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public bool SaturdayFlag {
            get {
                return this.SaturdayFlagField;
            }
            set {
                this.SaturdayFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public bool SundayFlag {
            get {
                return this.SundayFlagField;
            }
            set {
                this.SundayFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public System.Guid NotificationRuleGuid {
            get {
                return this.NotificationRuleGuidField;
            }
            set {
                this.NotificationRuleGuidField = value;
            }
        }
    }
}
