/*
 * Declares two data-contract enums, PermissionState and SearchType, that the service exchanges
 * with its clients by member name under fixed schema namespaces. Neither enum has a member with
 * value 0, so each one's default value names no member.
 */
namespace MELRILIX.Pfx.MDS.Service.Staff
{
    #region Permission State enumeration
    /// <summary>
    /// The Permission State of the Permission.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "PermissionState", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2008/10/28/PermissionState")]
    public enum PermissionState
    {
        /// <summary>
        /// EnumMember without a Value serializes each member by its name, so renaming a member
        /// changes what clients receive, while the numbers matter only inside code.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Add = 1,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Edit = 2,

        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        View = 3,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        AddOnTheFly = 4,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        RestoreReturns = 5,

        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        StaffTemplate = 6,

        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        TaxReturnsEdit = 7,
    }
    #endregion Permission State enumeration

    #region Search Type enumeration
    /// <summary>
    /// The Search Types for users.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "SearchType", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2012/06/22/SearchType")]
    public enum SearchType
    {
        /// <summary>
        /// The data contract serializer rejects a SearchType value with no EnumMember member, such
        /// as default 0, so check or set the value before sending it.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        UserId = 1,
        
        /// <summary>
        /// The staffId of the user.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        StaffId = 2,

        /// <summary>
        /// A member added later needs its own EnumMember attribute, or the serializer will not
        /// accept that value.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        ReportName = 3,
    }
    #endregion Search Type enumeration
}
