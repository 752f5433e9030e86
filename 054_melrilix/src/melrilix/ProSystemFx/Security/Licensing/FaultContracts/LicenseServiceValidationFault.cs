namespace Melrilix.ProSystemFx.Security.Licensing.FaultContracts {
    using System;
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;


    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name = "LicenseServiceValidationFault", Namespace = "http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Licensing.FaultContracts" +
        "")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    public partial class LicenseServiceValidationFault : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [OptionalFieldAttribute()]
        private System.Guid CorrelationIdField;

        [OptionalFieldAttribute()]
        private int ErrorIdField;

        [OptionalFieldAttribute()]
        private string ErrorMessageField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute()]
        public System.Guid CorrelationId {
            get {
                return this.CorrelationIdField;
            }
            set {
                this.CorrelationIdField = value;
            }
        }
        
        [DataMemberAttribute()]
        public int ErrorId {
            get {
                return this.ErrorIdField;
            }
            set {
                this.ErrorIdField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string ErrorMessage {
            get {
                return this.ErrorMessageField;
            }
            set {
                this.ErrorMessageField = value;
            }
        }
    }
}
