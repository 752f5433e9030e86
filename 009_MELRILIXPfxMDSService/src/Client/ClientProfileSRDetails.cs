namespace MELRILIX.Pfx.MDS.Service.Client {
    using System.Runtime.Serialization;
    using System;


    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientProfileSRDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/11/13/ClientProfileSRDetails")]
    public class ClientProfileSRDetails : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private MELRILIX.Pfx.MDS.Service.Client.FirmDefaultSetup FirmDefaultSetupField;
        
        private MELRILIX.Pfx.MDS.Service.Client.LuEntity PhoneMaskFormatField;
        
        private MELRILIX.Pfx.MDS.Service.Client.LuEntity PhoneExtMaskFormatField;
        
        private MELRILIX.Pfx.MDS.Service.Client.ClientTypeList ClientTypeListField;
        
        private MELRILIX.Pfx.MDS.Service.Client.ClientClassList ClientClassListField;
        
        private MELRILIX.Pfx.MDS.Service.Client.ClientStatusList ClientStatusListField;
        
        private MELRILIX.Pfx.MDS.Service.Client.FirmOfficeList OfficeListField;
        
        private MELRILIX.Pfx.MDS.Service.Client.BasicBusinessUnitList BusinessUnitListField;
        
        private System.Guid PrimaryOfficeGuidField;
        
        private System.Guid DefaultBusinessUnitGuidField;
        
        private MELRILIX.Pfx.MDS.Service.Client.IdentificationNumberTypeList IdentificationNumberTypeListField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MELRILIX.Pfx.MDS.Service.Client.FirmDefaultSetup FirmDefaultSetup {
            get {
                return this.FirmDefaultSetupField;
            }
            set {
                this.FirmDefaultSetupField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MELRILIX.Pfx.MDS.Service.Client.LuEntity PhoneMaskFormat {
            get {
                return this.PhoneMaskFormatField;
            }
            set {
                this.PhoneMaskFormatField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public MELRILIX.Pfx.MDS.Service.Client.LuEntity PhoneExtMaskFormat {
            get {
                return this.PhoneExtMaskFormatField;
            }
            set {
                this.PhoneExtMaskFormatField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public MELRILIX.Pfx.MDS.Service.Client.ClientTypeList ClientTypeList {
            get {
                return this.ClientTypeListField;
            }
            set {
                this.ClientTypeListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public MELRILIX.Pfx.MDS.Service.Client.ClientClassList ClientClassList {
            get {
                return this.ClientClassListField;
            }
            set {
                this.ClientClassListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public MELRILIX.Pfx.MDS.Service.Client.ClientStatusList ClientStatusList {
            get {
                return this.ClientStatusListField;
            }
            set {
                this.ClientStatusListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public MELRILIX.Pfx.MDS.Service.Client.FirmOfficeList OfficeList {
            get {
                return this.OfficeListField;
            }
            set {
                this.OfficeListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public MELRILIX.Pfx.MDS.Service.Client.BasicBusinessUnitList BusinessUnitList {
            get {
                return this.BusinessUnitListField;
            }
            set {
                this.BusinessUnitListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public System.Guid PrimaryOfficeGuid {
            get {
                return this.PrimaryOfficeGuidField;
            }
            set {
                this.PrimaryOfficeGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public System.Guid DefaultBusinessUnitGuid {
            get {
                return this.DefaultBusinessUnitGuidField;
            }
            set {
                this.DefaultBusinessUnitGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public MELRILIX.Pfx.MDS.Service.Client.IdentificationNumberTypeList IdentificationNumberTypeList {
            get {
                return this.IdentificationNumberTypeListField;
            }
            set {
                this.IdentificationNumberTypeListField = value;
            }
        }
    }
}
