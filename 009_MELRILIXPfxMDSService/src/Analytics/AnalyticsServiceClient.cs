namespace MELRILIX.Pfx.MDS.Service.Analytics {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityObject", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/07/EntityObject")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::MELRILIX.Pfx.MDS.Service.Analytics.DMSessionEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::MELRILIX.Pfx.MDS.Service.Analytics.DMSession))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::MELRILIX.Pfx.MDS.DataContracts.DMSessionInfo))]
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DMSessionEntity", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2009/11/10/DMSessionEntity")]
    public partial class DMSessionEntity : MELRILIX.Pfx.MDS.Service.Analytics.EntityObject {
        
        private string EntityCdField;
        
        private long EntityCountField;
        
        private System.DateTime EntityMigationStartTimeField;
        
        private System.DateTime EntityMigationEndTimeField;
        
        private string EntityMigrationStatusCdField;
        
        private short PhaseNumField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string EntityCd {
            get {
                return this.EntityCdField;
            }
            set {
                this.EntityCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long EntityCount {
            get {
                return this.EntityCountField;
            }
            set {
                this.EntityCountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime EntityMigationStartTime {
            get {
                return this.EntityMigationStartTimeField;
            }
            set {
                this.EntityMigationStartTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.DateTime EntityMigationEndTime {
            get {
                return this.EntityMigationEndTimeField;
            }
            set {
                this.EntityMigationEndTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string EntityMigrationStatusCd {
            get {
                return this.EntityMigrationStatusCdField;
            }
            set {
                this.EntityMigrationStatusCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public short PhaseNum {
            get {
                return this.PhaseNumField;
            }
            set {
                this.PhaseNumField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DMSession", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2009/11/10/DMSession")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::MELRILIX.Pfx.MDS.DataContracts.DMSessionInfo))]
    public partial class DMSession : MELRILIX.Pfx.MDS.Service.Analytics.EntityObject {
        
        private string FoundationAccountNumField;
        
        private string FoundationProductCdField;
        
        private System.DateTime SessionMigationStartTimeField;
        
        private System.DateTime SessionMigationEndTimeField;
        
        private string FoundationDBField;
        
        private string MigrationOptionField;
        
        private DMSessionEntityList DMSessionEntityListField;
        
        private System.Guid FirmGuidField;
        
        private string MemoField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string FoundationAccountNum {
            get {
                return this.FoundationAccountNumField;
            }
            set {
                this.FoundationAccountNumField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string FoundationProductCd {
            get {
                return this.FoundationProductCdField;
            }
            set {
                this.FoundationProductCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime SessionMigationStartTime {
            get {
                return this.SessionMigationStartTimeField;
            }
            set {
                this.SessionMigationStartTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.DateTime SessionMigationEndTime {
            get {
                return this.SessionMigationEndTimeField;
            }
            set {
                this.SessionMigationEndTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string FoundationDB {
            get {
                return this.FoundationDBField;
            }
            set {
                this.FoundationDBField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string MigrationOption {
            get {
                return this.MigrationOptionField;
            }
            set {
                this.MigrationOptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public DMSessionEntityList DMSessionEntityList {
            get {
                return this.DMSessionEntityListField;
            }
            set {
                this.DMSessionEntityListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public System.Guid FirmGuid {
            get {
                return this.FirmGuidField;
            }
            set {
                this.FirmGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string Memo {
            get {
                return this.MemoField;
            }
            set {
                this.MemoField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LuEntity", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/03/24/LuEntity")]
    public partial class LuEntity : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string CodeField;
        
        private string NameField;
        
        private string DescriptionField;
        
        private byte DisplaySeqNoField;
        
        private bool DefaultFlagField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                this.CodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public byte DisplaySeqNo {
            get {
                return this.DisplaySeqNoField;
            }
            set {
                this.DisplaySeqNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public bool DefaultFlag {
            get {
                return this.DefaultFlagField;
            }
            set {
                this.DefaultFlagField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class AnalyticsServiceClient : System.ServiceModel.ClientBase<MELRILIX.Pfx.MDS.Service.Analytics.AnalyticsService>, MELRILIX.Pfx.MDS.Service.Analytics.AnalyticsService {

        public AnalyticsServiceClient() {
        }

        public AnalyticsServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        public AnalyticsServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public AnalyticsServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public AnalyticsServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public MELRILIX.Pfx.MDS.Service.Analytics.DMSession ManageDataMigrationSessionDetails(MELRILIX.Pfx.MDS.Service.Analytics.DMSession sessionInfo) {
            return base.Channel.ManageDataMigrationSessionDetails(sessionInfo);
        }

        public System.IAsyncResult BeginManageDataMigrationSessionDetails(MELRILIX.Pfx.MDS.Service.Analytics.DMSession sessionInfo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginManageDataMigrationSessionDetails(sessionInfo, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Analytics.DMSession EndManageDataMigrationSessionDetails(System.IAsyncResult result) {
            return base.Channel.EndManageDataMigrationSessionDetails(result);
        }

        public MELRILIX.Pfx.MDS.Service.Analytics.LuEntityList GetAllDMEntities() {
            return base.Channel.GetAllDMEntities();
        }

        public System.IAsyncResult BeginGetAllDMEntities(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllDMEntities(callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Analytics.LuEntityList EndGetAllDMEntities(System.IAsyncResult result) {
            return base.Channel.EndGetAllDMEntities(result);
        }

        public MELRILIX.Pfx.MDS.Service.Analytics.LuEntityList GetAllDMEntityMigrationStatus() {
            return base.Channel.GetAllDMEntityMigrationStatus();
        }

        public System.IAsyncResult BeginGetAllDMEntityMigrationStatus(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllDMEntityMigrationStatus(callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Analytics.LuEntityList EndGetAllDMEntityMigrationStatus(System.IAsyncResult result) {
            return base.Channel.EndGetAllDMEntityMigrationStatus(result);
        }

        public MELRILIX.Pfx.MDS.Service.Analytics.DMSession ManageDataMigrationSession(MELRILIX.Pfx.MDS.Service.Analytics.DMSession sessionInfo) {
            return base.Channel.ManageDataMigrationSession(sessionInfo);
        }

        public System.IAsyncResult BeginManageDataMigrationSession(MELRILIX.Pfx.MDS.Service.Analytics.DMSession sessionInfo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginManageDataMigrationSession(sessionInfo, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Analytics.DMSession EndManageDataMigrationSession(System.IAsyncResult result) {
            return base.Channel.EndManageDataMigrationSession(result);
        }

        public MELRILIX.Pfx.MDS.Service.Analytics.DMSessionEntityList CreateDataMigrationSessionDetails(System.Guid sessionGuid, MELRILIX.Pfx.MDS.Service.Analytics.DMSessionEntityList sessionEntityDetails) {
            return base.Channel.CreateDataMigrationSessionDetails(sessionGuid, sessionEntityDetails);
        }

        public System.IAsyncResult BeginCreateDataMigrationSessionDetails(System.Guid sessionGuid, MELRILIX.Pfx.MDS.Service.Analytics.DMSessionEntityList sessionEntityDetails, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateDataMigrationSessionDetails(sessionGuid, sessionEntityDetails, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Analytics.DMSessionEntityList EndCreateDataMigrationSessionDetails(System.IAsyncResult result) {
            return base.Channel.EndCreateDataMigrationSessionDetails(result);
        }

        public MELRILIX.Pfx.MDS.Service.Analytics.LuEntityList GetAllDMFoundationProductNames() {
            return base.Channel.GetAllDMFoundationProductNames();
        }

        public System.IAsyncResult BeginGetAllDMFoundationProductNames(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllDMFoundationProductNames(callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Analytics.LuEntityList EndGetAllDMFoundationProductNames(System.IAsyncResult result) {
            return base.Channel.EndGetAllDMFoundationProductNames(result);
        }

        public MELRILIX.Pfx.MDS.DataContracts.DMSessionInfo ManageDataMigrationSessionInfo(MELRILIX.Pfx.MDS.DataContracts.DMSessionInfo migrationSessionDetails) {
            return base.Channel.ManageDataMigrationSessionInfo(migrationSessionDetails);
        }

        public System.IAsyncResult BeginManageDataMigrationSessionInfo(MELRILIX.Pfx.MDS.DataContracts.DMSessionInfo migrationSessionDetails, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginManageDataMigrationSessionInfo(migrationSessionDetails, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.DataContracts.DMSessionInfo EndManageDataMigrationSessionInfo(System.IAsyncResult result) {
            return base.Channel.EndManageDataMigrationSessionInfo(result);
        }
        
        public bool IsInitialMigration() {
            return base.Channel.IsInitialMigration();
        }
        
        public System.IAsyncResult BeginIsInitialMigration(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIsInitialMigration(callback, asyncState);
        }
        
        public bool EndIsInitialMigration(System.IAsyncResult result) {
            return base.Channel.EndIsInitialMigration(result);
        }
    }
}
