using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace MELRILIX.Pfx.MDS.Service.ClientAssociate {
    /// <summary>
    /// Represents an modifiable data structure <see cref="MELRILIX.Pfx.MDS.Service.ClientAssociate.AvailableClAsc"/>.
    /// </summary>
    [DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name="AvailableClAsc", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/12/11/AvailableClAsc")]
    public class AvailableClAsc : global::MELRILIX.Pfx.MDS.Service.ClientAssociate.EntityObject {
        /// <summary>
        /// Represents the backing field for the <see cref="ClAscGuid"/> property.
        /// </summary>
        private System.Guid ClAscGuidField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="ClAscName"/> property.
        /// </summary>
        private string ClAscNameField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="FirmClAscType"/> property.
        /// </summary>
        private global::MELRILIX.Pfx.MDS.Service.ClientAssociate.FirmClientAssociateType FirmClAscTypeField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="ClientTypeCd"/> property.
        /// </summary>
        private string ClientTypeCdField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="AssignedTypeFlg"/> property.
        /// </summary>
        private bool AssignedTypeFlgField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="PrimaryClAscAddress"/> property.
        /// </summary>
        private global::MELRILIX.Pfx.MDS.Service.ClientAssociate.Address PrimaryClAscAddressField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="PrimaryClAscEmail"/> property.
        /// </summary>
        private global::MELRILIX.Pfx.MDS.Service.ClientAssociate.Email PrimaryClAscEmailField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="PrimaryClAscPhone"/> property.
        /// </summary>
        private global::MELRILIX.Pfx.MDS.Service.ClientAssociate.Phone PrimaryClAscPhoneField;
        
        /// <summary>
        /// Gets or sets the ClAscGuid.
        /// </summary>
        [DataMemberAttribute(IsRequired=true)]
        public System.Guid ClAscGuid {
            get {
                return this.ClAscGuidField;
            }
            set {
                this.ClAscGuidField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the ClAscName.
        /// </summary>
        [DataMemberAttribute(IsRequired=true)]
        public string ClAscName {
            get {
                return this.ClAscNameField;
            }
            set {
                this.ClAscNameField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the FirmClAscType.
        /// </summary>
        [DataMemberAttribute(IsRequired=true)]
        public global::MELRILIX.Pfx.MDS.Service.ClientAssociate.FirmClientAssociateType FirmClAscType {
            get {
                return this.FirmClAscTypeField;
            }
            set {
                this.FirmClAscTypeField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the ClientTypeCd.
        /// </summary>
        [DataMemberAttribute(IsRequired=true, Order=3)]
        public string ClientTypeCd {
            get {
                return this.ClientTypeCdField;
            }
            set {
                this.ClientTypeCdField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the AssignedTypeFlg.
        /// </summary>
        [DataMemberAttribute(IsRequired=true, Order=4)]
        public bool AssignedTypeFlg {
            get {
                return this.AssignedTypeFlgField;
            }
            set {
                this.AssignedTypeFlgField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the PrimaryClAscAddress.
        /// </summary>
        [DataMemberAttribute(IsRequired=true, Order=5)]
        public global::MELRILIX.Pfx.MDS.Service.ClientAssociate.Address PrimaryClAscAddress {
            get {
                return this.PrimaryClAscAddressField;
            }
            set {
                this.PrimaryClAscAddressField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the PrimaryClAscEmail.
        /// </summary>
        [DataMemberAttribute(IsRequired=true, Order=6)]
        public global::MELRILIX.Pfx.MDS.Service.ClientAssociate.Email PrimaryClAscEmail {
            get {
                return this.PrimaryClAscEmailField;
            }
            set {
                this.PrimaryClAscEmailField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the PrimaryClAscPhone.
        /// </summary>
        [DataMemberAttribute(IsRequired=true, Order=7)]
        public global::MELRILIX.Pfx.MDS.Service.ClientAssociate.Phone PrimaryClAscPhone {
            get {
                return this.PrimaryClAscPhoneField;
            }
            set {
                this.PrimaryClAscPhoneField = value;
            }
        }
    }
}
