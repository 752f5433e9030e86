// Data contracts that the service contracts name and no file holds, written from their uses.
namespace MELRILIX.Pfx.MDS.Service.ActivityLog {
    [System.Runtime.Serialization.DataContractAttribute(Name="ActivityLogInfo", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ActivityLog")]
    public partial class ActivityLogInfo {
    }
}
