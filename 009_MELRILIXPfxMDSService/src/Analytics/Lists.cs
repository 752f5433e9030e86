// Collection contracts of Analytics that the generated files name but do not hold.
namespace MELRILIX.Pfx.MDS.Service.Analytics {
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="DMSessionEntityList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="DMSessionEntity")]
    public class DMSessionEntityList : System.Collections.Generic.List<DMSessionEntity> {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="LuEntityList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="LuEntity")]
    public class LuEntityList : System.Collections.Generic.List<LuEntity> {
    }
}
