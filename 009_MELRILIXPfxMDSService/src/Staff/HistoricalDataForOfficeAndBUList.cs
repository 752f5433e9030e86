namespace MELRILIX.Pfx.MDS.Service.Staff {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="HistoricalDataForOfficeAndBUList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="HistoricalDataForOfficeAndBU")]
    public partial class HistoricalDataForOfficeAndBUList : System.Collections.Generic.List<MELRILIX.Pfx.MDS.Service.Staff.HistoricalDataForOfficeAndBU> {
    }
}
