// Stand-in for the MYOB AccountRight API SDK (not served): its configuration, credential,
// company-file and general-ledger contracts, with the members the Dalrilia code calls.
namespace MYOB.AccountRight.SDK
{
    /// <summary>Where the AccountRight API is and the developer key that signs in to it.</summary>
    public interface IApiConfiguration
    {
        string ClientId { get; }

        string ClientSecret { get; }

        string RedirectUrl { get; }

        string ApiBaseUrl { get; }
    }

    public class ApiConfiguration : IApiConfiguration
    {
        public ApiConfiguration(string apiBaseUrl)
        {
            ApiBaseUrl = apiBaseUrl;
        }

        public ApiConfiguration(string clientId, string clientSecret, string redirectUrl, string apiBaseUrl, bool useCloud = true)
        {
            ClientId = clientId;
            ClientSecret = clientSecret;
            RedirectUrl = redirectUrl;
            ApiBaseUrl = apiBaseUrl;
        }

        public string ClientId { get; private set; }

        public string ClientSecret { get; private set; }

        public string RedirectUrl { get; private set; }

        public string ApiBaseUrl { get; private set; }
    }

    public interface ICompanyFileCredentials
    {
        string Username { get; }

        string Password { get; }
    }

    public class CompanyFileCredentials : ICompanyFileCredentials
    {
        public CompanyFileCredentials(string username, string password)
        {
            Username = username;
            Password = password;
        }

        public string Username { get; private set; }

        public string Password { get; private set; }
    }
}

namespace MYOB.AccountRight.SDK.Contracts
{
    using System;

    public class CompanyFile
    {
        public string Name { get; set; }

        public Uri Uri { get; set; }

        public string LibraryPath { get; set; }
    }

    /// <summary>The OAuth tokens of a sign-in.</summary>
    public class OAuthTokens
    {
        public string AccessToken { get; set; }

        public DateTime ExpiresAt { get; set; }

        public bool HasExpired
        {
            get { return DateTime.UtcNow >= ExpiresAt; }
        }
    }
}

namespace MYOB.AccountRight.SDK.Contracts.Version2
{
    using System.Collections.Generic;

    /// <summary>One page of a range request.</summary>
    public class PagedCollection<T>
    {
        public T[] Items { get; set; }

        /// <summary>The total number of items that match the request.</summary>
        public long? Count { get; set; }
    }
}

namespace MYOB.AccountRight.SDK.Contracts.Version2.GeneralLedger
{
    using System;

    public enum AccountType
    {
        Bank,
        AccountReceivable,
        OtherCurrentAsset,
        FixedAssets,
        OtherAsset,
        CreditCard,
        AccountsPayable,
        OtherCurrentLiability,
        LongTermLiability,
        OtherLiability,
        Equity,
        Income,
        CostOfSales,
        Expense,
        OtherIncome,
        OtherExpense,
    }

    public class AccountLink
    {
        public Guid UID { get; set; }

        public string Name { get; set; }

        public string DisplayID { get; set; }
    }

    public partial class Account
    {
        public Guid UID { get; set; }

        public string Name { get; set; }

        public string DisplayID { get; set; }

        public AccountType Type { get; set; }

        public bool IsActive { get; set; }

        public decimal CurrentBalance { get; set; }
    }

    /// <summary>An account's activity in one month.</summary>
    public class AccountRegister
    {
        public AccountLink Account { get; set; }

        public int Year { get; set; }

        public int Month { get; set; }

        public decimal Activity { get; set; }

        public decimal? AdjustmentsActivity { get; set; }
    }
}

namespace MYOB.AccountRight.SDK.Contracts.Version2.Sale
{
    using System;

    public class Invoice
    {
        public Guid UID { get; set; }

        public string Number { get; set; }
    }
}
