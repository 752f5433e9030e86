namespace MELRILIX.Pfx.MDS.Service.Firm {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmEmailType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/16/FirmEmailType")]
    public class FirmEmailType : EntityObject {
        
        private string DescriptionField;
        
        private string NameField;
        
        private bool IsDefaultForNotificationsField;

        private byte DefaultSequenceNumberField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool IsDefaultForNotifications {
            get {
                return this.IsDefaultForNotificationsField;
            }
            set {
                this.IsDefaultForNotificationsField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public byte DefaultSequenceNumber {
            get {
                return this.DefaultSequenceNumberField;
            }
            set {
                this.DefaultSequenceNumberField = value;
            }
        }
    }
}
