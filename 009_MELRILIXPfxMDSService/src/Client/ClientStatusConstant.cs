namespace MELRILIX.Pfx.MDS.Service.Client;

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
[System.Runtime.Serialization.DataContractAttribute(Name="ClientStatusConstant", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/ClientStatusConstant")]
public enum ClientStatusConstant : int {
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Active = 1,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    All = 2,
}
