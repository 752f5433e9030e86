namespace MELRILIX.Pfx.MDS.Service.StaffCustomField
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityObject", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/07/EntityObject")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.StaffCustomField.FirmCustomField))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.StaffCustomField.StaffCustomFieldUICategory))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.StaffCustomField.FirmCustomFieldListValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.StaffCustomField.StaffCustomFieldValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.StaffCustomField.CustomFieldValueForStaff))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.StaffCustomField.StaffCustomField))]
    public class EntityObject : object, System.Runtime.Serialization.IExtensibleDataObject
    {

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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Guid
        {
            get
            {
                return this.GuidField;
            }
            set
            {
                this.GuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ParentGuid
        {
            get
            {
                return this.ParentGuidField;
            }
            set
            {
                this.ParentGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string LastUpdatedBy
        {
            get
            {
                return this.LastUpdatedByField;
            }
            set
            {
                this.LastUpdatedByField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.DateTime LastUpdatedDateTime
        {
            get
            {
                return this.LastUpdatedDateTimeField;
            }
            set
            {
                this.LastUpdatedDateTimeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string CreatedBy
        {
            get
            {
                return this.CreatedByField;
            }
            set
            {
                this.CreatedByField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.DateTime CreatedDateTime
        {
            get
            {
                return this.CreatedDateTimeField;
            }
            set
            {
                this.CreatedDateTimeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public bool HasChanged
        {
            get
            {
                return this.HasChangedField;
            }
            set
            {
                this.HasChangedField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool IsDeleted
        {
            get
            {
                return this.IsDeletedField;
            }
            set
            {
                this.IsDeletedField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public bool IsNew
        {
            get
            {
                return this.IsNewField;
            }
            set
            {
                this.IsNewField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public byte[] TimeStamp
        {
            get
            {
                return this.TimeStampField;
            }
            set
            {
                this.TimeStampField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmCustomField", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/01/18/FirmCustomField")]
    public class FirmCustomField : MELRILIX.Pfx.MDS.Service.StaffCustomField.EntityObject
    {

        private System.Guid FirmGuidField;

        private string LabelField;

        private MELRILIX.Pfx.MDS.Service.StaffCustomField.CustomFieldDataType CustomFieldDataTypeField;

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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Label
        {
            get
            {
                return this.LabelField;
            }
            set
            {
                this.LabelField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public MELRILIX.Pfx.MDS.Service.StaffCustomField.CustomFieldDataType CustomFieldDataType
        {
            get
            {
                return this.CustomFieldDataTypeField;
            }
            set
            {
                this.CustomFieldDataTypeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public short MaxStringValueLength
        {
            get
            {
                return this.MaxStringValueLengthField;
            }
            set
            {
                this.MaxStringValueLengthField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string DefaultValue
        {
            get
            {
                return this.DefaultValueField;
            }
            set
            {
                this.DefaultValueField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public bool AllowOtherValuesFlg
        {
            get
            {
                return this.AllowOtherValuesFlgField;
            }
            set
            {
                this.AllowOtherValuesFlgField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string MaxNumericValue
        {
            get
            {
                return this.MaxNumericValueField;
            }
            set
            {
                this.MaxNumericValueField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string MinNumericValue
        {
            get
            {
                return this.MinNumericValueField;
            }
            set
            {
                this.MinNumericValueField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public byte DisplaySequenceNumber
        {
            get
            {
                return this.DisplaySequenceNumberField;
            }
            set
            {
                this.DisplaySequenceNumberField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                this.NameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public int EditSecurityLevel
        {
            get
            {
                return this.EditSecurityLevelField;
            }
            set
            {
                this.EditSecurityLevelField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public int ViewSecurityLevel
        {
            get
            {
                return this.ViewSecurityLevelField;
            }
            set
            {
                this.ViewSecurityLevelField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public byte[] SecurityLevelTimestamp
        {
            get
            {
                return this.SecurityLevelTimestampField;
            }
            set
            {
                this.SecurityLevelTimestampField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string EditableFlag
        {
            get
            {
                return this.EditableFlagField;
            }
            set
            {
                this.EditableFlagField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StaffCustomFieldUICategory", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/06/21/StaffCustomFieldUICategory")]
    public class StaffCustomFieldUICategory : MELRILIX.Pfx.MDS.Service.StaffCustomField.EntityObject
    {

        private string DescriptionField;

        private string NameField;

        private string StaffCustomFieldUICategoryCdField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Description
        {
            get
            {
                return this.DescriptionField;
            }
            set
            {
                this.DescriptionField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                this.NameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string StaffCustomFieldUICategoryCd
        {
            get
            {
                return this.StaffCustomFieldUICategoryCdField;
            }
            set
            {
                this.StaffCustomFieldUICategoryCdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmCustomFieldListValue", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/01/18/FirmCustomFieldListValue")]
    public class FirmCustomFieldListValue : MELRILIX.Pfx.MDS.Service.StaffCustomField.EntityObject
    {

        private string ValueTextField;

        private byte DisplaySequenceNumberField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ValueText
        {
            get
            {
                return this.ValueTextField;
            }
            set
            {
                this.ValueTextField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public byte DisplaySequenceNumber
        {
            get
            {
                return this.DisplaySequenceNumberField;
            }
            set
            {
                this.DisplaySequenceNumberField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StaffCustomFieldValue", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/06/27/StaffCustomFieldValue")]
    public class StaffCustomFieldValue : MELRILIX.Pfx.MDS.Service.StaffCustomField.EntityObject
    {

        private long StaffIntIDField;

        private string FieldValueField;

        private System.Guid StaffGuidField;

        private System.Guid FirmCustomFieldGuidField;

        private string CustomFieldDataTypeCdField;

        private System.Guid StaffCustomFieldClientListValueGuidField;

        private System.Guid StaffCustomFieldStaffListValueGuidField;

        private System.Guid StaffCustomFieldClientAssociateListValueGuidField;

        private System.Guid StaffCustomFieldOfficeListValueGuidField;

        private System.Guid StaffCustomFieldDeptListValueGuidField;

        private System.Guid StaffCustomFieldDropdownTypeListValueGuidField;

        private System.Guid StaffCustomFieldValueGuidField;

        private System.Guid FieldValueGuidField;

        private string ActualValueNameField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long StaffIntID
        {
            get
            {
                return this.StaffIntIDField;
            }
            set
            {
                this.StaffIntIDField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string FieldValue
        {
            get
            {
                return this.FieldValueField;
            }
            set
            {
                this.FieldValueField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public System.Guid StaffGuid
        {
            get
            {
                return this.StaffGuidField;
            }
            set
            {
                this.StaffGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.Guid FirmCustomFieldGuid
        {
            get
            {
                return this.FirmCustomFieldGuidField;
            }
            set
            {
                this.FirmCustomFieldGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string CustomFieldDataTypeCd
        {
            get
            {
                return this.CustomFieldDataTypeCdField;
            }
            set
            {
                this.CustomFieldDataTypeCdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public System.Guid StaffCustomFieldClientListValueGuid
        {
            get
            {
                return this.StaffCustomFieldClientListValueGuidField;
            }
            set
            {
                this.StaffCustomFieldClientListValueGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public System.Guid StaffCustomFieldStaffListValueGuid
        {
            get
            {
                return this.StaffCustomFieldStaffListValueGuidField;
            }
            set
            {
                this.StaffCustomFieldStaffListValueGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public System.Guid StaffCustomFieldClientAssociateListValueGuid
        {
            get
            {
                return this.StaffCustomFieldClientAssociateListValueGuidField;
            }
            set
            {
                this.StaffCustomFieldClientAssociateListValueGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public System.Guid StaffCustomFieldOfficeListValueGuid
        {
            get
            {
                return this.StaffCustomFieldOfficeListValueGuidField;
            }
            set
            {
                this.StaffCustomFieldOfficeListValueGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public System.Guid StaffCustomFieldDeptListValueGuid
        {
            get
            {
                return this.StaffCustomFieldDeptListValueGuidField;
            }
            set
            {
                this.StaffCustomFieldDeptListValueGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public System.Guid StaffCustomFieldDropdownTypeListValueGuid
        {
            get
            {
                return this.StaffCustomFieldDropdownTypeListValueGuidField;
            }
            set
            {
                this.StaffCustomFieldDropdownTypeListValueGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public System.Guid StaffCustomFieldValueGuid
        {
            get
            {
                return this.StaffCustomFieldValueGuidField;
            }
            set
            {
                this.StaffCustomFieldValueGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public System.Guid FieldValueGuid
        {
            get
            {
                return this.FieldValueGuidField;
            }
            set
            {
                this.FieldValueGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public string ActualValueName
        {
            get
            {
                return this.ActualValueNameField;
            }
            set
            {
                this.ActualValueNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomFieldValueForStaff", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/01/18/CustomFieldValueForStaff")]
    public class CustomFieldValueForStaff : MELRILIX.Pfx.MDS.Service.StaffCustomField.EntityObject
    {

        private StaffCustomFieldValueList StaffCustomFieldValuesField;

        private StaffCustomFieldList StaffCustomFieldsField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public StaffCustomFieldValueList StaffCustomFieldValues
        {
            get
            {
                return this.StaffCustomFieldValuesField;
            }
            set
            {
                this.StaffCustomFieldValuesField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public StaffCustomFieldList StaffCustomFields
        {
            get
            {
                return this.StaffCustomFieldsField;
            }
            set
            {
                this.StaffCustomFieldsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StaffCustomField", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/04/03/StaffCustomField")]
    public class StaffCustomField : MELRILIX.Pfx.MDS.Service.StaffCustomField.EntityObject
    {

        private FirmCustomField FirmCustomFieldField;

        private StaffCustomFieldUICategory StaffCustomFieldUICategoryField;

        private FirmCustomFieldListValueList FirmCustomFieldListValuesField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public FirmCustomField FirmCustomField
        {
            get
            {
                return this.FirmCustomFieldField;
            }
            set
            {
                this.FirmCustomFieldField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public StaffCustomFieldUICategory StaffCustomFieldUICategory
        {
            get
            {
                return this.StaffCustomFieldUICategoryField;
            }
            set
            {
                this.StaffCustomFieldUICategoryField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public FirmCustomFieldListValueList FirmCustomFieldListValues
        {
            get
            {
                return this.FirmCustomFieldListValuesField;
            }
            set
            {
                this.FirmCustomFieldListValuesField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmCustomFieldListValueList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmCustomFieldListValue")]
    public class FirmCustomFieldListValueList : System.Collections.Generic.List<FirmCustomFieldListValue>
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomFieldDataType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/15/Language")]
    public class CustomFieldDataType : object, System.Runtime.Serialization.IExtensibleDataObject
    {

        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private string CustomFieldDataTypeCdField;

        private string DescriptionField;

        private string NameField;

        private string SQLDataTypeField;

        private string DotNetDataTypeField;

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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomFieldDataTypeCd
        {
            get
            {
                return this.CustomFieldDataTypeCdField;
            }
            set
            {
                this.CustomFieldDataTypeCdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description
        {
            get
            {
                return this.DescriptionField;
            }
            set
            {
                this.DescriptionField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                this.NameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SQLDataType
        {
            get
            {
                return this.SQLDataTypeField;
            }
            set
            {
                this.SQLDataTypeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string DotNetDataType
        {
            get
            {
                return this.DotNetDataTypeField;
            }
            set
            {
                this.DotNetDataTypeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="StaffCustomFieldValueList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="StaffCustomFieldValue")]
    public class StaffCustomFieldValueList : System.Collections.Generic.List<StaffCustomFieldValue>
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="StaffCustomFieldList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="StaffCustomField")]
    public class StaffCustomFieldList : System.Collections.Generic.List<StaffCustomField>
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmCustomFieldList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmCustomField")]
    public class FirmCustomFieldList : System.Collections.Generic.List<FirmCustomField>
    {
    }
}
