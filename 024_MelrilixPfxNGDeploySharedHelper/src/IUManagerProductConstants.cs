namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
    /// <summary>
    /// Product codes of the IU manager installations, upper case in the "D" format.
    /// </summary>
    public static class IUManagerProductConstants
    {
        public const string iuClientProductGuid = IUManagerFields.OPClientProductGuid;
        public const string iuServerProductGuid = IUManagerFields.OPServerProductGuid;
        public const string iuInstallerClientProductGuid = IUManagerFields.SaaSProductGuid;
    }
}
