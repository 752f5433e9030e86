namespace MELRILIX.Pfx.MDS.Service.ActivityLog {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityObject", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/07/EntityObject")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActivityLogProperty))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActivityLog))]
    public class EntityObject : object, System.Runtime.Serialization.IExtensibleDataObject {
        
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
    [System.Runtime.Serialization.DataContractAttribute(Name="ActivityLogProperty", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/08/14/ActivityLogProperty")]
    public class ActivityLogProperty : EntityObject {
        
        private string ArchiveTypeCodeField;
        
        private string ArchiveFolderPathField;
        
        private long ExclusivePeriodField;
        
        private System.DateTime ProcessTimeField;
        
        private long RefreshPeriodField;
        
        private long MaxTempSetField;
        
        private long MaxHistSetField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ArchiveTypeCode {
            get {
                return this.ArchiveTypeCodeField;
            }
            set {
                this.ArchiveTypeCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string ArchiveFolderPath {
            get {
                return this.ArchiveFolderPathField;
            }
            set {
                this.ArchiveFolderPathField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public long ExclusivePeriod {
            get {
                return this.ExclusivePeriodField;
            }
            set {
                this.ExclusivePeriodField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.DateTime ProcessTime {
            get {
                return this.ProcessTimeField;
            }
            set {
                this.ProcessTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public long RefreshPeriod {
            get {
                return this.RefreshPeriodField;
            }
            set {
                this.RefreshPeriodField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public long MaxTempSet {
            get {
                return this.MaxTempSetField;
            }
            set {
                this.MaxTempSetField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public long MaxHistSet {
            get {
                return this.MaxHistSetField;
            }
            set {
                this.MaxHistSetField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ActivityLog", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/08/13/ActivityLog")]
    public class ActivityLog : EntityObject {
        
        private ActivityLogInfo SourceWorkProductField;
        
        private ActivityLogInfo SourceModuleField;
        
        private LuEntity LogEntrySeverityLevelField;
        
        private LuEntity LogEntryTypeField;
        
        private ActivityLogInfo UserField;
        
        private ActivityLogInfo ClientField;
        
        private string ComputerNameField;
        
        private string IPAddressField;
        
        private string MACAddressField;
        
        private LuEntity RetentionTypeField;
        
        private string NotesField;
        
        private string TableNameField;
        
        private string RecordKeyField;
        
        private LuEntity UserActionTypeField;
        
        private string WindowField;
        
        private string ObjectField;
        
        private string CommandField;
        
        private string NumberField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ActivityLogInfo SourceWorkProduct {
            get {
                return this.SourceWorkProductField;
            }
            set {
                this.SourceWorkProductField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public ActivityLogInfo SourceModule {
            get {
                return this.SourceModuleField;
            }
            set {
                this.SourceModuleField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public LuEntity LogEntrySeverityLevel {
            get {
                return this.LogEntrySeverityLevelField;
            }
            set {
                this.LogEntrySeverityLevelField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public LuEntity LogEntryType {
            get {
                return this.LogEntryTypeField;
            }
            set {
                this.LogEntryTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public ActivityLogInfo User {
            get {
                return this.UserField;
            }
            set {
                this.UserField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public ActivityLogInfo Client {
            get {
                return this.ClientField;
            }
            set {
                this.ClientField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string ComputerName {
            get {
                return this.ComputerNameField;
            }
            set {
                this.ComputerNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string IPAddress {
            get {
                return this.IPAddressField;
            }
            set {
                this.IPAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string MACAddress {
            get {
                return this.MACAddressField;
            }
            set {
                this.MACAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public LuEntity RetentionType {
            get {
                return this.RetentionTypeField;
            }
            set {
                this.RetentionTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string Notes {
            get {
                return this.NotesField;
            }
            set {
                this.NotesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public string TableName {
            get {
                return this.TableNameField;
            }
            set {
                this.TableNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public string RecordKey {
            get {
                return this.RecordKeyField;
            }
            set {
                this.RecordKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public LuEntity UserActionType {
            get {
                return this.UserActionTypeField;
            }
            set {
                this.UserActionTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public string Window {
            get {
                return this.WindowField;
            }
            set {
                this.WindowField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public string Object {
            get {
                return this.ObjectField;
            }
            set {
                this.ObjectField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public string Command {
            get {
                return this.CommandField;
            }
            set {
                this.CommandField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public string Number {
            get {
                return this.NumberField;
            }
            set {
                this.NumberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ActivityLogList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ActivityLog")]
    public class ActivityLogList : System.Collections.Generic.List<ActivityLog> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.melrilix.com/ProSystemfx/MDS/2008/08/13/ActivityLogService", ConfigurationName="MELRILIX.Pfx.MDS.Service.ActivityLog.ActivityLogService")]
    public interface ActivityLogService {
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllLogEntrySeverityLevels", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/08/13/ActivityLogService/ActivityLogServic" +
            "e/GetAllLogEntrySeverityLevelsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/08/13/ActivityLogService/ActivityLogServic" +
            "e/GetAllLogEntrySeverityLevelsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        LuEntityList GetAllLogEntrySeverityLevels();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllLogEntryTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/08/13/ActivityLogService/ActivityLogServic" +
            "e/GetAllLogEntryTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/08/13/ActivityLogService/ActivityLogServic" +
            "e/GetAllLogEntryTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        LuEntityList GetAllLogEntryTypes();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllRetentionTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/08/13/ActivityLogService/ActivityLogServic" +
            "e/GetAllRetentionTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/08/13/ActivityLogService/ActivityLogServic" +
            "e/GetAllRetentionTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        LuEntityList GetAllRetentionTypes();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllUserActionTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/08/13/ActivityLogService/ActivityLogServic" +
            "e/GetAllUserActionTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/08/13/ActivityLogService/ActivityLogServic" +
            "e/GetAllUserActionTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        LuEntityList GetAllUserActionTypes();
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateActivityLogEntry", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/08/13/ActivityLogService/ActivityLogServic" +
            "e/CreateActivityLogEntryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/08/13/ActivityLogService/ActivityLogServic" +
            "e/CreateActivityLogEntrySystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/08/13/ActivityLogService/ActivityLogServic" +
            "e/CreateActivityLogEntryValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.ActivityLog.ActivityLog CreateActivityLogEntry(MELRILIX.Pfx.MDS.Service.ActivityLog.ActivityLog activityLog);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllActivityLogEntries", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/08/13/ActivityLogService/ActivityLogServic" +
            "e/GetAllActivityLogEntriesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/08/13/ActivityLogService/ActivityLogServic" +
            "e/GetAllActivityLogEntriesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ActivityLog.ActivityLogList GetAllActivityLogEntries();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetActivityLogEntryDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/08/13/ActivityLogService/ActivityLogServic" +
            "e/GetActivityLogEntryDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/08/13/ActivityLogService/ActivityLogServic" +
            "e/GetActivityLogEntryDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ActivityLog.ActivityLog GetActivityLogEntryDetails(System.Guid activityLogGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllArchiveTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/08/13/ActivityLogService/ActivityLogServic" +
            "e/GetAllArchiveTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/08/13/ActivityLogService/ActivityLogServic" +
            "e/GetAllArchiveTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        LuEntityList GetAllArchiveTypes();
        
        [System.ServiceModel.OperationContractAttribute(Action="ManageActivityLogProperties", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/08/13/ActivityLogService/ActivityLogServic" +
            "e/ManageActivityLogPropertiesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/08/13/ActivityLogService/ActivityLogServic" +
            "e/ManageActivityLogPropertiesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/08/13/ActivityLogService/ActivityLogServic" +
            "e/ManageActivityLogPropertiesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.ActivityLog.ActivityLogProperty ManageActivityLogProperties(MELRILIX.Pfx.MDS.Service.ActivityLog.ActivityLogProperty activityLogProperty);
        
        [System.ServiceModel.OperationContractAttribute(Action="DeleteActivityLogEntry", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/08/13/ActivityLogService/ActivityLogServic" +
            "e/DeleteActivityLogEntryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/08/13/ActivityLogService/ActivityLogServic" +
            "e/DeleteActivityLogEntrySystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        void DeleteActivityLogEntry(System.Guid activityLogGuid);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class ActivityLogServiceClient : System.ServiceModel.ClientBase<MELRILIX.Pfx.MDS.Service.ActivityLog.ActivityLogService>, MELRILIX.Pfx.MDS.Service.ActivityLog.ActivityLogService {
        
        public ActivityLogServiceClient() {
        }
        
        public ActivityLogServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ActivityLogServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ActivityLogServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ActivityLogServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public LuEntityList GetAllLogEntrySeverityLevels() {
            return base.Channel.GetAllLogEntrySeverityLevels();
        }
        
        public LuEntityList GetAllLogEntryTypes() {
            return base.Channel.GetAllLogEntryTypes();
        }
        
        public LuEntityList GetAllRetentionTypes() {
            return base.Channel.GetAllRetentionTypes();
        }
        
        public LuEntityList GetAllUserActionTypes() {
            return base.Channel.GetAllUserActionTypes();
        }
        
        public MELRILIX.Pfx.MDS.Service.ActivityLog.ActivityLog CreateActivityLogEntry(MELRILIX.Pfx.MDS.Service.ActivityLog.ActivityLog activityLog) {
            return base.Channel.CreateActivityLogEntry(activityLog);
        }
        
        public MELRILIX.Pfx.MDS.Service.ActivityLog.ActivityLogList GetAllActivityLogEntries() {
            return base.Channel.GetAllActivityLogEntries();
        }
        
        public MELRILIX.Pfx.MDS.Service.ActivityLog.ActivityLog GetActivityLogEntryDetails(System.Guid activityLogGuid) {
            return base.Channel.GetActivityLogEntryDetails(activityLogGuid);
        }
        
        public LuEntityList GetAllArchiveTypes() {
            return base.Channel.GetAllArchiveTypes();
        }
        
        public MELRILIX.Pfx.MDS.Service.ActivityLog.ActivityLogProperty ManageActivityLogProperties(MELRILIX.Pfx.MDS.Service.ActivityLog.ActivityLogProperty activityLogProperty) {
            return base.Channel.ManageActivityLogProperties(activityLogProperty);
        }
        
        public void DeleteActivityLogEntry(System.Guid activityLogGuid) {
            base.Channel.DeleteActivityLogEntry(activityLogGuid);
        }
    }
}
