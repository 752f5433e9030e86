namespace MELRILIX.Pfx.MDS.Service.Firm
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmSetupReferenceDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2009/03/06/FirmSetupReferenceDetails" +
        "")]
    public partial class FirmSetupReferenceDetails : MELRILIX.Pfx.MDS.Service.Firm.EntityObject
    {
        
        private MELRILIX.Pfx.MDS.Service.Firm.LuEntityList ReportNameFormatListField;
    
        private MELRILIX.Pfx.MDS.Service.Firm.LuEntityList SortNameFormatListField;
        
        private MELRILIX.Pfx.MDS.Service.Firm.LuEntityList PhoneExtMaskFormatListField;

        private MELRILIX.Pfx.MDS.Service.Firm.LuEntityList PhoneMaskFormatListField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MELRILIX.Pfx.MDS.Service.Firm.LuEntityList ReportNameFormatList
        {
            get
            {
                return this.ReportNameFormatListField;
            }
            set
            {
                this.ReportNameFormatListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MELRILIX.Pfx.MDS.Service.Firm.LuEntityList SortNameFormatList
        {
            get
            {
                return this.SortNameFormatListField;
            }
            set
            {
                this.SortNameFormatListField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public MELRILIX.Pfx.MDS.Service.Firm.LuEntityList PhoneExtMaskFormatList
        {
            get
            {
                return this.PhoneExtMaskFormatListField;
            }
            set
            {
                this.PhoneExtMaskFormatListField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public MELRILIX.Pfx.MDS.Service.Firm.LuEntityList PhoneMaskFormatList
        {
            get
            {
                return this.PhoneMaskFormatListField;
            }
            set
            {
                this.PhoneMaskFormatListField = value;
            }
        }
    }
}
