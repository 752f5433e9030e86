namespace MELRILIX.Pfx.MDS.Service.Firm
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IdentificationNumberType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2010/10/26/IdentificationNumberType")]
    public class IdentificationNumberType : MELRILIX.Pfx.MDS.Service.Firm.EntityObject {

        private System.Guid firmGuidField;

        private string descriptionField;

        private bool defaultFlagField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid FirmGuid {
            get {
                return this.firmGuidField;
            }
            set {
                this.firmGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public bool DefaultFlag {
            get {
                return this.defaultFlagField;
            }
            set {
                this.defaultFlagField = value;
            }
        }
    }
}
