namespace MELRILIX.Pfx.MDS.Service.Notification {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Generator", Namespace="http://schemas.datacontract.org/2004/07/MELRILIX.Pfx.MDS.Notification.BusinessEntit" +
        "ies")]
    public enum Generator : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Client = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Staff = 2,
    }
}
