namespace MELRILIX.Pfx.MDS.Service.Firm
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BusinessUnit", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/08/09/BusinessUnit")]
    public class BusinessUnit : MELRILIX.Pfx.MDS.Service.Firm.EntityObject {

        private System.Guid businessUnitGUIDField;

        private string nameField;

        private string descriptionField;

        private OfficeBusinessUnitList officeBusinessUnitListField;

        private bool defaultFlgField;

        private byte displaySeqNoField;

        private string emailDisclosureNoteField;
        
        private bool useFirmNoteFlagField;

        private string firmEmailDisclosureNoteField;

        private bool isSelectedForAssociationField;

        private string emailDisclosureNoteFormatField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid BusinessUnitGUID {
            get {
                return this.businessUnitGUIDField;
            }
            set {
                this.businessUnitGUIDField = value;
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
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public OfficeBusinessUnitList OfficeBusinessUnitList {
            get {
                return this.officeBusinessUnitListField;
            }
            set {
                this.officeBusinessUnitListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public bool DefaultFlg {
            get {
                return this.defaultFlgField;
            }
            set {
                this.defaultFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public byte DisplaySeqNo {
            get {
                return this.displaySeqNoField;
            }
            set {
                this.displaySeqNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string EmailDisclosureNote {
            get {
                return this.emailDisclosureNoteField;
            }
            set {
                this.emailDisclosureNoteField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool UseFirmNoteFlag {
            get {
                return this.useFirmNoteFlagField;
            }
            set {
                this.useFirmNoteFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string FirmEmailDisclosureNote {
            get {
                return this.firmEmailDisclosureNoteField;
            }
            set {
                this.firmEmailDisclosureNoteField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public bool IsSelectedForAssociation {
            get {
                return this.isSelectedForAssociationField;
            }
            set {
                this.isSelectedForAssociationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string EmailDisclosureNoteFormat {
            get {
                return this.emailDisclosureNoteFormatField;
            }
            set {
                this.emailDisclosureNoteFormatField = value;
            }
        }
    }
}
