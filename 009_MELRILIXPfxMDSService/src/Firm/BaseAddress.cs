namespace MELRILIX.Pfx.MDS.Service.Firm
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BaseAddress", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/19/BaseAddress")]
    public class BaseAddress : MELRILIX.Pfx.MDS.Service.Firm.EntityObject {

        private System.Guid mailingAddrTypeGuidField;

        private System.Guid primaryAddrTypeGuidField;

        private AddressList addressesField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid MailingAddrTypeGuid {
            get {
                return this.mailingAddrTypeGuidField;
            }
            set {
                this.mailingAddrTypeGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid PrimaryAddrTypeGuid {
            get {
                return this.primaryAddrTypeGuidField;
            }
            set {
                this.primaryAddrTypeGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public AddressList Addresses {
            get {
                return this.addressesField;
            }
            set {
                this.addressesField = value;
            }
        }
    }
}
