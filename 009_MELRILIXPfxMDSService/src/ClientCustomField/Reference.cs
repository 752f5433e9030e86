namespace MELRILIX.Pfx.MDS.Service.ClientCustomField {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityObject", Namespace="http://schemas.melrilix.example/ProSystemfx/MDS/2007/03/07/EntityObject")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ClientCustomField.FirmCustomField))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ClientCustomField.FirmClientCustomFieldClientType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ClientCustomField.FirmClientCustomField))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ClientCustomField.ClientCustomFieldUICategory))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ClientCustomField.FirmCustomFieldListValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ClientCustomField.ClientCustomFieldValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ClientCustomField.CustomFieldValueForClient))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ClientCustomField.ClientContactCustomField))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ClientCustomField.ClientContactCustomFieldValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.ClientCustomField.ClientCustomField))]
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmCustomField", Namespace="http://schemas.melrilix.example/ProSystemfx/MDS/2008/01/18/FirmCustomField")]
    public class FirmCustomField : MELRILIX.Pfx.MDS.Service.ClientCustomField.EntityObject {
        
        private System.Guid FirmGuidField;
        
        private string LabelField;
        
        private MELRILIX.Pfx.MDS.Service.ClientCustomField.CustomFieldDataType CustomFieldDataTypeField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid FirmGuid {
            get {
                return this.FirmGuidField;
            }
            set {
                this.FirmGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Label {
            get {
                return this.LabelField;
            }
            set {
                this.LabelField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public MELRILIX.Pfx.MDS.Service.ClientCustomField.CustomFieldDataType CustomFieldDataType {
            get {
                return this.CustomFieldDataTypeField;
            }
            set {
                this.CustomFieldDataTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public short MaxStringValueLength {
            get {
                return this.MaxStringValueLengthField;
            }
            set {
                this.MaxStringValueLengthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string DefaultValue {
            get {
                return this.DefaultValueField;
            }
            set {
                this.DefaultValueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public bool AllowOtherValuesFlg {
            get {
                return this.AllowOtherValuesFlgField;
            }
            set {
                this.AllowOtherValuesFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string MaxNumericValue {
            get {
                return this.MaxNumericValueField;
            }
            set {
                this.MaxNumericValueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string MinNumericValue {
            get {
                return this.MinNumericValueField;
            }
            set {
                this.MinNumericValueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public byte DisplaySequenceNumber {
            get {
                return this.DisplaySequenceNumberField;
            }
            set {
                this.DisplaySequenceNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public int EditSecurityLevel {
            get {
                return this.EditSecurityLevelField;
            }
            set {
                this.EditSecurityLevelField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public int ViewSecurityLevel {
            get {
                return this.ViewSecurityLevelField;
            }
            set {
                this.ViewSecurityLevelField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public byte[] SecurityLevelTimestamp {
            get {
                return this.SecurityLevelTimestampField;
            }
            set {
                this.SecurityLevelTimestampField = value;
            }
        }
        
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmClientCustomFieldClientType", Namespace="http://schemas.melrilix.example/ProSystemfx/MDS/2008/01/18/FirmClientCustomFieldClientType")]
    public class FirmClientCustomFieldClientType : MELRILIX.Pfx.MDS.Service.ClientCustomField.EntityObject {
        
        private MELRILIX.Pfx.MDS.Service.ClientCustomField.ClientType ClientTypeField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MELRILIX.Pfx.MDS.Service.ClientCustomField.ClientType ClientType {
            get {
                return this.ClientTypeField;
            }
            set {
                this.ClientTypeField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmClientCustomField", Namespace="http://schemas.melrilix.example/ProSystemfx/MDS/2008/01/18/FirmClientCustomField")]
    public class FirmClientCustomField : MELRILIX.Pfx.MDS.Service.ClientCustomField.EntityObject {
        
        private MELRILIX.Pfx.MDS.Service.ClientCustomField.ClientCustomFieldUICategory ClientCustomFieldUICategoryField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MELRILIX.Pfx.MDS.Service.ClientCustomField.ClientCustomFieldUICategory ClientCustomFieldUICategory {
            get {
                return this.ClientCustomFieldUICategoryField;
            }
            set {
                this.ClientCustomFieldUICategoryField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientCustomFieldUICategory", Namespace="http://schemas.melrilix.example/ProSystemfx/MDS/2008/01/18/ClientCustomFieldUICategory")]
    public class ClientCustomFieldUICategory : MELRILIX.Pfx.MDS.Service.ClientCustomField.EntityObject {
        
        private string ClientCustomFieldUICategoryCdField;
        
        private string DescriptionField;
        
        private string NameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ClientCustomFieldUICategoryCd {
            get {
                return this.ClientCustomFieldUICategoryCdField;
            }
            set {
                this.ClientCustomFieldUICategoryCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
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
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmCustomFieldListValue", Namespace="http://schemas.melrilix.example/ProSystemfx/MDS/2008/01/18/FirmCustomFieldListValue")]
    public class FirmCustomFieldListValue : MELRILIX.Pfx.MDS.Service.ClientCustomField.EntityObject {
        
        private string ValueTextField;
        
        private byte DisplaySequenceNumberField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ValueText {
            get {
                return this.ValueTextField;
            }
            set {
                this.ValueTextField = value;
            }
        }
        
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientCustomFieldValue", Namespace="http://schemas.melrilix.example/ProSystemfx/MDS/2008/02/26/ClientCustomFieldValue")]
    public class ClientCustomFieldValue : MELRILIX.Pfx.MDS.Service.ClientCustomField.EntityObject {
        
        private System.Guid ClientGuidField;
        
        private System.Guid FirmCustomFieldGuidField;
        
        private System.Guid ClientCustomFieldValueGuidField;
        
        private System.Guid ClientCustomFieldClientListValueGuidField;
        
        private System.Guid ClientCustomFieldStaffListValueGuidField;
        
        private System.Guid ClientCustomFieldClientAssociateListValueGuidField;
        
        private System.Guid ClientCustomFieldOfficeListValueGuidField;
        
        private System.Guid ClientCustomFieldDeptListValueGuidField;
        
        private System.Guid ClientCustomFieldDropdownTypeListValueGuidField;
        
        private string FieldValueField;
        
        private string ActualValueNameField;
        
        private System.Guid FieldValueGuidField;
        
        private string CustomFieldDataTypeCdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ClientGuid {
            get {
                return this.ClientGuidField;
            }
            set {
                this.ClientGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid FirmCustomFieldGuid {
            get {
                return this.FirmCustomFieldGuidField;
            }
            set {
                this.FirmCustomFieldGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public System.Guid ClientCustomFieldValueGuid {
            get {
                return this.ClientCustomFieldValueGuidField;
            }
            set {
                this.ClientCustomFieldValueGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.Guid ClientCustomFieldClientListValueGuid {
            get {
                return this.ClientCustomFieldClientListValueGuidField;
            }
            set {
                this.ClientCustomFieldClientListValueGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public System.Guid ClientCustomFieldStaffListValueGuid {
            get {
                return this.ClientCustomFieldStaffListValueGuidField;
            }
            set {
                this.ClientCustomFieldStaffListValueGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public System.Guid ClientCustomFieldClientAssociateListValueGuid {
            get {
                return this.ClientCustomFieldClientAssociateListValueGuidField;
            }
            set {
                this.ClientCustomFieldClientAssociateListValueGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public System.Guid ClientCustomFieldOfficeListValueGuid {
            get {
                return this.ClientCustomFieldOfficeListValueGuidField;
            }
            set {
                this.ClientCustomFieldOfficeListValueGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public System.Guid ClientCustomFieldDeptListValueGuid {
            get {
                return this.ClientCustomFieldDeptListValueGuidField;
            }
            set {
                this.ClientCustomFieldDeptListValueGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public System.Guid ClientCustomFieldDropdownTypeListValueGuid {
            get {
                return this.ClientCustomFieldDropdownTypeListValueGuidField;
            }
            set {
                this.ClientCustomFieldDropdownTypeListValueGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string FieldValue {
            get {
                return this.FieldValueField;
            }
            set {
                this.FieldValueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string ActualValueName {
            get {
                return this.ActualValueNameField;
            }
            set {
                this.ActualValueNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public System.Guid FieldValueGuid {
            get {
                return this.FieldValueGuidField;
            }
            set {
                this.FieldValueGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string CustomFieldDataTypeCd {
            get {
                return this.CustomFieldDataTypeCdField;
            }
            set {
                this.CustomFieldDataTypeCdField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomFieldValueForClient", Namespace="http://schemas.melrilix.example/ProSystemfx/MDS/2008/01/18/CustomFieldValueForClient")]
    public class CustomFieldValueForClient : MELRILIX.Pfx.MDS.Service.ClientCustomField.EntityObject {
        
        private MELRILIX.Pfx.MDS.Service.ClientCustomField.ClientCustomFieldValueList ClientCustomFieldValuesField;
        
        private MELRILIX.Pfx.MDS.Service.ClientCustomField.ClientCustomFieldList ClientCustomFieldsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MELRILIX.Pfx.MDS.Service.ClientCustomField.ClientCustomFieldValueList ClientCustomFieldValues {
            get {
                return this.ClientCustomFieldValuesField;
            }
            set {
                this.ClientCustomFieldValuesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MELRILIX.Pfx.MDS.Service.ClientCustomField.ClientCustomFieldList ClientCustomFields {
            get {
                return this.ClientCustomFieldsField;
            }
            set {
                this.ClientCustomFieldsField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientContactCustomField", Namespace="http://schemas.datacontract.org/2004/07/MELRILIX.Pfx.MDS.Client.BusinessEntities")]
    public class ClientContactCustomField : MELRILIX.Pfx.MDS.Service.ClientCustomField.EntityObject {
        
        private MELRILIX.Pfx.MDS.Service.ClientCustomField.FirmCustomField FirmCustomFieldField;
        
        private MELRILIX.Pfx.MDS.Service.ClientCustomField.FirmCustomFieldListValueList FirmCustomFieldListValuesField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MELRILIX.Pfx.MDS.Service.ClientCustomField.FirmCustomField FirmCustomField {
            get {
                return this.FirmCustomFieldField;
            }
            set {
                this.FirmCustomFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MELRILIX.Pfx.MDS.Service.ClientCustomField.FirmCustomFieldListValueList FirmCustomFieldListValues {
            get {
                return this.FirmCustomFieldListValuesField;
            }
            set {
                this.FirmCustomFieldListValuesField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientContactCustomFieldValue", Namespace="http://schemas.datacontract.org/2004/07/MELRILIX.Pfx.MDS.Client.BusinessEntities")]
    public class ClientContactCustomFieldValue : MELRILIX.Pfx.MDS.Service.ClientCustomField.EntityObject {
        
        private System.Guid ClientContactGuidField;
        
        private System.Guid FirmCustomFieldGuidField;
        
        private System.Guid ClientContactCustomFieldValueGuidField;
        
        private System.Guid CCCustomFieldClientListValueGuidField;
        
        private System.Guid CCCustomFieldStaffListValueGuidField;
        
        private System.Guid CCCustomFieldClientAssociateListValueGuidField;
        
        private System.Guid CCCustomFieldOfficeListValueGuidField;
        
        private System.Guid CCCustomFieldDeptListValueGuidField;
        
        private System.Guid CCCustomFieldDropdownTypeListValueGuidField;
        
        private string FieldValueField;
        
        private string ActualValueNameField;
        
        private System.Guid FieldValueGuidField;
        
        private string CustomFieldDataTypeCdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ClientContactGuid {
            get {
                return this.ClientContactGuidField;
            }
            set {
                this.ClientContactGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid FirmCustomFieldGuid {
            get {
                return this.FirmCustomFieldGuidField;
            }
            set {
                this.FirmCustomFieldGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public System.Guid ClientContactCustomFieldValueGuid {
            get {
                return this.ClientContactCustomFieldValueGuidField;
            }
            set {
                this.ClientContactCustomFieldValueGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.Guid CCCustomFieldClientListValueGuid {
            get {
                return this.CCCustomFieldClientListValueGuidField;
            }
            set {
                this.CCCustomFieldClientListValueGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public System.Guid CCCustomFieldStaffListValueGuid {
            get {
                return this.CCCustomFieldStaffListValueGuidField;
            }
            set {
                this.CCCustomFieldStaffListValueGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public System.Guid CCCustomFieldClientAssociateListValueGuid {
            get {
                return this.CCCustomFieldClientAssociateListValueGuidField;
            }
            set {
                this.CCCustomFieldClientAssociateListValueGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public System.Guid CCCustomFieldOfficeListValueGuid {
            get {
                return this.CCCustomFieldOfficeListValueGuidField;
            }
            set {
                this.CCCustomFieldOfficeListValueGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public System.Guid CCCustomFieldDeptListValueGuid {
            get {
                return this.CCCustomFieldDeptListValueGuidField;
            }
            set {
                this.CCCustomFieldDeptListValueGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public System.Guid CCCustomFieldDropdownTypeListValueGuid {
            get {
                return this.CCCustomFieldDropdownTypeListValueGuidField;
            }
            set {
                this.CCCustomFieldDropdownTypeListValueGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string FieldValue {
            get {
                return this.FieldValueField;
            }
            set {
                this.FieldValueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string ActualValueName {
            get {
                return this.ActualValueNameField;
            }
            set {
                this.ActualValueNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public System.Guid FieldValueGuid {
            get {
                return this.FieldValueGuidField;
            }
            set {
                this.FieldValueGuidField = value;
            }
        }
        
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientCustomField", Namespace="http://schemas.melrilix.example/ProSystemfx/MDS/2008/01/18/ClientCustomField")]
    public class ClientCustomField : MELRILIX.Pfx.MDS.Service.ClientCustomField.EntityObject {
        
        private MELRILIX.Pfx.MDS.Service.ClientCustomField.FirmCustomField FirmCustomFieldField;
        
        private MELRILIX.Pfx.MDS.Service.ClientCustomField.FirmClientCustomFieldClientTypeList FirmClientCustomFieldClientTypesField;
        
        private MELRILIX.Pfx.MDS.Service.ClientCustomField.FirmClientCustomField FirmClientCustomFieldField;
        
        private MELRILIX.Pfx.MDS.Service.ClientCustomField.FirmCustomFieldListValueList FirmCustomFieldListValuesField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MELRILIX.Pfx.MDS.Service.ClientCustomField.FirmCustomField FirmCustomField {
            get {
                return this.FirmCustomFieldField;
            }
            set {
                this.FirmCustomFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public MELRILIX.Pfx.MDS.Service.ClientCustomField.FirmClientCustomFieldClientTypeList FirmClientCustomFieldClientTypes {
            get {
                return this.FirmClientCustomFieldClientTypesField;
            }
            set {
                this.FirmClientCustomFieldClientTypesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public MELRILIX.Pfx.MDS.Service.ClientCustomField.FirmClientCustomField FirmClientCustomField {
            get {
                return this.FirmClientCustomFieldField;
            }
            set {
                this.FirmClientCustomFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public MELRILIX.Pfx.MDS.Service.ClientCustomField.FirmCustomFieldListValueList FirmCustomFieldListValues {
            get {
                return this.FirmCustomFieldListValuesField;
            }
            set {
                this.FirmCustomFieldListValuesField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmClientCustomFieldClientTypeList", Namespace="http://schemas.melrilix.example/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmClientCustomFieldClientType")]
    public class FirmClientCustomFieldClientTypeList : System.Collections.Generic.List<MELRILIX.Pfx.MDS.Service.ClientCustomField.FirmClientCustomFieldClientType> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmCustomFieldListValueList", Namespace="http://schemas.melrilix.example/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmCustomFieldListValue")]
    public class FirmCustomFieldListValueList : System.Collections.Generic.List<MELRILIX.Pfx.MDS.Service.ClientCustomField.FirmCustomFieldListValue> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomFieldDataType", Namespace="http://schemas.melrilix.example/ProSystemfx/MDS/2007/03/15/Language")]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomFieldDataTypeCd {
            get {
                return this.CustomFieldDataTypeCdField;
            }
            set {
                this.CustomFieldDataTypeCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SQLDataType {
            get {
                return this.SQLDataTypeField;
            }
            set {
                this.SQLDataTypeField = value;
            }
        }
        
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientType", Namespace="http://schemas.melrilix.example/ProSystemfx/MDS/2007/07/16/ClientType")]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientTypeCd {
            get {
                return this.ClientTypeCdField;
            }
            set {
                this.ClientTypeCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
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
        public System.Guid CustomClientTypeGuid {
            get {
                return this.CustomClientTypeGuidField;
            }
            set {
                this.CustomClientTypeGuidField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientCustomFieldValueList", Namespace="http://schemas.melrilix.example/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientCustomFieldValue")]
    public class ClientCustomFieldValueList : System.Collections.Generic.List<MELRILIX.Pfx.MDS.Service.ClientCustomField.ClientCustomFieldValue> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientCustomFieldList", Namespace="http://schemas.melrilix.example/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientCustomField")]
    public class ClientCustomFieldList : System.Collections.Generic.List<MELRILIX.Pfx.MDS.Service.ClientCustomField.ClientCustomField> {
    }
}
