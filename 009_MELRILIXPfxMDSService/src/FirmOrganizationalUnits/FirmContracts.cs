// Data contracts that this service's generated files name and do not hold: copies of the same contracts generated for Firm.
namespace MELRILIX.Pfx.MDS.Service.FirmOrganizationalUnits {
    using System.Runtime.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmRegion", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/06/07/FirmRegion")]
    public class FirmRegion : MELRILIX.Pfx.MDS.Service.FirmOrganizationalUnits.EntityObject {

        private string descriptionField;

        private string nameField;

        private System.Guid firmGuidField;

        private bool defaultFlgField;

        private long displaySeqNoField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public System.Guid FirmGuid {
            get {
                return this.firmGuidField;
            }
            set {
                this.firmGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public bool DefaultFlg {
            get {
                return this.defaultFlgField;
            }
            set {
                this.defaultFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public long DisplaySeqNo {
            get {
                return this.displaySeqNoField;
            }
            set {
                this.displaySeqNoField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="stringList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="string")]
    public class stringList : System.Collections.Generic.List<string> {
    }
    [System.Runtime.Serialization.DataContractAttribute(Name="OfficeRegion", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/FirmOrganizationalUnits")]
    public partial class OfficeRegion {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmRegionList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmRegion")]
    public class FirmRegionList : System.Collections.Generic.List<FirmRegion> {
    }
}
