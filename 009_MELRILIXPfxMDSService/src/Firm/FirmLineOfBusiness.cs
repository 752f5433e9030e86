namespace MELRILIX.Pfx.MDS.Service.Firm
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmLineOfBusiness", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/08/10/FirmLineOfBusiness")]
    public class FirmLineOfBusiness : MELRILIX.Pfx.MDS.Service.Firm.EntityObject {

        private System.Guid firmGuidField;

        private string nameField;

        private string descriptionField;

        private System.Guid firmLineofBusinessGUIDField;

        private long displaySeqNoField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid FirmGuid {
            get {
                return this.firmGuidField;
            }
            set {
                this.firmGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.Guid FirmLineofBusinessGUID {
            get {
                return this.firmLineofBusinessGUIDField;
            }
            set {
                this.firmLineofBusinessGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public long DisplaySeqNo {
            get {
                return this.displaySeqNoField;
            }
            set {
                this.displaySeqNoField = value;
            }
        }
    }
}
