namespace MELRILIX.Pfx.MDS.Service.Client {
    using System.Runtime.Serialization;
    using System;


    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MobileResponsibleStaff", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/23/MobileResponsibleStaff")]
    public class MobileResponsibleStaff : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid StaffGuidField;
        
        private string StaffNameField;
        
        private MELRILIX.Pfx.MDS.Service.Client.EmailList EmailsField;
        
        private MELRILIX.Pfx.MDS.Service.Client.PhoneList PhonesField;
        
        private System.Guid AssignmentGuidField;
        
        private string AssignmentNameField;
        
        private byte[] TimestampField;
        
        private MELRILIX.Pfx.MDS.Service.Client.AddressList AddressesField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid StaffGuid {
            get {
                return this.StaffGuidField;
            }
            set {
                this.StaffGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string StaffName {
            get {
                return this.StaffNameField;
            }
            set {
                this.StaffNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public MELRILIX.Pfx.MDS.Service.Client.EmailList Emails {
            get {
                return this.EmailsField;
            }
            set {
                this.EmailsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public MELRILIX.Pfx.MDS.Service.Client.PhoneList Phones {
            get {
                return this.PhonesField;
            }
            set {
                this.PhonesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public System.Guid AssignmentGuid {
            get {
                return this.AssignmentGuidField;
            }
            set {
                this.AssignmentGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string AssignmentName {
            get {
                return this.AssignmentNameField;
            }
            set {
                this.AssignmentNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public byte[] Timestamp {
            get {
                return this.TimestampField;
            }
            set {
                this.TimestampField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=7)]
        public MELRILIX.Pfx.MDS.Service.Client.AddressList Addresses {
            get {
                return this.AddressesField;
            }
            set {
                this.AddressesField = value;
            }
        }
    }
}
