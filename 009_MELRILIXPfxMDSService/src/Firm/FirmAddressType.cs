namespace MELRILIX.Pfx.MDS.Service.Firm
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmAddressType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/16/FirmAddressType")]
    public class FirmAddressType : MELRILIX.Pfx.MDS.Service.Firm.EntityObject {

        private string descriptionField;

        private string nameField;

        private bool isDefaultForNotificationsField;

        private byte defaultSequenceNumberField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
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
        public bool IsDefaultForNotifications {
            get {
                return this.isDefaultForNotificationsField;
            }
            set {
                this.isDefaultForNotificationsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public byte DefaultSequenceNumber {
            get {
                return this.defaultSequenceNumberField;
            }
            set {
                this.defaultSequenceNumberField = value;
            }
        }
    }
}
