/*
 * Hosts an account licence service over WCF whose operations all throw a FaultException with the
 * same message, so client code under test always gets a fault from the remote call. Open starts a
 * basic-HTTP endpoint on the loopback address for a single shared instance and hands the host back
 * to the caller.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using Melrilix.ProSystemFx.Security.Licensing.Common;

namespace Melrilix.Pfx.NGDeploy.Client.Common.Tests
{
    // Stand-in of the remote account licence service: it refuses every request.
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class RefusingAccountLicenseInfo : IAccountLicenseInfo
    {
        public const string Address = "http://127.0.0.1:18790/AccountLicenseInfo.svc";
        /// <summary>
        /// Each call builds a new exception; callers receive it as a SOAP fault.
        /// </summary>
        static FaultException Refused() => new FaultException("The licence service is unavailable.");

        public Dictionary<object, object> GetAccountLicenseInfo(string AccountId) => throw Refused();
        public Dictionary<object, object> GetAccountLicenseInfoToUpdate(string AccountId) => throw Refused();
        public Dictionary<object, object> GetAccountOPLicenseInfoToUpdate(string AccountId, ProductCategory Category) => throw Refused();
        public Collection<melrilix.pfx.licensing.datacontracts._2007._07.AccountLicensedInstallableProductDetails> GetAccountLicensedProducts(ProductCategory Category, string AccountId) => throw Refused();
        public int GetMultiSiteAccountInfo(string AccountId) => throw Refused();
        public Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> GetUserAccountLicensedWorkProducts() => throw Refused();
        public Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> GetLookupWorkProducts() => throw Refused();
        public Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> GetAccountLicensedWorkProducts(int AccountID) => throw Refused();

        /// <summary>
        /// The caller owns the returned host and must close it. Until then it holds the port, so a
        /// second Open in the same process would fail.
        /// </summary>
        public static ServiceHost Open()
        {
            // WCF only accepts an existing service object when InstanceContextMode is Single,
            // which is what the class attribute sets.
            var host = new ServiceHost(new RefusingAccountLicenseInfo());
            host.AddServiceEndpoint(typeof(IAccountLicenseInfo), new BasicHttpBinding(), Address);
            host.Open();
            return host;
        }
    }
}
