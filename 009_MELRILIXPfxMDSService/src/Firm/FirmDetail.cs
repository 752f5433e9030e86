namespace MELRILIX.Pfx.MDS.Service.Firm
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmDetail", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/05/08/FirmDetail")]
    public class FirmDetail : MELRILIX.Pfx.MDS.Service.Firm.EntityObject {

        private string businessNameField;

        private BaseAddress addressesField;

        private FirmOffice officeField;

        private BasePhone phonesField;

        private System.DateTime keyGenerationDtTmField;

        private ESignAccount eSignAccountField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string BusinessName {
            get {
                return this.businessNameField;
            }
            set {
                this.businessNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public BaseAddress Addresses {
            get {
                return this.addressesField;
            }
            set {
                this.addressesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public FirmOffice Office {
            get {
                return this.officeField;
            }
            set {
                this.officeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public BasePhone Phones {
            get {
                return this.phonesField;
            }
            set {
                this.phonesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.DateTime KeyGenerationDtTm {
            get {
                return this.keyGenerationDtTmField;
            }
            set {
                this.keyGenerationDtTmField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public ESignAccount ESignAccountData {
            get {
                return this.eSignAccountField;
            }
            set {
                this.eSignAccountField = value;
            }
        }
    }
}
