namespace MELRILIX.Pfx.MDS.Service.ClientAssociateCustomField {
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityObject", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/07/EntityObject")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmCustomField))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmCustomFieldListValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientCustomField))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmClientCustomFieldClientType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmClientCustomField))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientCustomFieldUICategory))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientAssociateCustomFieldValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CustomFieldValueForClientAssociate))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientAssociateCustomField))]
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Guid {
            get {
                return this.GuidField;
            }
            set {
                this.GuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ParentGuid {
            get {
                return this.ParentGuidField;
            }
            set {
                this.ParentGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string LastUpdatedBy {
            get {
                return this.LastUpdatedByField;
            }
            set {
                this.LastUpdatedByField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.DateTime LastUpdatedDateTime {
            get {
                return this.LastUpdatedDateTimeField;
            }
            set {
                this.LastUpdatedDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string CreatedBy {
            get {
                return this.CreatedByField;
            }
            set {
                this.CreatedByField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.DateTime CreatedDateTime {
            get {
                return this.CreatedDateTimeField;
            }
            set {
                this.CreatedDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public bool HasChanged {
            get {
                return this.HasChangedField;
            }
            set {
                this.HasChangedField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool IsDeleted {
            get {
                return this.IsDeletedField;
            }
            set {
                this.IsDeletedField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public bool IsNew {
            get {
                return this.IsNewField;
            }
            set {
                this.IsNewField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmCustomField", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/01/18/FirmCustomField")]
    public class FirmCustomField : EntityObject {
        
        private System.Guid FirmGuidField;
        
        private string LabelField;
        
        private CustomFieldDataType CustomFieldDataTypeField;
        
        private short MaxStringValueLengthField;
        
        private string DefaultValueField;
        
        private bool AllowOtherValuesFlgField;
        
        private string MaxNumericValueField;
        
        private string MinNumericValueField;
        
        private byte DisplaySequenceNumberField;
        
        private string NameField;
        
        private int EditSecurityLevelField;
        
        private int ViewSecurityLevelField;
        
        private byte[] SecurityLevelTimestampField;
        
        private string EditableFlagField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid FirmGuid {
            get {
                return this.FirmGuidField;
            }
            set {
                this.FirmGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Label {
            get {
                return this.LabelField;
            }
            set {
                this.LabelField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public CustomFieldDataType CustomFieldDataType {
            get {
                return this.CustomFieldDataTypeField;
            }
            set {
                this.CustomFieldDataTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public short MaxStringValueLength {
            get {
                return this.MaxStringValueLengthField;
            }
            set {
                this.MaxStringValueLengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string DefaultValue {
            get {
                return this.DefaultValueField;
            }
            set {
                this.DefaultValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public bool AllowOtherValuesFlg {
            get {
                return this.AllowOtherValuesFlgField;
            }
            set {
                this.AllowOtherValuesFlgField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string MaxNumericValue {
            get {
                return this.MaxNumericValueField;
            }
            set {
                this.MaxNumericValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string MinNumericValue {
            get {
                return this.MinNumericValueField;
            }
            set {
                this.MinNumericValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public byte DisplaySequenceNumber {
            get {
                return this.DisplaySequenceNumberField;
            }
            set {
                this.DisplaySequenceNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public int EditSecurityLevel {
            get {
                return this.EditSecurityLevelField;
            }
            set {
                this.EditSecurityLevelField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public int ViewSecurityLevel {
            get {
                return this.ViewSecurityLevelField;
            }
            set {
                this.ViewSecurityLevelField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public byte[] SecurityLevelTimestamp {
            get {
                return this.SecurityLevelTimestampField;
            }
            set {
                this.SecurityLevelTimestampField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string EditableFlag {
            get {
                return this.EditableFlagField;
            }
            set {
                this.EditableFlagField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmCustomFieldListValue", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/01/18/FirmCustomFieldListValue")]
    public class FirmCustomFieldListValue : EntityObject {
        
        private string ValueTextField;
        
        private byte DisplaySequenceNumberField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ValueText {
            get {
                return this.ValueTextField;
            }
            set {
                this.ValueTextField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public byte DisplaySequenceNumber {
            get {
                return this.DisplaySequenceNumberField;
            }
            set {
                this.DisplaySequenceNumberField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientCustomField", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/01/18/ClientCustomField")]
    public class ClientCustomField : EntityObject {
        
        private FirmCustomField FirmCustomFieldField;
        
        private FirmClientCustomFieldClientTypeList FirmClientCustomFieldClientTypesField;
        
        private FirmClientCustomField FirmClientCustomFieldField;
        
        private FirmCustomFieldListValueList FirmCustomFieldListValuesField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public FirmCustomField FirmCustomField {
            get {
                return this.FirmCustomFieldField;
            }
            set {
                this.FirmCustomFieldField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public FirmClientCustomFieldClientTypeList FirmClientCustomFieldClientTypes {
            get {
                return this.FirmClientCustomFieldClientTypesField;
            }
            set {
                this.FirmClientCustomFieldClientTypesField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public FirmClientCustomField FirmClientCustomField {
            get {
                return this.FirmClientCustomFieldField;
            }
            set {
                this.FirmClientCustomFieldField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public FirmCustomFieldListValueList FirmCustomFieldListValues {
            get {
                return this.FirmCustomFieldListValuesField;
            }
            set {
                this.FirmCustomFieldListValuesField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmClientCustomFieldClientType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/01/18/FirmClientCustomFieldClient" +
        "Type")]
    public class FirmClientCustomFieldClientType : EntityObject {
        
        private ClientType ClientTypeField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ClientType ClientType {
            get {
                return this.ClientTypeField;
            }
            set {
                this.ClientTypeField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmClientCustomField", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/01/18/FirmClientCustomField")]
    public class FirmClientCustomField : EntityObject {
        
        private ClientCustomFieldUICategory ClientCustomFieldUICategoryField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ClientCustomFieldUICategory ClientCustomFieldUICategory {
            get {
                return this.ClientCustomFieldUICategoryField;
            }
            set {
                this.ClientCustomFieldUICategoryField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientCustomFieldUICategory", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/01/18/ClientCustomFieldUICategory")]
    public class ClientCustomFieldUICategory : EntityObject {
        
        private string ClientCustomFieldUICategoryCdField;
        
        private string DescriptionField;
        
        private string NameField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ClientCustomFieldUICategoryCd {
            get {
                return this.ClientCustomFieldUICategoryCdField;
            }
            set {
                this.ClientCustomFieldUICategoryCdField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientAssociateCustomFieldValue", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/11/23/ClientAssociateCustomFieldVa" +
        "lue")]
    public class ClientAssociateCustomFieldValue : EntityObject {
        
        private System.Guid ClientAssociateGuidField;
        
        private System.Guid FirmCustomFieldGuidField;
        
        private System.Guid ClientAssociateCustomFieldValueGuidField;
        
        private System.Guid CACustomFieldClientListValueGuidField;
        
        private System.Guid CACustomFieldStaffListValueGuidField;
        
        private System.Guid CACustomFieldClientAssociateListValueGuidField;
        
        private System.Guid CACustomFieldOfficeListValueGuidField;
        
        private System.Guid CACustomFieldDeptListValueGuidField;
        
        private System.Guid CACustomFieldDropdownTypeListValueGuidField;
        
        private string FieldValueField;
        
        private string ActualValueNameField;
        
        private System.Guid FieldValueGuidField;
        
        private string CustomFieldDataTypeCdField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ClientAssociateGuid {
            get {
                return this.ClientAssociateGuidField;
            }
            set {
                this.ClientAssociateGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid FirmCustomFieldGuid {
            get {
                return this.FirmCustomFieldGuidField;
            }
            set {
                this.FirmCustomFieldGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public System.Guid ClientAssociateCustomFieldValueGuid {
            get {
                return this.ClientAssociateCustomFieldValueGuidField;
            }
            set {
                this.ClientAssociateCustomFieldValueGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.Guid CACustomFieldClientListValueGuid {
            get {
                return this.CACustomFieldClientListValueGuidField;
            }
            set {
                this.CACustomFieldClientListValueGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public System.Guid CACustomFieldStaffListValueGuid {
            get {
                return this.CACustomFieldStaffListValueGuidField;
            }
            set {
                this.CACustomFieldStaffListValueGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public System.Guid CACustomFieldClientAssociateListValueGuid {
            get {
                return this.CACustomFieldClientAssociateListValueGuidField;
            }
            set {
                this.CACustomFieldClientAssociateListValueGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public System.Guid CACustomFieldOfficeListValueGuid {
            get {
                return this.CACustomFieldOfficeListValueGuidField;
            }
            set {
                this.CACustomFieldOfficeListValueGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public System.Guid CACustomFieldDeptListValueGuid {
            get {
                return this.CACustomFieldDeptListValueGuidField;
            }
            set {
                this.CACustomFieldDeptListValueGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public System.Guid CACustomFieldDropdownTypeListValueGuid {
            get {
                return this.CACustomFieldDropdownTypeListValueGuidField;
            }
            set {
                this.CACustomFieldDropdownTypeListValueGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string FieldValue {
            get {
                return this.FieldValueField;
            }
            set {
                this.FieldValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string ActualValueName {
            get {
                return this.ActualValueNameField;
            }
            set {
                this.ActualValueNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public System.Guid FieldValueGuid {
            get {
                return this.FieldValueGuidField;
            }
            set {
                this.FieldValueGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public string CustomFieldDataTypeCd {
            get {
                return this.CustomFieldDataTypeCdField;
            }
            set {
                this.CustomFieldDataTypeCdField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomFieldValueForClientAssociate", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/11/28/CustomFieldValueForClientAsso" +
        "ciate")]
    public class CustomFieldValueForClientAssociate : EntityObject {
        
        private ClientAssociateCustomFieldValueList ClientAssociateCustomFieldValuesField;
        
        private ClientAssociateCustomFieldList ClientAssociateCustomFieldsField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ClientAssociateCustomFieldValueList ClientAssociateCustomFieldValues {
            get {
                return this.ClientAssociateCustomFieldValuesField;
            }
            set {
                this.ClientAssociateCustomFieldValuesField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ClientAssociateCustomFieldList ClientAssociateCustomFields {
            get {
                return this.ClientAssociateCustomFieldsField;
            }
            set {
                this.ClientAssociateCustomFieldsField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientAssociateCustomField", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/04/25/ClientAssociateCustomField")]
    public class ClientAssociateCustomField : EntityObject {
        
        private FirmCustomField FirmCustomFieldField;
        
        private long FirmClientAssociateCustomFieldIntIDField;
        
        private FirmCustomFieldListValueList FirmCustomFieldListValuesField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public FirmCustomField FirmCustomField {
            get {
                return this.FirmCustomFieldField;
            }
            set {
                this.FirmCustomFieldField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public long FirmClientAssociateCustomFieldIntID {
            get {
                return this.FirmClientAssociateCustomFieldIntIDField;
            }
            set {
                this.FirmClientAssociateCustomFieldIntIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public FirmCustomFieldListValueList FirmCustomFieldListValues {
            get {
                return this.FirmCustomFieldListValuesField;
            }
            set {
                this.FirmCustomFieldListValuesField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmCustomFieldListValueList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmCustomFieldListValue")]
    public class FirmCustomFieldListValueList : System.Collections.Generic.List<FirmCustomFieldListValue> {
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomFieldDataType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/15/Language")]
    public class CustomFieldDataType : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string CustomFieldDataTypeCdField;
        
        private string DescriptionField;
        
        private string NameField;
        
        private string SQLDataTypeField;
        
        private string DotNetDataTypeField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomFieldDataTypeCd {
            get {
                return this.CustomFieldDataTypeCdField;
            }
            set {
                this.CustomFieldDataTypeCdField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SQLDataType {
            get {
                return this.SQLDataTypeField;
            }
            set {
                this.SQLDataTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string DotNetDataType {
            get {
                return this.DotNetDataTypeField;
            }
            set {
                this.DotNetDataTypeField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmClientCustomFieldClientTypeList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmClientCustomFieldClientType")]
    public class FirmClientCustomFieldClientTypeList : System.Collections.Generic.List<FirmClientCustomFieldClientType> {
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/16/ClientType")]
    public class ClientType : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string ClientTypeCdField;
        
        private string DescriptionField;
        
        private string NameField;
        
        private byte DisplaySeqNoField;
        
        private System.Guid CustomClientTypeGuidField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientTypeCd {
            get {
                return this.ClientTypeCdField;
            }
            set {
                this.ClientTypeCdField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public byte DisplaySeqNo {
            get {
                return this.DisplaySeqNoField;
            }
            set {
                this.DisplaySeqNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public System.Guid CustomClientTypeGuid {
            get {
                return this.CustomClientTypeGuidField;
            }
            set {
                this.CustomClientTypeGuidField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientAssociateCustomFieldValueList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientAssociateCustomFieldValue")]
    public class ClientAssociateCustomFieldValueList : System.Collections.Generic.List<ClientAssociateCustomFieldValue> {
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientAssociateCustomFieldList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientAssociateCustomField")]
    public class ClientAssociateCustomFieldList : System.Collections.Generic.List<ClientAssociateCustomField> {
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmCustomFieldList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmCustomField")]
    public class FirmCustomFieldList : System.Collections.Generic.List<FirmCustomField> {
    }
}
