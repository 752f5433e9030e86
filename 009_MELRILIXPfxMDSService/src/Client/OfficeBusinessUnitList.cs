namespace MELRILIX.Pfx.MDS.Service.Client {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="OfficeBusinessUnitList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="OfficeBusinessUnit")]
    public class OfficeBusinessUnitList : System.Collections.Generic.List<OfficeBusinessUnit> {
    }
}
