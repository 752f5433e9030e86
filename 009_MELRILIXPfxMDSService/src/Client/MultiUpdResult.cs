namespace MELRILIX.Pfx.MDS.Service.Client {
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MultiCorpUpdResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MultiEmpUpdResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MultiExemUpdResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MultiFidUpdResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MultiIndUpdResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MultiParUpdResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MultiSolUpdResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MultiCustUpdResult))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MultiUpdResult", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2010/11/30/MultiUpdResult")]
    public class MultiUpdResult : EntityObject {
        private stringList PermissionInfoField;
        
        private stringList ErrorMessagesField;
        
        private string ClientClassCdField;
        
        private string BusinessUnitGuidField;
        
        private string FirmLineOfBusinessGuidField;
        
        private string FirmPrimaryServiceTypeGuidField;
        
        private string AcquiredDateTimeField;
        
        private string ShareableFlgField;
        
        private string FiscalPeriodField;
        
        private string SubordinateDescriptionField;
        
        private string OfficeGuidField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public stringList ErrorMessages {
            get {
                return this.ErrorMessagesField;
            }
            set {
                this.ErrorMessagesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public stringList PermissionInfo {
            get {
                return this.PermissionInfoField;
            }
            set {
                this.PermissionInfoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string OfficeGuid {
            get {
                return this.OfficeGuidField;
            }
            set {
                this.OfficeGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string SubordinateDescription {
            get {
                return this.SubordinateDescriptionField;
            }
            set {
                this.SubordinateDescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string FiscalPeriod {
            get {
                return this.FiscalPeriodField;
            }
            set {
                this.FiscalPeriodField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="ShareableFlg", IsRequired=true)]
        public string ShareableFlag {
            get {
                return this.ShareableFlgField;
            }
            set {
                this.ShareableFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ClientClassCd {
            get {
                return this.ClientClassCdField;
            }
            set {
                this.ClientClassCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string AcquiredDateTime {
            get {
                return this.AcquiredDateTimeField;
            }
            set {
                this.AcquiredDateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string FirmPrimaryServiceTypeGuid {
            get {
                return this.FirmPrimaryServiceTypeGuidField;
            }
            set {
                this.FirmPrimaryServiceTypeGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string FirmLineOfBusinessGuid {
            get {
                return this.FirmLineOfBusinessGuidField;
            }
            set {
                this.FirmLineOfBusinessGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string BusinessUnitGuid {
            get {
                return this.BusinessUnitGuidField;
            }
            set {
                this.BusinessUnitGuidField = value;
            }
        }
    }
}
