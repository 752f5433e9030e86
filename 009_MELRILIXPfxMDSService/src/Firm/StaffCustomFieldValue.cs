namespace MELRILIX.Pfx.MDS.Service.Firm {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StaffCustomFieldValue", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/06/27/StaffCustomFieldValue")]
    public class StaffCustomFieldValue : EntityObject {
        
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
        public long StaffIntID {
            get {
                return this.StaffIntIDField;
            }
            set {
                this.StaffIntIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string FieldValue {
            get {
                return this.FieldValueField;
            }
            set {
                this.FieldValueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public System.Guid StaffGuid {
            get {
                return this.StaffGuidField;
            }
            set {
                this.StaffGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.Guid FirmCustomFieldGuid {
            get {
                return this.FirmCustomFieldGuidField;
            }
            set {
                this.FirmCustomFieldGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string CustomFieldDataTypeCd {
            get {
                return this.CustomFieldDataTypeCdField;
            }
            set {
                this.CustomFieldDataTypeCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public System.Guid StaffCustomFieldClientListValueGuid {
            get {
                return this.StaffCustomFieldClientListValueGuidField;
            }
            set {
                this.StaffCustomFieldClientListValueGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public System.Guid StaffCustomFieldStaffListValueGuid {
            get {
                return this.StaffCustomFieldStaffListValueGuidField;
            }
            set {
                this.StaffCustomFieldStaffListValueGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public System.Guid StaffCustomFieldClientAssociateListValueGuid {
            get {
                return this.StaffCustomFieldClientAssociateListValueGuidField;
            }
            set {
                this.StaffCustomFieldClientAssociateListValueGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public System.Guid StaffCustomFieldOfficeListValueGuid {
            get {
                return this.StaffCustomFieldOfficeListValueGuidField;
            }
            set {
                this.StaffCustomFieldOfficeListValueGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public System.Guid StaffCustomFieldDeptListValueGuid {
            get {
                return this.StaffCustomFieldDeptListValueGuidField;
            }
            set {
                this.StaffCustomFieldDeptListValueGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public System.Guid StaffCustomFieldDropdownTypeListValueGuid {
            get {
                return this.StaffCustomFieldDropdownTypeListValueGuidField;
            }
            set {
                this.StaffCustomFieldDropdownTypeListValueGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public System.Guid StaffCustomFieldValueGuid {
            get {
                return this.StaffCustomFieldValueGuidField;
            }
            set {
                this.StaffCustomFieldValueGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public System.Guid FieldValueGuid {
            get {
                return this.FieldValueGuidField;
            }
            set {
                this.FieldValueGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public string ActualValueName {
            get {
                return this.ActualValueNameField;
            }
            set {
                this.ActualValueNameField = value;
            }
        }
    }
}
