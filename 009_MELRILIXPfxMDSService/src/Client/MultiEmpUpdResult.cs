namespace MELRILIX.Pfx.MDS.Service.Client {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MultiEmpUpdResult", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2010/11/30/MultiEmpUpdResult")]
    public class MultiEmpUpdResult : MultiUpdResult {
        private string PlanSponsorNAICField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string PlanSponsorNAIC {
            get {
                return this.PlanSponsorNAICField;
            }
            set {
                this.PlanSponsorNAICField = value;
            }
        }
    }
}
