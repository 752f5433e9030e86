using LuEntity = MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntity;
namespace MELRILIX.Pfx.MDS.Service.ReferenceData {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="LuEntityList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="LuEntity")]
    public class LuEntityList : System.Collections.Generic.List<LuEntity> {
    }
}
