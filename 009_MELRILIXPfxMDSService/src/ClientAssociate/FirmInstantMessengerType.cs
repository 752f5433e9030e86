using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace MELRILIX.Pfx.MDS.Service.ClientAssociate {
    /// <summary>
    /// Represents an modifiable data structure <see cref="MELRILIX.Pfx.MDS.Service.ClientAssociate.FirmInstantMessengerType"/>.
    /// </summary>
    [DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name="FirmInstantMessengerType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/04/11/FirmInstantMessengerType")]
    public class FirmInstantMessengerType : global::MELRILIX.Pfx.MDS.Service.ClientAssociate.EntityObject {
        /// <summary>
        /// Represents the backing field for the <see cref="Description"/> property.
        /// </summary>
        private string DescriptionField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="Name"/> property.
        /// </summary>
        private string NameField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="IsDefaultForNotifications"/> property.
        /// </summary>
        private bool IsDefaultForNotificationsField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="DefaultSequenceNumber"/> property.
        /// </summary>
        private byte DefaultSequenceNumberField;
        
        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        [DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [DataMemberAttribute(IsRequired=true)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the flag indicating whether the instant messenger type is default for notifications.
        /// </summary>
        [DataMemberAttribute(IsRequired=true, Order=2)]
        public bool IsDefaultForNotifications {
            get {
                return this.IsDefaultForNotificationsField;
            }
            set {
                this.IsDefaultForNotificationsField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the default sequence number.
        /// </summary>
        [DataMemberAttribute(IsRequired=true, Order=3)]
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
