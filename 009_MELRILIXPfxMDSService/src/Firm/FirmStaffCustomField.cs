namespace MELRILIX.Pfx.MDS.Service.Firm {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmStaffCustomField", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/06/21/FirmStaffCustomField")]
    public class FirmStaffCustomField : EntityObject {
        
        private string AllowOtherValuesFlgField;
        
        private string CustomFieldDataTypeCdField;
        
        private string DefaultValueField;
        
        private string DescriptionField;
        
        private byte DisplaySeqNoField;
        
        private string MandatoryFieldFlgField;
        
        private decimal MaxNumericValueField;
        
        private short MaxStringValueLengthField;
        
        private decimal MinNumericValueField;
        
        private string NameField;
        
        private string StaffCustomFieldUICategoryCdField;
        
        private FirmStaffCustomFieldListValueList FirmStaffCustomFieldListValuesField;
        
        private StaffCustomFieldValueList StaffCustomFieldValuesField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string AllowOtherValuesFlg {
            get {
                return this.AllowOtherValuesFlgField;
            }
            set {
                this.AllowOtherValuesFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string CustomFieldDataTypeCd {
            get {
                return this.CustomFieldDataTypeCdField;
            }
            set {
                this.CustomFieldDataTypeCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string DefaultValue {
            get {
                return this.DefaultValueField;
            }
            set {
                this.DefaultValueField = value;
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
        public byte DisplaySeqNo {
            get {
                return this.DisplaySeqNoField;
            }
            set {
                this.DisplaySeqNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string MandatoryFieldFlg {
            get {
                return this.MandatoryFieldFlgField;
            }
            set {
                this.MandatoryFieldFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public decimal MaxNumericValue {
            get {
                return this.MaxNumericValueField;
            }
            set {
                this.MaxNumericValueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public short MaxStringValueLength {
            get {
                return this.MaxStringValueLengthField;
            }
            set {
                this.MaxStringValueLengthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public decimal MinNumericValue {
            get {
                return this.MinNumericValueField;
            }
            set {
                this.MinNumericValueField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string StaffCustomFieldUICategoryCd {
            get {
                return this.StaffCustomFieldUICategoryCdField;
            }
            set {
                this.StaffCustomFieldUICategoryCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public FirmStaffCustomFieldListValueList FirmStaffCustomFieldListValues {
            get {
                return this.FirmStaffCustomFieldListValuesField;
            }
            set {
                this.FirmStaffCustomFieldListValuesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public StaffCustomFieldValueList StaffCustomFieldValues {
            get {
                return this.StaffCustomFieldValuesField;
            }
            set {
                this.StaffCustomFieldValuesField = value;
            }
        }
    }
}
