namespace MELRILIX.Pfx.MDS.Service.Firm
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProjectRole", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2009/04/14/ProjectRole")]
    public class ProjectRole : MELRILIX.Pfx.MDS.Service.Firm.EntityObject {

        private string descriptionField;

        private System.Guid firmGuidField;

        private string projectRoleNameField;

        private byte displaySeqNoField;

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
        public System.Guid FirmGuid {
            get {
                return this.firmGuidField;
            }
            set {
                this.firmGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ProjectRoleName {
            get {
                return this.projectRoleNameField;
            }
            set {
                this.projectRoleNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public byte DisplaySeqNo {
            get {
                return this.displaySeqNoField;
            }
            set {
                this.displaySeqNoField = value;
            }
        }
    }
}
