// Data contracts that the service contracts name and no file holds, written from their uses.
namespace MELRILIX.Pfx.MDS.Service.Usage {
    [System.Runtime.Serialization.DataContractAttribute(Name="UserPlatform", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/Usage")]
    public partial class UserPlatform {
    }
}
