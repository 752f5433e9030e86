namespace MELRILIX.Pfx.MDS.Service.ClientGroup
{
    using System.Runtime.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2010/12/16/SortColumn")]
    public enum SortColumn
    {
        
        [EnumMemberAttribute()]
        Name = 1,
        
        [EnumMemberAttribute()]
        Description = 2,
        
        [EnumMemberAttribute()]
        CreatedBy = 3,
        
        [EnumMemberAttribute()]
        LastUpdatedBy = 4,
        
        [EnumMemberAttribute()]
        CreatedDtTm = 5,
        
        [EnumMemberAttribute()]
        LastUpdatedDtTm = 6,
        
        [EnumMemberAttribute()]
        InternalID = 7,
        
        [EnumMemberAttribute()]
        LastActiveDtTm = 8,
        
        [EnumMemberAttribute()]
        LastInactiveDtTm = 9,
        
        [EnumMemberAttribute()]
        Status = 10,
    }
}
