namespace MELRILIX.Pfx.MDS.Service.Firm
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmCommunicationLanguage", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/05/09/FirmCommunicationLanguage")]
    public partial class FirmCommunicationLanguage : MELRILIX.Pfx.MDS.Service.Firm.EntityObject
    {
        private System.Guid FirmGuidField;    
        private FirmLanguageList FirmLanguagesField;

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
        public FirmLanguageList FirmLanguages
        {
            get
            {
                return this.FirmLanguagesField;
            }
            set
            {
                this.FirmLanguagesField = value;
            }
        }
    }
}
