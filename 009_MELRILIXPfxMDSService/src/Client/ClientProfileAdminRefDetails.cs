namespace MELRILIX.Pfx.MDS.Service.Client {
    using System.Runtime.Serialization;


    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientProfileAdminRefDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/11/13/ClientProfileAdminRefDetails")]
    public class ClientProfileAdminRefDetails : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private MELRILIX.Pfx.MDS.Service.Client.FirmLineOfBusinessList FirmLineOfBusinessListField;
        
        private MELRILIX.Pfx.MDS.Service.Client.FirmPrimaryServiceTypeList FirmPrimaryServiceTypeListField;
        
        private MELRILIX.Pfx.MDS.Service.Client.FirmClientStaffAssignmentList FirmClientStaffAssignmentListField;
        
        private MELRILIX.Pfx.MDS.Service.Client.SimpleStaffBaseList SimpleStaffBaseListField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MELRILIX.Pfx.MDS.Service.Client.FirmLineOfBusinessList FirmLineOfBusinessList {
            get {
                return this.FirmLineOfBusinessListField;
            }
            set {
                this.FirmLineOfBusinessListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MELRILIX.Pfx.MDS.Service.Client.FirmPrimaryServiceTypeList FirmPrimaryServiceTypeList {
            get {
                return this.FirmPrimaryServiceTypeListField;
            }
            set {
                this.FirmPrimaryServiceTypeListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public MELRILIX.Pfx.MDS.Service.Client.FirmClientStaffAssignmentList FirmClientStaffAssignmentList {
            get {
                return this.FirmClientStaffAssignmentListField;
            }
            set {
                this.FirmClientStaffAssignmentListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public MELRILIX.Pfx.MDS.Service.Client.SimpleStaffBaseList SimpleStaffBaseList {
            get {
                return this.SimpleStaffBaseListField;
            }
            set {
                this.SimpleStaffBaseListField = value;
            }
        }
    }
}
