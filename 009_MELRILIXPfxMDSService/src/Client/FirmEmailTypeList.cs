namespace MELRILIX.Pfx.MDS.Service.Client {
    using System.Runtime.Serialization;


    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmEmailTypeList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmEmailType")]
    public class FirmEmailTypeList : System.Collections.Generic.List<MELRILIX.Pfx.MDS.Service.Client.FirmEmailType> {

    }
}
