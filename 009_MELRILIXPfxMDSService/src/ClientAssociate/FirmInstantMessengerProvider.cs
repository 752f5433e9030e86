using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace MELRILIX.Pfx.MDS.Service.ClientAssociate {
    /// <summary>
    /// Represents an modifiable data structure <see cref="MELRILIX.Pfx.MDS.Service.ClientAssociate.FirmInstantMessengerProvider"/>.
    /// </summary>
    [DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name="FirmInstantMessengerProvider", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/19/FirmInstantMessengerProvider")]
    public class FirmInstantMessengerProvider : global::MELRILIX.Pfx.MDS.Service.ClientAssociate.EntityObject {
        /// <summary>
        /// Represents the backing field for the <see cref="Description"/> property.
        /// </summary>
        private string DescriptionField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="DisplaySeqNo"/> property.
        /// </summary>
        private byte DisplaySeqNoField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="Name"/> property.
        /// </summary>
        private string NameField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="IsDefault"/> property.
        /// </summary>
        private bool IsDefaultField;
        
        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        [DataMemberAttribute(IsRequired=true)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the display sequence number.
        /// </summary>
        [DataMemberAttribute(IsRequired=true)]
        public byte DisplaySeqNo {
            get {
                return this.DisplaySeqNoField;
            }
            set {
                this.DisplaySeqNoField = value;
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
        /// Gets or sets the flag indicating whether it is a default.
        /// </summary>
        [DataMemberAttribute(IsRequired=true, Order=3)]
        public bool IsDefault {
            get {
                return this.IsDefaultField;
            }
            set {
                this.IsDefaultField = value;
            }
        }
    }
}
