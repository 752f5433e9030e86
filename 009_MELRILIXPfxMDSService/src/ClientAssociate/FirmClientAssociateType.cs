using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace MELRILIX.Pfx.MDS.Service.ClientAssociate {
    /// <summary>
    /// Represents an modifiable data structure <see cref="MELRILIX.Pfx.MDS.Service.ClientAssociate.FirmClientAssociateType"/>.
    /// </summary>
    [DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name="FirmClientAssociateType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/12/03/FirmClientAssociateType")]
    public class FirmClientAssociateType : global::MELRILIX.Pfx.MDS.Service.ClientAssociate.EntityObject {
        /// <summary>
        /// Represents the backing field for the <see cref="Description"/> property.
        /// </summary>
        private string DescriptionField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="Name"/> property.
        /// </summary>
        private string NameField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="FirmGuid"/> property.
        /// </summary>
        private System.Guid FirmGuidField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="DisplaySeqNo"/> property.
        /// </summary>
        private long DisplaySeqNoField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="DefaultTypeFlag"/> property.
        /// </summary>
        private bool DefaultTypeFlagField;
        
        /// <summary>
        /// Gets or sets the description of the client association type.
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
        /// Gets or sets the name of the client association type.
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
        /// Gets or sets the Guid for the Firm to whom the client association type is associated with.
        /// </summary>
        [DataMemberAttribute(IsRequired=true, Order=2)]
        public System.Guid FirmGuid {
            get {
                return this.FirmGuidField;
            }
            set {
                this.FirmGuidField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the DisplaySeqNo of the client association type.
        /// </summary>
        [DataMemberAttribute(IsRequired=true, Order=3)]
        public long DisplaySeqNo {
            get {
                return this.DisplaySeqNoField;
            }
            set {
                this.DisplaySeqNoField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the DefaultTypeFlag of the client association type.
        /// </summary>
        [DataMemberAttribute(IsRequired=true, Order=4)]
        public bool DefaultTypeFlag {
            get {
                return this.DefaultTypeFlagField;
            }
            set {
                this.DefaultTypeFlagField = value;
            }
        }
    }
}
