using System.Runtime.Serialization;

namespace MELRILIX.Pfx.MDS.Service.Common
{
    /// <summary>
    ///  Permission State
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
    [DataContract(Name = "PermissionState", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2008/10/28/PermissionState")]
    public enum PermissionState
    {
        /// <summary>
        /// Add
        /// </summary>
        [EnumMember]
        Add = 1,
        /// <summary>
        /// Edit
        /// </summary>
        [EnumMember]
        Edit,
        /// <summary>
        /// View
        /// </summary>
        [EnumMember]
        View,
        /// <summary>
        /// Add On The Fly
        /// </summary>
        [EnumMember]
        AddOnTheFly,
        /// <summary>
        /// Restore Returns
        /// </summary>
        [EnumMember]
        RestoreReturns,
        /// <summary>
        /// Staff Template
        /// </summary>
        [EnumMember]
        StaffTemplate,
        /// <summary>
        /// Tax Returns Edit
        /// </summary>
        [EnumMember]
        TaxReturnsEdit
    }
    /// <summary>
    ///  Sort Column
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
    [DataContract(Name = "SortColumn", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2010/12/16/SortColumn")]
    public enum SortColumn
    {
         /// <summary>
         /// Name
         /// </summary>
        [EnumMember]
        Name = 1,
        /// <summary>
        /// Description
        /// </summary>
        [EnumMember]
        Description,
        /// <summary>
        /// Created By
        /// </summary>
        [EnumMember]
        CreatedBy,
        /// <summary>
        /// Last Updated By
        /// </summary>
        [EnumMember]
        LastUpdatedBy,
        /// <summary>
        /// Created Date and Time
        /// </summary>
        [EnumMember]
        CreatedDtTm,
        /// <summary>
        /// Last Updated Date And Time
        /// </summary>
        [EnumMember]
        LastUpdatedDtTm,
        /// <summary>
        /// Internal ID
        /// </summary>
        [EnumMember]
        InternalID,
        /// <summary>
        /// Last Active Date Time
        /// </summary>
        [EnumMember]
        LastActiveDtTm,
        /// <summary>
        /// Last Inactive Date Time
        /// </summary>
        [EnumMember]
        LastInactiveDtTm
    }

}
