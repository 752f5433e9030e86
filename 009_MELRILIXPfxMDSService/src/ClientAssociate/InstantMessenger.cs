using System.Diagnostics;
using System.Runtime.Serialization;

namespace MELRILIX.Pfx.MDS.Service.ClientAssociate {
    /// <summary>
    /// Represents an modifiable data structure <see cref="MELRILIX.Pfx.MDS.Service.ClientAssociate.InstantMessenger"/>.
    /// </summary>
    [DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name="InstantMessenger", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/InstantMessenger")]
    public class InstantMessenger : global::MELRILIX.Pfx.MDS.Service.ClientAssociate.EntityObject {
        /// <summary>
        /// Represents the backing field for the <see cref="Status"/> property.
        /// </summary>
        private bool StatusField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="ScreenName"/> property.
        /// </summary>
        private string ScreenNameField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="InstantMessengerType"/> property.
        /// </summary>
        private global::MELRILIX.Pfx.MDS.Service.ClientAssociate.FirmInstantMessengerType InstantMessengerTypeField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="InstantMessengerProvider"/> property.
        /// </summary>
        private global::MELRILIX.Pfx.MDS.Service.ClientAssociate.FirmInstantMessengerProvider InstantMessengerProviderField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="EmployeePlanSubEntityTypeCd"/> property.
        /// </summary>
        private string EmployeePlanSubEntityTypeCdField;
        
        /// <summary>
        /// Gets or sets a status.
        /// </summary>
        [DataMemberAttribute()]
        public bool Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the screen name.
        /// </summary>
        [DataMemberAttribute(IsRequired=true, Order=1)]
        public string ScreenName {
            get {
                return this.ScreenNameField;
            }
            set {
                this.ScreenNameField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the type of the instant messenger.
        /// </summary>
        [DataMemberAttribute(IsRequired=true, Order=2)]
        public global::MELRILIX.Pfx.MDS.Service.ClientAssociate.FirmInstantMessengerType InstantMessengerType {
            get {
                return this.InstantMessengerTypeField;
            }
            set {
                this.InstantMessengerTypeField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the instant messenger provider.
        /// </summary>
        [DataMemberAttribute(IsRequired=true, Order=3)]
        public global::MELRILIX.Pfx.MDS.Service.ClientAssociate.FirmInstantMessengerProvider InstantMessengerProvider {
            get {
                return this.InstantMessengerProviderField;
            }
            set {
                this.InstantMessengerProviderField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the code identifying entity type.
        /// </summary>
        [DataMemberAttribute(IsRequired=true, Order=4)]
        public string EmployeePlanSubEntityTypeCd {
            get {
                return this.EmployeePlanSubEntityTypeCdField;
            }
            set {
                this.EmployeePlanSubEntityTypeCdField = value;
            }
        }
    }
}
