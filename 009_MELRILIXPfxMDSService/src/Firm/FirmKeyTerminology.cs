namespace MELRILIX.Pfx.MDS.Service.Firm
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmKeyTerminology", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/04/11/FirmKeyTerminology")]
    public class FirmKeyTerminology : MELRILIX.Pfx.MDS.Service.Firm.EntityObject {

        private short keyTerminologyIDField;

        private string pluralTextField;

        private FirmLanguage languageField;

        private string shortTextField;

        private string singularTextField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public short KeyTerminologyID {
            get {
                return this.keyTerminologyIDField;
            }
            set {
                this.keyTerminologyIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PluralText {
            get {
                return this.pluralTextField;
            }
            set {
                this.pluralTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public FirmLanguage Language {
            get {
                return this.languageField;
            }
            set {
                this.languageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string ShortText {
            get {
                return this.shortTextField;
            }
            set {
                this.shortTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string SingularText {
            get {
                return this.singularTextField;
            }
            set {
                this.singularTextField = value;
            }
        }
    }
}
