namespace MELRILIX.Pfx.MDS.Service.Firm {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmAreaOfExpertiseLevel", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/06/18/FirmAreaOfExpertiseLevel")]
    public class FirmAreaOfExpertiseLevel : EntityObject {
        
        private string DescriptionField;
        
        private long DisplaySeqNoField;
        
        private string NameField;
        
        private System.Guid FirmGuidField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long DisplaySeqNo {
            get {
                return this.DisplaySeqNoField;
            }
            set {
                this.DisplaySeqNoField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.Guid FirmGuid {
            get {
                return this.FirmGuidField;
            }
            set {
                this.FirmGuidField = value;
            }
        }
    }
}
