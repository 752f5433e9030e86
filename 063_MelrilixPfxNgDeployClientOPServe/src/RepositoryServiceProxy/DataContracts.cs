namespace Melrilix.Pfx.NgDeploy.Client.OPServerCommon.RepositoryServiceProxy {
    using System.Runtime.Serialization;

    // The data of the repository manager service that its generated contract names and Reference.cs
    // does not hold; nothing here reads their members.

    [DataContract(Name = "ReleaseAnnotation", Namespace = "http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
    public partial class ReleaseAnnotation {
    }

    [DataContract(Name = "SegmentNode", Namespace = "http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
    public partial class SegmentNode {
    }

    [DataContract(Name = "OfficeNodeSummaryData", Namespace = "http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
    public partial class OfficeNodeSummaryData {
    }
}
