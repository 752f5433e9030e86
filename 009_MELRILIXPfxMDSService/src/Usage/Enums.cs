namespace MELRILIX.Pfx.MDS.Service.Usage {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ApplicationID", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2010/11/01/ApplicationID")]
    public enum ApplicationID {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SSO = 0,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Dashboard = 1,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TaxManager = 2,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProdProc = 3,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TimeEntry = 4,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TimeEntryTimer = 5,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Billing = 6,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AR = 7,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Statement = 8,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentCentral = 9,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Workflow = 10,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReportManager = 11,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LockReconciliationDate = 12,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConfigureNotifications = 13,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Utilities = 14,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ActiveDirectory = 15,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DM = 16,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CoreType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2010/11/01/CoreType")]
    public enum CoreType {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="1")]
        _1 = 1,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="2")]
        _2 = 2,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="4")]
        _4 = 3,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="6")]
        _6 = 4,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 5,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OSType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2010/11/01/OSType")]
    public enum OSType {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Win XP")]
        WinXP = 1,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Vista 32bit")]
        Vista32bit = 2,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Vista 64bit")]
        Vista64bit = 3,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Win 7 32bit")]
        Win732bit = 4,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Win 7 64bit")]
        Win764bit = 5,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 6,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Win 8 32bit")]
        Win832bit = 7,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Win 8 64bit")]
        Win864bit = 8,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Win 8.1 32bit")]
        Win8132bit = 9,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Win 8.1 64bit")]
        Win8164bit = 10,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Win 10 32bit")]
        Win1032bit = 11,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Win 10 64bit")]
        Win1064bit = 12,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OfficeType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2010/11/01/OfficeType")]
    public enum OfficeType {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Office 2003")]
        Office2003 = 1,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Office 2007")]
        Office2007 = 2,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Office 2010 32bit")]
        Office201032bit = 3,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Office 2010 64bit")]
        Office201064bit = 4,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 5,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Office 2013 32bit")]
        Office201332bit = 6,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Office 2013 64bit")]
        Office201364bit = 7,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Office 2016 32bit")]
        Office201632bit = 8,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Office 2016 64bit")]
        Office201664bit = 9,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProcessorType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2010/11/01/ProcessorType")]
    public enum ProcessorType {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        One = 1,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Two = 2,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Morethan2 = 3,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 4,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RAMType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2010/11/01/RAMType")]
    public enum RAMType {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="1 GB")]
        _1GB = 1,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="2 GB")]
        _2GB = 2,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="3 GB")]
        _3GB = 3,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="4 GB")]
        _4GB = 4,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="5 GB")]
        _5GB = 5,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="6 GB")]
        _6GB = 6,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="7 GB")]
        _7GB = 7,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="8 GB")]
        _8GB = 8,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value=">8 GB")]
        _8GB1 = 9,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 10,
    }
}
