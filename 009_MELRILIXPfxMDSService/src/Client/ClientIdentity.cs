namespace MELRILIX.Pfx.MDS.Service.Client {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientIdentity", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2010/11/30/ClientIdentity")]
    public class ClientIdentity : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid ClientGuidField;
        
        private byte[] ClientTimestampField;
        
        private bool SuccessFlagField;
        
        private stringList ExceptionMessagesField;
        
        private string ClientIdField;
        
        private string ClientSubordinateIDField;
        
        private string ClientSortNameField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ClientGuid {
            get {
                return this.ClientGuidField;
            }
            set {
                this.ClientGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte[] ClientTimestamp {
            get {
                return this.ClientTimestampField;
            }
            set {
                this.ClientTimestampField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool SuccessFlag {
            get {
                return this.SuccessFlagField;
            }
            set {
                this.SuccessFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public stringList ExceptionMessages {
            get {
                return this.ExceptionMessagesField;
            }
            set {
                this.ExceptionMessagesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string ClientId {
            get {
                return this.ClientIdField;
            }
            set {
                this.ClientIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string ClientSubordinateID {
            get {
                return this.ClientSubordinateIDField;
            }
            set {
                this.ClientSubordinateIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string ClientSortName {
            get {
                return this.ClientSortNameField;
            }
            set {
                this.ClientSortNameField = value;
            }
        }
    }
}
