namespace Melrilix.ProSystemFx.Security.Sso {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SaveTermsOfUseRequest", Namespace="http://MELRILIX.Pfx.Security.DataContracts/2007/07")]
    public class SaveTermsOfUseRequest : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string UserIdentifierField;
        
        private string AccountNumberField;
        
        private System.Nullable<long> TermsOfUseIDField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string UserIdentifier {
            get {
                return this.UserIdentifierField;
            }
            set {
                this.UserIdentifierField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string AccountNumber {
            get {
                return this.AccountNumberField;
            }
            set {
                this.AccountNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public System.Nullable<long> TermsOfUseID {
            get {
                return this.TermsOfUseIDField;
            }
            set {
                this.TermsOfUseIDField = value;
            }
        }
    }
}
