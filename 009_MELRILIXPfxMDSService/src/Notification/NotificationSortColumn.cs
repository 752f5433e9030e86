namespace MELRILIX.Pfx.MDS.Service.Notification {
    /// <summary>
    /// Sortable notification columns
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NotificationSortColumn", Namespace="http://schemas.datacontract.org/2004/07/MELRILIX.Pfx.MDS.Notification.BusinessEntities")]
    public enum NotificationSortColumn : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Recipient = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ClientID = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ClientName = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StaffID = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StaffName = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Subject = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Priority = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Source = 8,
    }
    
}
