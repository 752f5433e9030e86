namespace MELRILIX.Pfx.TPI.SDK.ServerSide.Security
{
    using System.Runtime.Serialization;

    /// <summary>
    /// This class is defined in Sdk native dll. Hence this is a replica of that class.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "AuthenticationRequestEx", Namespace = "http://Melrilix.ProSystemFx.Sdk.DataContracts/2010/06")]
    public partial class AuthenticationRequestEx : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember(IsRequired = true)]
        public string UserName { get; set; }

        [DataMember(IsRequired = true)]
        public string UserSid { get; set; }
        
        [DataMember(IsRequired = true, Order = 2)]
        public string Password { get; set; }

        [DataMember(IsRequired = true, Order = 3)]
        public string Realm { get; set; }

        [DataMember(IsRequired = true, Order = 4)]
        public System.DateTime ClientTimeStamp {get; set; }

        [DataMember(IsRequired = false, Order = 5)]
        public bool IsADLogin { get; set; }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "CallBackAuthenticationRequest", Namespace = "http://Melrilix.ProSystemFx.Sdk.DataContracts/2010/06")]
    public partial class CallBackAuthenticationRequest : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember(IsRequired = true)]
        public string AccountNumber { get; set; }

        [DataMember(IsRequired = true)]
        public string UserID { get; set; }

        [DataMember(IsRequired = true, Order = 2)]
        public string EmailAddress { get; set; }

        [DataMember(IsRequired = true, Order = 3)]
        public string IdentityObject { get; set; }

        [DataMember(IsRequired = true, Order = 4)]
        public System.DateTime ClientTimeStamp { get; set; }
    }

    /// <summary>
    /// This class is defined in Sdk native dll. Hence this is a replica of that class.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "BatchAuthenticationRequest", Namespace = "http://Melrilix.ProSystemFx.Sdk.DataContracts/2010/06")]
    public partial class BatchAuthenticationRequest : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember(IsRequired = true)]
        public string UserName { get; set; }

        [DataMember(IsRequired = true, Order = 1)]
        public string SecretKey { get; set; }
        
        [DataMember(IsRequired = true, Order = 2)]
        public string Realm { get; set; }

        [DataMember(IsRequired = true, Order = 3)]
        public System.DateTime ClientTimeStamp { get; set; }
    }

    /// <summary>
    /// This class is defined in Sdk native dll. Hence this is a replica of that class.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
    [DataContract(Name = "KeyAuthenticationRequestEx", Namespace = "http://Melrilix.ProSystemFx.Sdk.DataContracts/2010/06")]
    public partial class KeyAuthenticationRequestEx : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember(IsRequired = true)]
        public string IntegratorAccountNo { get; set; }

        [DataMember(IsRequired = true, Order = 1)]
        public string FirmAccountNo { get; set; }

        [DataMember(IsRequired = true, Order = 2)]
        public System.DateTime ClientTimeStamp { get; set; }


    }

    /// <summary>
    /// This class is defined in Sdk native dll. Hence this is a replica of that class.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
    [DataContract(Name = "NotificationAuthenticationRequestEx", Namespace = "http://Melrilix.ProSystemFx.Sdk.DataContracts/2010/06")]
    public partial class NotificationAuthenticationRequestEx : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember(IsRequired = true)]
        public string IntegratorAccountNo { get; set; }

        [DataMember(IsRequired = true, Order = 1)]
        public string FirmAccountNo { get; set; }

        [DataMember(IsRequired = true, Order = 2)]
        public System.Guid NotificationGUID { get; set; }

        [DataMember(IsRequired = true, Order = 3)]
        public System.DateTime ClientTimeStamp { get; set; }
    }
}
