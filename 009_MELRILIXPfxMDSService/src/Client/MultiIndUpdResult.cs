namespace MELRILIX.Pfx.MDS.Service.Client {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MultiIndUpdResult", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2010/11/30/MultiIndUpdResult")]
    public class MultiIndUpdResult : MultiUpdResult {
        private string OccupationField;
        
        private string SpouseOccupationField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Occupation {
            get {
                return this.OccupationField;
            }
            set {
                this.OccupationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string SpouseOccupation {
            get {
                return this.SpouseOccupationField;
            }
            set {
                this.SpouseOccupationField = value;
            }
        }
    }
}
