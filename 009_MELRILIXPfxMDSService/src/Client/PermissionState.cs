namespace MELRILIX.Pfx.MDS.Service.Client;

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
[System.Runtime.Serialization.DataContractAttribute(Name="PermissionState", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/10/28/PermissionState")]
public enum PermissionState : int {
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Add = 1,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Edit = 2,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    View = 3,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    AddOnTheFly = 4,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    RestoreReturns = 5,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    StaffTemplate = 6,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    TaxReturnsEdit = 7,
}
