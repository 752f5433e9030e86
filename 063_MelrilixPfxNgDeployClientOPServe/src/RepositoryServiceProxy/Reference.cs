namespace Melrilix.Pfx.NgDeploy.Client.OPServerCommon.RepositoryServiceProxy {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Segment", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
    public partial class Segment : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CreatedByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime CreatedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ModifiedByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ModifiedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SegmentCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SegmentIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SegmentNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SegmentNodeCountField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string CreatedBy {
            get {
                return this.CreatedByField;
            }
            set {
                if ((object.ReferenceEquals(this.CreatedByField, value) != true)) {
                    this.CreatedByField = value;
                    this.RaisePropertyChanged("CreatedBy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.DateTime CreatedDate {
            get {
                return this.CreatedDateField;
            }
            set {
                if ((this.CreatedDateField.Equals(value) != true)) {
                    this.CreatedDateField = value;
                    this.RaisePropertyChanged("CreatedDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ModifiedBy {
            get {
                return this.ModifiedByField;
            }
            set {
                if ((object.ReferenceEquals(this.ModifiedByField, value) != true)) {
                    this.ModifiedByField = value;
                    this.RaisePropertyChanged("ModifiedBy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.DateTime ModifiedDate {
            get {
                return this.ModifiedDateField;
            }
            set {
                if ((this.ModifiedDateField.Equals(value) != true)) {
                    this.ModifiedDateField = value;
                    this.RaisePropertyChanged("ModifiedDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string SegmentCode {
            get {
                return this.SegmentCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.SegmentCodeField, value) != true)) {
                    this.SegmentCodeField = value;
                    this.RaisePropertyChanged("SegmentCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string SegmentId {
            get {
                return this.SegmentIdField;
            }
            set {
                if ((object.ReferenceEquals(this.SegmentIdField, value) != true)) {
                    this.SegmentIdField = value;
                    this.RaisePropertyChanged("SegmentId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string SegmentName {
            get {
                return this.SegmentNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SegmentNameField, value) != true)) {
                    this.SegmentNameField = value;
                    this.RaisePropertyChanged("SegmentName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int SegmentNodeCount {
            get {
                return this.SegmentNodeCountField;
            }
            set {
                if ((this.SegmentNodeCountField.Equals(value) != true)) {
                    this.SegmentNodeCountField = value;
                    this.RaisePropertyChanged("SegmentNodeCount");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SegmentProductDetail", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
    public partial class SegmentProductDetail : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccessedByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProductNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.ReleaseComponentInfo> ReleaseListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UpdateCountField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string AccessedBy {
            get {
                return this.AccessedByField;
            }
            set {
                if ((object.ReferenceEquals(this.AccessedByField, value) != true)) {
                    this.AccessedByField = value;
                    this.RaisePropertyChanged("AccessedBy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ProductName {
            get {
                return this.ProductNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductNameField, value) != true)) {
                    this.ProductNameField = value;
                    this.RaisePropertyChanged("ProductName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.ReleaseComponentInfo> ReleaseList {
            get {
                return this.ReleaseListField;
            }
            set {
                if ((object.ReferenceEquals(this.ReleaseListField, value) != true)) {
                    this.ReleaseListField = value;
                    this.RaisePropertyChanged("ReleaseList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int UpdateCount {
            get {
                return this.UpdateCountField;
            }
            set {
                if ((this.UpdateCountField.Equals(value) != true)) {
                    this.UpdateCountField = value;
                    this.RaisePropertyChanged("UpdateCount");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SegmentNodeProductDetail", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
    public partial class SegmentNodeProductDetail : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClientVersionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CopyErrorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> DownloadedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> LastReportedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> LastSuccessfulInstallDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> LastUpdateFileSizeInBytesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> LocalCloneSessionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LocalCloneStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LogFilePathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.TimeSpan> ProcessDurationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProductNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReleaseIUIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReleaseInUseField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long SegmentNodeIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SettleUpStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TargetVersionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UnZipStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UpdateStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ZipAlgorithmField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ZipStatusField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ClientVersion {
            get {
                return this.ClientVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.ClientVersionField, value) != true)) {
                    this.ClientVersionField = value;
                    this.RaisePropertyChanged("ClientVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string CopyError {
            get {
                return this.CopyErrorField;
            }
            set {
                if ((object.ReferenceEquals(this.CopyErrorField, value) != true)) {
                    this.CopyErrorField = value;
                    this.RaisePropertyChanged("CopyError");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<System.DateTime> DownloadedDate {
            get {
                return this.DownloadedDateField;
            }
            set {
                if ((this.DownloadedDateField.Equals(value) != true)) {
                    this.DownloadedDateField = value;
                    this.RaisePropertyChanged("DownloadedDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<System.DateTime> LastReportedDate {
            get {
                return this.LastReportedDateField;
            }
            set {
                if ((this.LastReportedDateField.Equals(value) != true)) {
                    this.LastReportedDateField = value;
                    this.RaisePropertyChanged("LastReportedDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<System.DateTime> LastSuccessfulInstallDate {
            get {
                return this.LastSuccessfulInstallDateField;
            }
            set {
                if ((this.LastSuccessfulInstallDateField.Equals(value) != true)) {
                    this.LastSuccessfulInstallDateField = value;
                    this.RaisePropertyChanged("LastSuccessfulInstallDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<long> LastUpdateFileSizeInBytes {
            get {
                return this.LastUpdateFileSizeInBytesField;
            }
            set {
                if ((this.LastUpdateFileSizeInBytesField.Equals(value) != true)) {
                    this.LastUpdateFileSizeInBytesField = value;
                    this.RaisePropertyChanged("LastUpdateFileSizeInBytes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<int> LocalCloneSession {
            get {
                return this.LocalCloneSessionField;
            }
            set {
                if ((this.LocalCloneSessionField.Equals(value) != true)) {
                    this.LocalCloneSessionField = value;
                    this.RaisePropertyChanged("LocalCloneSession");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string LocalCloneStatus {
            get {
                return this.LocalCloneStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.LocalCloneStatusField, value) != true)) {
                    this.LocalCloneStatusField = value;
                    this.RaisePropertyChanged("LocalCloneStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string LogFilePath {
            get {
                return this.LogFilePathField;
            }
            set {
                if ((object.ReferenceEquals(this.LogFilePathField, value) != true)) {
                    this.LogFilePathField = value;
                    this.RaisePropertyChanged("LogFilePath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<System.TimeSpan> ProcessDuration {
            get {
                return this.ProcessDurationField;
            }
            set {
                if ((this.ProcessDurationField.Equals(value) != true)) {
                    this.ProcessDurationField = value;
                    this.RaisePropertyChanged("ProcessDuration");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ProductName {
            get {
                return this.ProductNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductNameField, value) != true)) {
                    this.ProductNameField = value;
                    this.RaisePropertyChanged("ProductName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ReleaseIUId {
            get {
                return this.ReleaseIUIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ReleaseIUIdField, value) != true)) {
                    this.ReleaseIUIdField = value;
                    this.RaisePropertyChanged("ReleaseIUId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ReleaseInUse {
            get {
                return this.ReleaseInUseField;
            }
            set {
                if ((object.ReferenceEquals(this.ReleaseInUseField, value) != true)) {
                    this.ReleaseInUseField = value;
                    this.RaisePropertyChanged("ReleaseInUse");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public long SegmentNodeId {
            get {
                return this.SegmentNodeIdField;
            }
            set {
                if ((this.SegmentNodeIdField.Equals(value) != true)) {
                    this.SegmentNodeIdField = value;
                    this.RaisePropertyChanged("SegmentNodeId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string SettleUpStatus {
            get {
                return this.SettleUpStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.SettleUpStatusField, value) != true)) {
                    this.SettleUpStatusField = value;
                    this.RaisePropertyChanged("SettleUpStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string TargetVersion {
            get {
                return this.TargetVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.TargetVersionField, value) != true)) {
                    this.TargetVersionField = value;
                    this.RaisePropertyChanged("TargetVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string UnZipStatus {
            get {
                return this.UnZipStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.UnZipStatusField, value) != true)) {
                    this.UnZipStatusField = value;
                    this.RaisePropertyChanged("UnZipStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string UpdateStatus {
            get {
                return this.UpdateStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.UpdateStatusField, value) != true)) {
                    this.UpdateStatusField = value;
                    this.RaisePropertyChanged("UpdateStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ZipAlgorithm {
            get {
                return this.ZipAlgorithmField;
            }
            set {
                if ((object.ReferenceEquals(this.ZipAlgorithmField, value) != true)) {
                    this.ZipAlgorithmField = value;
                    this.RaisePropertyChanged("ZipAlgorithm");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ZipStatus {
            get {
                return this.ZipStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.ZipStatusField, value) != true)) {
                    this.ZipStatusField = value;
                    this.RaisePropertyChanged("ZipStatus");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserDetail", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
    public partial class UserDetail : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DomainField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FirstNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsAdminField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LastNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PasswordField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserIdField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Domain {
            get {
                return this.DomainField;
            }
            set {
                if ((object.ReferenceEquals(this.DomainField, value) != true)) {
                    this.DomainField = value;
                    this.RaisePropertyChanged("Domain");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailField, value) != true)) {
                    this.EmailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string FirstName {
            get {
                return this.FirstNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FirstNameField, value) != true)) {
                    this.FirstNameField = value;
                    this.RaisePropertyChanged("FirstName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool IsAdmin {
            get {
                return this.IsAdminField;
            }
            set {
                if ((this.IsAdminField.Equals(value) != true)) {
                    this.IsAdminField = value;
                    this.RaisePropertyChanged("IsAdmin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string LastName {
            get {
                return this.LastNameField;
            }
            set {
                if ((object.ReferenceEquals(this.LastNameField, value) != true)) {
                    this.LastNameField = value;
                    this.RaisePropertyChanged("LastName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Password {
            get {
                return this.PasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.PasswordField, value) != true)) {
                    this.PasswordField = value;
                    this.RaisePropertyChanged("Password");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string UserId {
            get {
                return this.UserIdField;
            }
            set {
                if ((object.ReferenceEquals(this.UserIdField, value) != true)) {
                    this.UserIdField = value;
                    this.RaisePropertyChanged("UserId");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RepositoryInfo", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
    public partial class RepositoryInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsAvailableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Uri RepositoryUriField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<int> Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool IsAvailable {
            get {
                return this.IsAvailableField;
            }
            set {
                if ((this.IsAvailableField.Equals(value) != true)) {
                    this.IsAvailableField = value;
                    this.RaisePropertyChanged("IsAvailable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Uri RepositoryUri {
            get {
                return this.RepositoryUriField;
            }
            set {
                if ((object.ReferenceEquals(this.RepositoryUriField, value) != true)) {
                    this.RepositoryUriField = value;
                    this.RaisePropertyChanged("RepositoryUri");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Release", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
    public partial class Release : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CreatedByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CreatedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ModifiedByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ModifiedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProductCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReleaseIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReleaseNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<ReleaseAnnotation> ReleaseNotesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReleaseVersionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool StableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StoragePathField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> DeployedCountField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string CreatedBy {
            get {
                return this.CreatedByField;
            }
            set {
                if ((object.ReferenceEquals(this.CreatedByField, value) != true)) {
                    this.CreatedByField = value;
                    this.RaisePropertyChanged("CreatedBy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string CreatedDate {
            get {
                return this.CreatedDateField;
            }
            set {
                if ((object.ReferenceEquals(this.CreatedDateField, value) != true)) {
                    this.CreatedDateField = value;
                    this.RaisePropertyChanged("CreatedDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ModifiedBy {
            get {
                return this.ModifiedByField;
            }
            set {
                if ((object.ReferenceEquals(this.ModifiedByField, value) != true)) {
                    this.ModifiedByField = value;
                    this.RaisePropertyChanged("ModifiedBy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ModifiedDate {
            get {
                return this.ModifiedDateField;
            }
            set {
                if ((object.ReferenceEquals(this.ModifiedDateField, value) != true)) {
                    this.ModifiedDateField = value;
                    this.RaisePropertyChanged("ModifiedDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ProductCode {
            get {
                return this.ProductCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductCodeField, value) != true)) {
                    this.ProductCodeField = value;
                    this.RaisePropertyChanged("ProductCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ReleaseId {
            get {
                return this.ReleaseIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ReleaseIdField, value) != true)) {
                    this.ReleaseIdField = value;
                    this.RaisePropertyChanged("ReleaseId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ReleaseName {
            get {
                return this.ReleaseNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ReleaseNameField, value) != true)) {
                    this.ReleaseNameField = value;
                    this.RaisePropertyChanged("ReleaseName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Collections.Generic.List<ReleaseAnnotation> ReleaseNotes {
            get {
                return this.ReleaseNotesField;
            }
            set {
                if ((object.ReferenceEquals(this.ReleaseNotesField, value) != true)) {
                    this.ReleaseNotesField = value;
                    this.RaisePropertyChanged("ReleaseNotes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ReleaseVersion {
            get {
                return this.ReleaseVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.ReleaseVersionField, value) != true)) {
                    this.ReleaseVersionField = value;
                    this.RaisePropertyChanged("ReleaseVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool Stable {
            get {
                return this.StableField;
            }
            set {
                if ((this.StableField.Equals(value) != true)) {
                    this.StableField = value;
                    this.RaisePropertyChanged("Stable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string StoragePath {
            get {
                return this.StoragePathField;
            }
            set {
                if ((object.ReferenceEquals(this.StoragePathField, value) != true)) {
                    this.StoragePathField = value;
                    this.RaisePropertyChanged("StoragePath");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<int> DeployedCount {
            get {
                return this.DeployedCountField;
            }
            set {
                if ((!this.DeployedCountField.Equals(value) == true)) {
                    this.DeployedCountField = value;
                    this.RaisePropertyChanged("DeployedCount");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

namespace Melrilix.Pfx.NgDeploy.Client.OPServerCommon.RepositoryServiceProxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="RepositoryServiceProxy.IRepositoryManagerService")]
    public interface IRepositoryManagerService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfxServiceHealth/GetServiceHealth", ReplyAction="http://tempuri.org/IPfxServiceHealth/GetServiceHealthResponse")]
        Melrilix.ProSystemFx.Security.Sso.ServiceHealth GetServiceHealth();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/CreateSegment", ReplyAction="http://tempuri.org/IRepositoryManagerService/CreateSegmentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/CreateSegmentIUServiceFaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        int CreateSegment(Segment segement);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/EditSegment", ReplyAction="http://tempuri.org/IRepositoryManagerService/EditSegmentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/EditSegmentIUServiceFaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        void EditSegment(Segment segment);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/DeleteSegment", ReplyAction="http://tempuri.org/IRepositoryManagerService/DeleteSegmentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/DeleteSegmentIUServiceFaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        void DeleteSegment(string segementCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/GetSegmentList", ReplyAction="http://tempuri.org/IRepositoryManagerService/GetSegmentListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/GetSegmentListIUServiceFaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        System.Collections.Generic.List<Segment> GetSegmentList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/GetSegmentProductList", ReplyAction="http://tempuri.org/IRepositoryManagerService/GetSegmentProductListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/GetSegmentProductListIUServiceFaultCon" +
            "tractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        System.Collections.Generic.List<SegmentProductDetail> GetSegmentProductList(string segmentCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/GetProductListForSegmentNode", ReplyAction="http://tempuri.org/IRepositoryManagerService/GetProductListForSegmentNodeResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/GetProductListForSegmentNodeIUService" +
            "FaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        System.Collections.Generic.List<SegmentNodeProductDetail> GetProductListForSegmentNode(int segmentNodeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/CheckEnvironmentCodeExist", ReplyAction="http://tempuri.org/IRepositoryManagerService/CheckEnvironmentCodeExistResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/CheckEnvironmentCodeExistIUServiceFault" +
            "ContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        bool CheckEnvironmentCodeExist(string repositoryName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/GetGlobalProperties", ReplyAction="http://tempuri.org/IRepositoryManagerService/GetGlobalPropertiesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/GetGlobalPropertiesIUServiceFaultContra" +
            "ctFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        System.Collections.Generic.Dictionary<string, string> GetGlobalProperties();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/UpdateGlobalProperties", ReplyAction="http://tempuri.org/IRepositoryManagerService/UpdateGlobalPropertiesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/UpdateGlobalPropertiesIUServiceFaultCon" +
            "tractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        System.Collections.Generic.Dictionary<string, string> UpdateGlobalProperties(System.Collections.Generic.Dictionary<string, string> globalProperties);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/GetRepositoryRootPath", ReplyAction="http://tempuri.org/IRepositoryManagerService/GetRepositoryRootPathResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/GetRepositoryRootPathIUService" +
            "FaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        string GetRepositoryRootPath();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/SetRepositoryRootPath", ReplyAction="http://tempuri.org/IRepositoryManagerService/SetRepositoryRootPathResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/SetRepositoryRootPathIUService" +
            "FaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        void SetRepositoryRootPath(string repositoryRootPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/CreateNewReleaseInDB", ReplyAction="http://tempuri.org/IRepositoryManagerService/CreateNewReleaseInDBResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/CreateNewReleaseInDBIUServiceFault" +
            "ContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        bool CreateNewReleaseInDB(Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum productKey, System.Version releaseVersion, string releaseAnnotation, string segmentCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/CreateReleaseMetadataInDB", ReplyAction="http://tempuri.org/IRepositoryManagerService/CreateReleaseMetadataInDBResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/CreateReleaseMetadataInDBIUServi" +
            "ceFaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        bool CreateReleaseMetadataInDB(Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum productKey, System.Version releaseVersion, string releaseAnnotation, string segmentCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/AppendReleasePatchInDB", ReplyAction="http://tempuri.org/IRepositoryManagerService/AppendReleasePatchInDBResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/AppendReleasePatchInDBIUService" +
            "FaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        bool AppendReleasePatchInDB(Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum productKey, System.Version releaseVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/AddReleaseAnnotation", ReplyAction="http://tempuri.org/IRepositoryManagerService/AddReleaseAnnotationResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/AddReleaseAnnotationIUServiceFa" +
            "ultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        bool AddReleaseAnnotation(int releaseId, string author, string releaseAnnotationText);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/GetAllRelease", ReplyAction="http://tempuri.org/IRepositoryManagerService/GetAllReleaseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/GetAllReleaseIUServiceFaultCont" +
            "ractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        System.Collections.Generic.List<Release> GetAllRelease(Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum productKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/GetAllReleaseAnnotation", ReplyAction="http://tempuri.org/IRepositoryManagerService/GetAllReleaseAnnotationResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/GetAllReleaseAnnotationIUServ" +
            "iceFaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        System.Collections.Generic.List<ReleaseAnnotation> GetAllReleaseAnnotation(int releaseId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/CheckReleaseExist", ReplyAction="http://tempuri.org/IRepositoryManagerService/CheckReleaseExistResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/CheckReleaseExistIUServiceFaultCo" +
            "ntractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        bool CheckReleaseExist(Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum productKey, System.Version productVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/GetNonPublishedProductComponentTitle", ReplyAction="http://tempuri.org/IRepositoryManagerService/GetNonPublishedProductComponentTi" +
            "tleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/GetNonPublishedProductCompone" +
            "ntTitleIUServiceFaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        System.Collections.Generic.List<string> GetNonPublishedProductComponentTitle(int productId, string segmentCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/PublishReleaseToSegment", ReplyAction="http://tempuri.org/IRepositoryManagerService/PublishReleaseToSegmentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/PublishReleaseToSegmentIUService" +
            "FaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        void PublishReleaseToSegment(string segmentCode, Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum productKey, System.Version productVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/GetStoragePath", ReplyAction="http://tempuri.org/IRepositoryManagerService/GetStoragePathResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/GetStoragePathIUServiceFaultCon" +
            "tractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        string GetStoragePath(Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum productKey, System.Version releaseVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/GetSnapShotXmlFileContent", ReplyAction="http://tempuri.org/IRepositoryManagerService/GetSnapShotXmlFileContentResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/GetSnapShotXmlFileContentIUSe" +
            "rviceFaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        string GetSnapShotXmlFileContent(Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum productKey, System.Version releaseVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/CreateNewIURelease", ReplyAction="http://tempuri.org/IRepositoryManagerService/CreateNewIUReleaseResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/CreateNewIUReleaseIUServiceFau" +
            "ltContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        bool CreateNewIURelease(Melrilix.Pfx.NGDeploy.Shared.Helper.IUComponentType iuComponentType, System.Version iuComponentVersion, string releaseNameText, bool autoPublish);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/CreateIUReleaseMetadata", ReplyAction="http://tempuri.org/IRepositoryManagerService/CreateIUReleaseMetadataResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/CreateIUReleaseMetadataIUSe" +
            "rviceFaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        bool CreateIUReleaseMetadata(Melrilix.Pfx.NGDeploy.Shared.Helper.IUComponentType iuComponentType, System.Version iuComponentVersion, bool autoPublish);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/PublishIURelease", ReplyAction="http://tempuri.org/IRepositoryManagerService/PublishIUReleaseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/PublishIUReleaseIUServiceFaul" +
            "tContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        bool PublishIURelease(Melrilix.Pfx.NGDeploy.Shared.Helper.IUComponentType iuComponentType, System.Version iuComponentVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/GetReleaseNameList", ReplyAction="http://tempuri.org/IRepositoryManagerService/GetReleaseNameListResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/GetReleaseNameListIUServiceF" +
            "aultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.ReleaseName> GetReleaseNameList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/CreateUser", ReplyAction="http://tempuri.org/IRepositoryManagerService/CreateUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/CreateUserIUServiceFaultCont" +
            "ractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        int CreateUser(UserDetail userDetail);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/UpdateUser", ReplyAction="http://tempuri.org/IRepositoryManagerService/UpdateUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/UpdateUserIUServiceFaultC" +
            "ontractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        void UpdateUser(UserDetail userDetail);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/DeleteUser", ReplyAction="http://tempuri.org/IRepositoryManagerService/DeleteUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/DeleteUserIUServiceFaultC" +
            "ontractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        void DeleteUser(string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/GetUserList", ReplyAction="http://tempuri.org/IRepositoryManagerService/GetUserListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/GetUserListIUServiceFaultCo" +
            "ntractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        System.Collections.Generic.List<UserDetail> GetUserList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/GetUserDetailByUserId", ReplyAction="http://tempuri.org/IRepositoryManagerService/GetUserDetailByUserIdResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/GetUserDetailByUserIdIUServiceF" +
            "aultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        UserDetail GetUserDetailByUserId(string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/CheckUserIsAdmin", ReplyAction="http://tempuri.org/IRepositoryManagerService/CheckUserIsAdminResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/CheckUserIsAdminIUServiceFaul" +
            "tContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        bool CheckUserIsAdmin(string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/VerifyCrendential", ReplyAction="http://tempuri.org/IRepositoryManagerService/VerifyCrendentialResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/VerifyCrendentialIUServiceFaul" +
            "tContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        bool VerifyCrendential(string userName, string userPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/CheckUserIdExist", ReplyAction="http://tempuri.org/IRepositoryManagerService/CheckUserIdExistResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/CheckUserIdExistIUServiceFault" +
            "ContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        bool CheckUserIdExist(string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/GetRepositoryLinkList", ReplyAction="http://tempuri.org/IRepositoryManagerService/GetRepositoryLinkListResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/GetRepositoryLinkListIUService" +
            "FaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        System.Collections.Generic.List<RepositoryInfo> GetRepositoryLinkList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/CreateRepositoryLink", ReplyAction="http://tempuri.org/IRepositoryManagerService/CreateRepositoryLinkResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/CreateRepositoryLinkIUServi" +
            "ceFaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        int CreateRepositoryLink(RepositoryInfo repository);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/UpdateRepositoryLink", ReplyAction="http://tempuri.org/IRepositoryManagerService/UpdateRepositoryLinkResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/UpdateRepositoryLinkIUServi" +
            "ceFaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        void UpdateRepositoryLink(RepositoryInfo repository);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/DeleteRepositoryLink", ReplyAction="http://tempuri.org/IRepositoryManagerService/DeleteRepositoryLinkResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/DeleteRepositoryLinkIUServi" +
            "ceFaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        void DeleteRepositoryLink(RepositoryInfo repository);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/CheckRepositoryNameExist", ReplyAction="http://tempuri.org/IRepositoryManagerService/CheckRepositoryNameExistResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/CheckRepositoryNameExistIUSe" +
            "rviceFaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        bool CheckRepositoryNameExist(string segmentCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/GetProductName", ReplyAction="http://tempuri.org/IRepositoryManagerService/GetProductNameResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/GetProductNameIUServiceFaultC" +
            "ontractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        string GetProductName(Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum productKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/GetProductDetail", ReplyAction="http://tempuri.org/IRepositoryManagerService/GetProductDetailResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/GetProductDetailIUService" +
            "FaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        Melrilix.Pfx.NGDeploy.Shared.Helper.ProductInfo GetProductDetail(Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum productKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/GetProductList", ReplyAction="http://tempuri.org/IRepositoryManagerService/GetProductListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/GetProductListIUServiceFaul" +
            "tContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.Product> GetProductList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/GetSegmentListForProduct", ReplyAction="http://tempuri.org/IRepositoryManagerService/GetSegmentListForProductResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/GetSegmentListForProductIUSe" +
            "rviceFaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        System.Collections.Generic.List<Segment> GetSegmentListForProduct(int productId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/GetAccountNoList", ReplyAction="http://tempuri.org/IRepositoryManagerService/GetAccountNoListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/GetAccountNoListIUServiceF" +
            "aultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        System.Collections.Generic.List<string> GetAccountNoList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/GetOfficeNodeList", ReplyAction="http://tempuri.org/IRepositoryManagerService/GetOfficeNodeListResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/GetOfficeNodeListIUServiceF" +
            "aultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        System.Collections.Generic.List<SegmentNode> GetOfficeNodeList(string accountNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/GetOfficeNodeReleaseList", ReplyAction="http://tempuri.org/IRepositoryManagerService/GetOfficeNodeReleaseListResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/GetOfficeNodeReleaseListIUS" +
            "erviceFaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        System.Collections.Generic.List<SegmentNodeProductDetail> GetOfficeNodeReleaseList(string machineId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/GetOfficeNodeByMachineId", ReplyAction="http://tempuri.org/IRepositoryManagerService/GetOfficeNodeByMachineIdResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/GetOfficeNodeByMachineIdIUSe" +
            "rviceFaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        SegmentNode GetOfficeNodeByMachineId(string machineId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/GetOfficeNodeSummaryData", ReplyAction="http://tempuri.org/IRepositoryManagerService/GetOfficeNodeSummaryDataResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/GetOfficeNodeSummaryDataIUSe" +
            "rviceFaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        OfficeNodeSummaryData GetOfficeNodeSummaryData();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/GetInstallUpdateErrorCount", ReplyAction="http://tempuri.org/IRepositoryManagerService/GetInstallUpdateErrorCountResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/GetInstallUpdateErrorCountIU" +
            "ServiceFaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        int GetInstallUpdateErrorCount(string accountNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRepositoryManagerService/GetInstallUpdateErrorList", ReplyAction="http://tempuri.org/IRepositoryManagerService/GetInstallUpdateErrorListResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IRepositoryManagerService/GetInstallUpdateErrorListIUS" +
            "erviceFaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.InstallUpdateErrorInfo> GetInstallUpdateErrorList(int pageSize, int pageNumber, string accountNo);
    }
}
