namespace MELRILIX.Pfx.MDS.Service.ClientAssociate;

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
[System.Runtime.Serialization.DataContractAttribute(Name="CAContactSortColumn", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2011/06/30/CAContactSortColumn")]
public enum CAContactSortColumn : int {
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    ClientAssociateContactName = 1,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    ClientAssociateName = 2,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    JobTitle = 3,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Category = 4,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Address = 5,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    City = 6,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    StateOrRegion = 7,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    PostalCode = 8,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Country = 9,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    PhoneNumber = 10,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    EmailAddress = 11,
}
