namespace MELRILIX.Pfx.MDS.Service.Firm
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OfficeBusinessUnit", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/08/09/OfficeBusinessUnit")]
    public class OfficeBusinessUnit : MELRILIX.Pfx.MDS.Service.Firm.EntityObject {

        private System.Guid officeGuidField;

        private long officeBusinessUnitIntIDField;

        private string officeNameField;

        private bool isSelectedForAssociationField;

        private System.Guid businessUnitGuidField;

        private string businessUnitNameField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid OfficeGuid {
            get {
                return this.officeGuidField;
            }
            set {
                this.officeGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public long OfficeBusinessUnitIntID {
            get {
                return this.officeBusinessUnitIntIDField;
            }
            set {
                this.officeBusinessUnitIntIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string OfficeName {
            get {
                return this.officeNameField;
            }
            set {
                this.officeNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public bool IsSelectedForAssociation {
            get {
                return this.isSelectedForAssociationField;
            }
            set {
                this.isSelectedForAssociationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public System.Guid BusinessUnitGuid {
            get {
                return this.businessUnitGuidField;
            }
            set {
                this.businessUnitGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string BusinessUnitName {
            get {
                return this.businessUnitNameField;
            }
            set {
                this.businessUnitNameField = value;
            }
        }
    }
}
