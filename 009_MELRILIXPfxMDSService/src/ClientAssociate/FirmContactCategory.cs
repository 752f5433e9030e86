using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace MELRILIX.Pfx.MDS.Service.ClientAssociate {
    /// <summary>
    /// Represents an modifiable data structure <see cref="MELRILIX.Pfx.MDS.Service.ClientAssociate.FirmContactCategory"/>.
    /// </summary>
    [DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name="FirmContactCategory", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/12/04/FirmContactCategory")]
    public class FirmContactCategory : global::MELRILIX.Pfx.MDS.Service.ClientAssociate.EntityObject {
        /// <summary>
        /// Represents the backing field for the <see cref="Description"/> property.
        /// </summary>
        private string DescriptionField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="Name"/> property.
        /// </summary>
        private string NameField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="DefaultTypeFlg"/> property.
        /// </summary>
        private bool DefaultTypeFlgField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="DisplaySeqNo"/> property.
        /// </summary>
        private long DisplaySeqNoField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="FirmGuid"/> property.
        /// </summary>
        private System.Guid FirmGuidField;
        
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
        [DataMemberAttribute(IsRequired=true, Order=2)]
        public bool DefaultTypeFlg {
            get {
                return this.DefaultTypeFlgField;
            }
            set {
                this.DefaultTypeFlgField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the Display Sequence Number.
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
        /// Gets or sets the firm unique identifier.
        /// </summary>
        [DataMemberAttribute(IsRequired=true, Order=4)]
        public System.Guid FirmGuid {
            get {
                return this.FirmGuidField;
            }
            set {
                this.FirmGuidField = value;
            }
        }
    }
}
