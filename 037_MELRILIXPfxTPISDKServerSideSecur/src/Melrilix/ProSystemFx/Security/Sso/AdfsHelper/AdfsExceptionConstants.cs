namespace Melrilix.ProSystemFx.Security.Sso.AdfsHelper
{
    /// <summary>Codes of AdfsFailedException; the Culture.Resource texts are keyed by their numbers.</summary>
    public enum AdfsExceptionConstants
    {
        AdfsAuthenticationFailed = 1
    }
}
