namespace MELRILIX.Pfx.MDS.Service.Firm
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmOfficeBusinessUnit", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/08/13/FirmOfficeBusinessUnit")]
    public partial class FirmOfficeBusinessUnit : MELRILIX.Pfx.MDS.Service.Firm.EntityObject
    {
        
        private System.Guid FirmGuidField;
        
        private System.Guid OfficeGuidField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid FirmGuid
        {
            get
            {
                return this.FirmGuidField;
            }
            set
            {
                this.FirmGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid OfficeGuid
        {
            get
            {
                return this.OfficeGuidField;
            }
            set
            {
                this.OfficeGuidField = value;
            }
        }
    }
}
