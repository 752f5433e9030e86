namespace MELRILIX.Pfx.MDS.Service.Client {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MultiCorpUpdResult", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2010/11/30/MultiCorpUpdResult")]
    public class MultiCorpUpdResult : MultiUpdResult {
        private string CorpTypeCdField;
        
        private string NAICField;
        
        private string IncorporatedStateField;
        
        private string IncorporatedDtTmField;
        
        private string PrincipalBusinessField;
        
        private string ProductServiceField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string CorpTypeCd {
            get {
                return this.CorpTypeCdField;
            }
            set {
                this.CorpTypeCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string NAIC {
            get {
                return this.NAICField;
            }
            set {
                this.NAICField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string IncorporatedState {
            get {
                return this.IncorporatedStateField;
            }
            set {
                this.IncorporatedStateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string IncorporatedDtTm {
            get {
                return this.IncorporatedDtTmField;
            }
            set {
                this.IncorporatedDtTmField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string PrincipalBusiness {
            get {
                return this.PrincipalBusinessField;
            }
            set {
                this.PrincipalBusinessField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ProductService {
            get {
                return this.ProductServiceField;
            }
            set {
                this.ProductServiceField = value;
            }
        }
    }
}
