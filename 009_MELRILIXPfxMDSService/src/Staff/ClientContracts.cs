// Data contracts that this service's generated files name and do not hold: copies of the same contracts generated for Client.
namespace MELRILIX.Pfx.MDS.Service.Staff {
    using System.Runtime.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="stringList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="string")]
    public class stringList : System.Collections.Generic.List<string> {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="guidList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="guid")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public class guidList : System.Collections.Generic.List<System.Guid> {
    }
    [System.Runtime.Serialization.DataContractAttribute(Name="Criteria", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/Staff")]
    public partial class Criteria {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="LuEntityForReferenceDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/Staff")]
    public partial class LuEntityForReferenceDetails {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
    }
}
