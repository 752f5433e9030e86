namespace MELRILIX.Pfx.MDS.Service.ClientAssociate
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientAssociateSortColumn", Namespace="http://schemas.datacontract.org/2004/07/MELRILIX.Pfx.MDS.BusinessEntities")]
    public enum ClientAssociateSortColumn : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Name = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StaffAssociated = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Status = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Attention = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Salutation = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        JobTitle = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        City = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StateOrRegion = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PostalCode = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Country = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Address = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PhoneNumber = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailAddress = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FirmClientAssociates = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StatusDate = 15,
    }
}
