namespace MELRILIX.Pfx.MDS.Service.Firm
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityLabels", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/03/27/EntityLabels")]
    public partial class EntityLabels : MELRILIX.Pfx.MDS.Service.Firm.EntityObject
    {
        private System.Guid FirmGuidField;
        
        private MELRILIX.Pfx.MDS.Service.Firm.FirmAddressTypeList FirmAddressTypesField;
        
        private MELRILIX.Pfx.MDS.Service.Firm.FirmEmailTypeList FirmEmailTypesField;
        
        private MELRILIX.Pfx.MDS.Service.Firm.FirmInstantMessengerTypeList FirmInstantMessengerTypesField;

        private MELRILIX.Pfx.MDS.Service.Firm.FirmPhoneTypeList FirmPhoneTypesField;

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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public MELRILIX.Pfx.MDS.Service.Firm.FirmAddressTypeList FirmAddressTypes
        {
            get
            {
                return this.FirmAddressTypesField;
            }
            set
            {
                this.FirmAddressTypesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public MELRILIX.Pfx.MDS.Service.Firm.FirmEmailTypeList FirmEmailTypes
        {
            get
            {
                return this.FirmEmailTypesField;
            }
            set
            {
                this.FirmEmailTypesField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public MELRILIX.Pfx.MDS.Service.Firm.FirmInstantMessengerTypeList FirmInstantMessengerTypes
        {
            get
            {
                return this.FirmInstantMessengerTypesField;
            }
            set
            {
                this.FirmInstantMessengerTypesField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public MELRILIX.Pfx.MDS.Service.Firm.FirmPhoneTypeList FirmPhoneTypes
        {
            get
            {
                return this.FirmPhoneTypesField;
            }
            set
            {
                this.FirmPhoneTypesField = value;
            }
        }
    }
}
