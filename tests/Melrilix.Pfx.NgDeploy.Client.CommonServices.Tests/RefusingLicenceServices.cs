/*
 * A WCF service object for the account licence and on-premise account setup contracts in which
 * every operation throws a FaultException and counts it. Its class is single-instance, so one
 * object can serve both endpoints. Refusals then totals the refusals across both contracts, and
 * tests read it to learn how many remote calls reached the service.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using Melrilix.ProSystemFx.Security.Licensing.Common;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.Tests
{
    /// <summary>Stand-in of the remote licence services (account licence info, OP account setup): they refuse every request.</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class RefusingLicenceServices : IAccountLicenseInfo, IOP_AccountSetupServiceContract
    {
        /// <summary>
        /// Incremented once per operation call by Refused. It is a public field so tests can read
        /// it directly, and nothing here resets it.
        /// </summary>
        public int Refusals;

        /// <summary>
        /// Builds and returns the fault rather than throwing it, so every operation, whatever its
        /// return type, can end in throw Refused(). The counter is bumped before the fault is
        /// built.
        /// </summary>
        private FaultException Refused()
        {
            Refusals++;
            return new FaultException("The licence service refuses the request.");
        }

        public bool AccountSetupOnPremise(string AccountNo, string OPDefaultAdminEmailAddress) { throw Refused(); }
        public Dictionary<object, object> GetAccountLicenseInfo(string AccountId) { throw Refused(); }
        public Dictionary<object, object> GetAccountLicenseInfoToUpdate(string AccountId) { throw Refused(); }
        public Dictionary<object, object> GetAccountOPLicenseInfoToUpdate(string AccountId, ProductCategory Category) { throw Refused(); }
        public Collection<melrilix.pfx.licensing.datacontracts._2007._07.AccountLicensedInstallableProductDetails> GetAccountLicensedProducts(ProductCategory Category, string AccountId) { throw Refused(); }
        public int GetMultiSiteAccountInfo(string AccountId) { throw Refused(); }
        public Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> GetUserAccountLicensedWorkProducts() { throw Refused(); }
        public Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> GetLookupWorkProducts() { throw Refused(); }
        public Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> GetAccountLicensedWorkProducts(int AccountID) { throw Refused(); }
    }
}
