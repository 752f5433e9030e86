namespace MELRILIX.Pfx.MDS.Service.Client {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MultiClientTypeResult", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2010/11/30/MultiClientTypeResult")]
    public class MultiClientTypeResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private stringList ErrorMessagesField;
        
        private string InvalidGuidsField;
        
        private string NoPermissionField;
        
        private string NotEligibleForConversionField;
        
        private string InvalidFirstNameField;
        
        private string InvalidLastNameField;
        
        private string InvalidClientTypeCodeField;
        
        private string InvalidCustomClientTypeGuidField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public stringList ErrorMessages {
            get {
                return this.ErrorMessagesField;
            }
            set {
                this.ErrorMessagesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string InvalidGuids {
            get {
                return this.InvalidGuidsField;
            }
            set {
                this.InvalidGuidsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string NoPermission {
            get {
                return this.NoPermissionField;
            }
            set {
                this.NoPermissionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string NotEligibleForConversion {
            get {
                return this.NotEligibleForConversionField;
            }
            set {
                this.NotEligibleForConversionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string InvalidFirstName {
            get {
                return this.InvalidFirstNameField;
            }
            set {
                this.InvalidFirstNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string InvalidLastName {
            get {
                return this.InvalidLastNameField;
            }
            set {
                this.InvalidLastNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string InvalidClientTypeCode {
            get {
                return this.InvalidClientTypeCodeField;
            }
            set {
                this.InvalidClientTypeCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string InvalidCustomClientTypeGuid {
            get {
                return this.InvalidCustomClientTypeGuidField;
            }
            set {
                this.InvalidCustomClientTypeGuidField = value;
            }
        }
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
    }
}
