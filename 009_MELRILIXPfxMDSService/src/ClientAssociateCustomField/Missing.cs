// Data contracts that the service contracts name and no file holds, written from their uses.
namespace MELRILIX.Pfx.MDS.Service.ClientAssociateCustomField {
    [System.Runtime.Serialization.DataContractAttribute(Name="Miscellaneous", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ClientAssociateCustomField")]
    public partial class Miscellaneous {
    }
}
