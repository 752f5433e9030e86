// Data contracts that the service contracts name and no file holds, written from their uses.
namespace MELRILIX.Pfx.MDS.Service.FirmTeam {
    [System.Runtime.Serialization.DataContractAttribute(Name="Criteria", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/FirmTeam")]
    public partial class Criteria {
    }
}
