namespace MELRILIX.Pfx.MDS.Service.Firm {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmTerminology", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/03/20/FirmTerminology")]
    public class FirmTerminology : EntityObject {
        
        private short KeyTerminologyIDField;
        
        private System.Guid FirmGuidField;
        
        private string TermDefaultTextField;
        
        private string LuKeyTermShortTextField;
        
        private string LuKeyTermSingularTextField;
        
        private string LuKeyTermPluralTextField;
        
        private string TermShortTextField;
        
        private string TermSingularTextField;
        
        private string TermPluralTextField;
        
        private FirmLanguage LanguageCodeField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public short KeyTerminologyID {
            get {
                return this.KeyTerminologyIDField;
            }
            set {
                this.KeyTerminologyIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public System.Guid FirmGuid {
            get {
                return this.FirmGuidField;
            }
            set {
                this.FirmGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string TermDefaultText {
            get {
                return this.TermDefaultTextField;
            }
            set {
                this.TermDefaultTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string LuKeyTermShortText {
            get {
                return this.LuKeyTermShortTextField;
            }
            set {
                this.LuKeyTermShortTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string LuKeyTermSingularText {
            get {
                return this.LuKeyTermSingularTextField;
            }
            set {
                this.LuKeyTermSingularTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string LuKeyTermPluralText {
            get {
                return this.LuKeyTermPluralTextField;
            }
            set {
                this.LuKeyTermPluralTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string TermShortText {
            get {
                return this.TermShortTextField;
            }
            set {
                this.TermShortTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string TermSingularText {
            get {
                return this.TermSingularTextField;
            }
            set {
                this.TermSingularTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string TermPluralText {
            get {
                return this.TermPluralTextField;
            }
            set {
                this.TermPluralTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public FirmLanguage LanguageCode {
            get {
                return this.LanguageCodeField;
            }
            set {
                this.LanguageCodeField = value;
            }
        }
    }
}
