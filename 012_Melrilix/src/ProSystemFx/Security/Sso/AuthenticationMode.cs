namespace Melrilix.ProSystemFx.Security.Sso {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Serialized by member name in this namespace, so renaming a member breaks exchange with the
    /// service.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthenticationMode", Namespace="http://MELRILIX.Pfx.Security.DataContracts/2007/07")]
    public enum AuthenticationMode {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MelrilixLocal,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MelrilixInternet,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Enterprise,
    }
}
