namespace Dalrilia.Model
{
    using MYOB.AccountRight.SDK;
    using MYOB.AccountRight.SDK.Contracts;

    /// <summary>Keeps the MYOB AccountRight OAuth tokens of this session.</summary>
    public class OAuthKeyService : IOAuthKeyService
    {
        public OAuthTokens OAuthResponse { get; set; }
    }
}
