namespace MELRILIX.Pfx.MDS.Service.FirmTeam {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoadStrategies", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/LoadStrategies")]
    public enum LoadStrategies : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Lazy = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Eager = 1,
    }
}
