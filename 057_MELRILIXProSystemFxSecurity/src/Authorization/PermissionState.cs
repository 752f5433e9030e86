namespace Melrilix.ProSystemFx.Security.Authorization
{
    /// <summary>
    /// The state a permission is asked for in (the MDS services' PermissionState data contract).
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "PermissionState", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2008/10/28/PermissionState")]
    public enum PermissionState
    {
        [System.Runtime.Serialization.EnumMember] Add = 1,
        [System.Runtime.Serialization.EnumMember] Edit = 2,
        [System.Runtime.Serialization.EnumMember] View = 3,
        [System.Runtime.Serialization.EnumMember] AddOnTheFly = 4,
        [System.Runtime.Serialization.EnumMember] RestoreReturns = 5,
        [System.Runtime.Serialization.EnumMember] StaffTemplate = 6,
        [System.Runtime.Serialization.EnumMember] TaxReturnsEdit = 7,
    }
}
