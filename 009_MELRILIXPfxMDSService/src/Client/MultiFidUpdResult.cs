namespace MELRILIX.Pfx.MDS.Service.Client {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MultiFidUpdResult", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2010/11/30/MultiFidUpdResult")]
    public class MultiFidUpdResult : MultiUpdResult {
        private string FiduciaryTypeCodeField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string FiduciaryTypeCode {
            get {
                return this.FiduciaryTypeCodeField;
            }
            set {
                this.FiduciaryTypeCodeField = value;
            }
        }
    }
}
