// Stand-in for the MYOB AccountRight API SDK services (not served). The AccountRight cloud and
// the local API are not here: sign-in and every range request fail with a WebException, handed
// to the error callback or thrown.
namespace MYOB.AccountRight.SDK
{
    using System;
    using System.Net;
    using MYOB.AccountRight.SDK.Contracts;

    public interface IOAuthKeyService
    {
        OAuthTokens OAuthResponse { get; set; }
    }

    internal static class Unreachable
    {
        public static WebException Error(string what)
        {
            return new WebException("The MYOB AccountRight API is not reachable (" + what + ").", WebExceptionStatus.ConnectFailure);
        }
    }
}

namespace MYOB.AccountRight.SDK.Services
{
    using System;
    using System.Net;
    using MYOB.AccountRight.SDK.Contracts;
    using MYOB.AccountRight.SDK.Contracts.Version2;

    public interface IReadableRangeService<T>
    {
        void GetRange(Action<HttpStatusCode, T[]> onComplete, Action<Uri, Exception> onError);

        PagedCollection<T> GetRange(CompanyFile companyFile, string queryString, ICompanyFileCredentials credentials);

        void GetRange(CompanyFile companyFile, string queryString, ICompanyFileCredentials credentials, Action<HttpStatusCode, PagedCollection<T>> onComplete, Action<Uri, Exception> onError);
    }

    /// <summary>Reads ranges of one kind of resource from the API.</summary>
    public abstract class ServiceBase<T> : IReadableRangeService<T>
    {
        /// <summary>
        /// The webRequestFactory argument is dropped, though the SDK's services build their HTTP
        /// requests through such a factory.
        /// </summary>
        protected ServiceBase(IApiConfiguration configuration, IWebRequestFactory webRequestFactory = null, IOAuthKeyService keyService = null)
        {
            Configuration = configuration;
            KeyService = keyService;
        }

        public IApiConfiguration Configuration { get; private set; }

        public IOAuthKeyService KeyService { get; private set; }

        public void GetRange(Action<HttpStatusCode, T[]> onComplete, Action<Uri, Exception> onError)
        {
            // No request is sent and onComplete is never called, whereas in the SDK a successful
            // call hands the status and items to onComplete.
            onError(new Uri(Configuration.ApiBaseUrl), Unreachable.Error(Configuration.ApiBaseUrl));
        }

        public PagedCollection<T> GetRange(CompanyFile companyFile, string queryString, ICompanyFileCredentials credentials)
        {
            throw Unreachable.Error(companyFile.Uri + "?" + queryString);
        }

        public void GetRange(CompanyFile companyFile, string queryString, ICompanyFileCredentials credentials, Action<HttpStatusCode, PagedCollection<T>> onComplete, Action<Uri, Exception> onError)
        {
            onError(companyFile.Uri, Unreachable.Error(companyFile.Uri + "?" + queryString));
        }
    }

    public interface IWebRequestFactory
    {
    }

    public class CompanyFileService : ServiceBase<CompanyFile>
    {
        public CompanyFileService(IApiConfiguration configuration, IWebRequestFactory webRequestFactory = null, IOAuthKeyService keyService = null)
            : base(configuration, webRequestFactory, keyService)
        {
        }
    }

    /// <summary>Swaps an authorisation code for tokens.</summary>
    public class OAuthService
    {
        private readonly IApiConfiguration configuration;

        public OAuthService(IApiConfiguration configuration)
        {
            this.configuration = configuration;
        }

        public OAuthTokens GetTokens(string code)
        {
            // The code is never sent to the OAuth server, as the SDK's call does to obtain tokens;
            // the client id only goes into the exception text.
            throw Unreachable.Error("OAuth sign-in for " + configuration.ClientId);
        }
    }
}

namespace MYOB.AccountRight.SDK.Services.GeneralLedger
{
    using MYOB.AccountRight.SDK.Contracts.Version2.GeneralLedger;

    public class AccountService : MYOB.AccountRight.SDK.Services.ServiceBase<Account>
    {
        public AccountService(IApiConfiguration configuration, MYOB.AccountRight.SDK.Services.IWebRequestFactory webRequestFactory = null, IOAuthKeyService keyService = null)
            : base(configuration, webRequestFactory, keyService)
        {
        }
    }

    public class AccountRegisterService : MYOB.AccountRight.SDK.Services.ServiceBase<AccountRegister>
    {
        public AccountRegisterService(IApiConfiguration configuration, MYOB.AccountRight.SDK.Services.IWebRequestFactory webRequestFactory = null, IOAuthKeyService keyService = null)
            : base(configuration, webRequestFactory, keyService)
        {
        }
    }
}

namespace MYOB.AccountRight.SDK.Services.Sale
{
    using MYOB.AccountRight.SDK.Contracts.Version2.Sale;

    public class InvoiceService : MYOB.AccountRight.SDK.Services.ServiceBase<Invoice>
    {
        public InvoiceService(IApiConfiguration configuration, MYOB.AccountRight.SDK.Services.IWebRequestFactory webRequestFactory = null, IOAuthKeyService keyService = null)
            : base(configuration, webRequestFactory, keyService)
        {
        }
    }
}

namespace MYOB.AccountRight.SDK.Contracts.Sale
{
    /// <summary>Sale contracts of the first API version; the code imports the namespace only.</summary>
    public enum InvoiceLayoutType
    {
        Item,
        Service,
    }
}
