namespace MELRILIX.Pfx.MDS.Service.Firm
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BusinessUnitSetUp", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/08/09/BusinessUnitSetUp")]
    public class BusinessUnitSetUp : MELRILIX.Pfx.MDS.Service.Firm.EntityObject {

        private System.Guid firmGuidField;

        private BusinessUnitList businessUnitListField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid FirmGuid {
            get {
                return this.firmGuidField;
            }
            set {
                this.firmGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public BusinessUnitList BusinessUnitList {
            get {
                return this.businessUnitListField;
            }
            set {
                this.businessUnitListField = value;
            }
        }
    }
}
