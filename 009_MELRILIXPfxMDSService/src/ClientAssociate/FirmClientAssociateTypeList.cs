using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace MELRILIX.Pfx.MDS.Service.ClientAssociate {
    /// <summary>
    /// Represents a typed <see cref="List{T}"/> of <see cref="MELRILIX.Pfx.MDS.Service.ClientAssociate.FirmClientAssociateType"/>.
    /// </summary>
    [DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [CollectionDataContractAttribute(Name="FirmClientAssociateTypeList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmClientAssociateType")]
    public class FirmClientAssociateTypeList : List<global::MELRILIX.Pfx.MDS.Service.ClientAssociate.FirmClientAssociateType> {
    }
}
