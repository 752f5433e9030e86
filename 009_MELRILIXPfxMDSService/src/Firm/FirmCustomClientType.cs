namespace MELRILIX.Pfx.MDS.Service.Firm
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmCustomClientType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2010/07/23/FirmCustomClientType")]
    public partial class FirmCustomClientType : MELRILIX.Pfx.MDS.Service.Firm.EntityObject
    {
        private System.Guid FirmGuidField;
        
        private string NameField;

        private string DescriptionField;

        private long DisplaySeqNoField;

        private bool DefaultFlagField;

        private MELRILIX.Pfx.MDS.Service.Firm.FirmCustomClientSubTypeList FirmCustomClientSubTypesField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        public long DisplaySeqNo
        {
            get
            {
                return this.DisplaySeqNoField;
            }
            set
            {
                this.DisplaySeqNoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public bool DefaultFlag
        {
            get
            {
                return this.DefaultFlagField;
            }
            set
            {
                this.DefaultFlagField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public MELRILIX.Pfx.MDS.Service.Firm.FirmCustomClientSubTypeList FirmCustomClientSubTypes
        {
            get
            {
                return this.FirmCustomClientSubTypesField;
            }
            set
            {
                this.FirmCustomClientSubTypesField = value;
            }
        }
    }
}
