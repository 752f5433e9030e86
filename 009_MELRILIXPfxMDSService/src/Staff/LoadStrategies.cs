namespace MELRILIX.Pfx.MDS.Service.Staff
{
    #region Load Strategies enumeration
    /// <summary>
    /// The load strategy determining how relationships between
    /// mds objects are retrieved from the data store
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "LoadStrategies", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/LoadStrategies")]
    public enum LoadStrategies
    {
        /// <summary>
        /// Lazy is 0, so an unset LoadStrategies field defaults to lazy loading and serializes
        /// without error.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Lazy = 0,

        /// <summary>
        /// Renaming members breaks peers because the data contract sends the name.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Eager = 1,
    }
    #endregion Load Strategies enumeration
}
