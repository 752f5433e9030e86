namespace MELRILIX.Pfx.MDS.Service.Firm {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmStaffCustomFieldListValue", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/06/21/FirmStaffCustomFieldListValue")]
    public class FirmStaffCustomFieldListValue : EntityObject {
        
        private System.Guid FirmStaffCustomFieldGuidField;
        
        private byte DisplaySeqNoField;
        
        private string ValueTextField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid FirmStaffCustomFieldGuid {
            get {
                return this.FirmStaffCustomFieldGuidField;
            }
            set {
                this.FirmStaffCustomFieldGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public byte DisplaySeqNo {
            get {
                return this.DisplaySeqNoField;
            }
            set {
                this.DisplaySeqNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string ValueText {
            get {
                return this.ValueTextField;
            }
            set {
                this.ValueTextField = value;
            }
        }
    }
}
