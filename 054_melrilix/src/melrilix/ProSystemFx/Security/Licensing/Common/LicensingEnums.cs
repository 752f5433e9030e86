namespace Melrilix.ProSystemFx.Security.Licensing.Common
{
    /// <summary>
    /// Kind of WAN account; FindAccountsByAccountInfo searches single-site accounts.
    /// </summary>
    public enum AccountType
    {
        SingleSite
    }

    /// <summary>
    /// Category of licensed installable products asked for in IAccountLicenseInfo.
    /// </summary>
    public enum ProductCategory
    {
        Documents_and_Portals
    }

    /// <summary>
    /// Brand version of a licensed installable product.
    /// </summary>
    public enum ProductVersion
    {
        MELRILIXPortal
    }
}
