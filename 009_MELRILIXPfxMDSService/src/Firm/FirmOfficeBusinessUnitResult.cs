namespace MELRILIX.Pfx.MDS.Service.Firm
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmOfficeBusinessUnitResult", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/08/13/FirmOfficeBusinessUnitResult" +
        "")]
    public partial class FirmOfficeBusinessUnitResult : MELRILIX.Pfx.MDS.Service.Firm.EntityObject
    {
        
        private System.Guid BusinessUnitGuidField;
        
        private string NameField;

        private string DescriptionField;

        private long OfficeBusinessUnitIntIDField;

        private bool DefaultFlgField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid BusinessUnitGuid
        {
            get
            {
                return this.BusinessUnitGuidField;
            }
            set
            {
                this.BusinessUnitGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                this.NameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string Description
        {
            get
            {
                return this.DescriptionField;
            }
            set
            {
                this.DescriptionField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public long OfficeBusinessUnitIntID
        {
            get
            {
                return this.OfficeBusinessUnitIntIDField;
            }
            set
            {
                this.OfficeBusinessUnitIntIDField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public bool DefaultFlg
        {
            get
            {
                return this.DefaultFlgField;
            }
            set
            {
                this.DefaultFlgField = value;
            }
        }
    }
}
