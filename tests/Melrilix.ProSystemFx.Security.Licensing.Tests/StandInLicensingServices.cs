// Stand-ins for the licensing services, which are not here, hosted by the tests on 127.0.0.1.
// The licence provider always refuses: it reports no licensed product for the account or the user,
// or, when a test marks it unavailable, answers with a fault.
// The staff-product assignment keeps the assignment rows in memory.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using melrilix.pfx.licensing.datacontracts;

namespace Melrilix.ProSystemFx.Security.Licensing.Tests
{
    /// <summary>
    /// Single instance mode lets ServiceHost serve this very object, so tests read Calls and set
    /// Unavailable on the instance the host uses.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class RefusingLicenseProvider : IAccountLicenseProviderServiceContract
    {
        /// <summary>
        /// Raised by every operation, including a call that then faults.
        /// </summary>
        public int Calls;
        public bool Unavailable;

        public Collection<AccountLicensedProductsDetails> GetUserAccountLicensedWorkProducts()
        {
            Calls++;
            return new Collection<AccountLicensedProductsDetails>();
        }

        public Collection<AccountLicensedProductsDetails> GetLookupWorkProducts()
        {
            Calls++;
            return new Collection<AccountLicensedProductsDetails>();
        }

        public Collection<AccountLicensedProductsDetails> GetAccountLicensedWorkProducts(int AccountID)
        {
            Calls++;
            return new Collection<AccountLicensedProductsDetails>();
        }

        /// <summary>
        /// Only this operation checks Unavailable. The count rises before the fault, so a failed
        /// call still counts once.
        /// </summary>
        public UserAndFirmLicensedProducts GetUserFirmAndOverLicensedProductInfo()
        {
            Calls++;
            if (Unavailable)
                throw new FaultException("The licence service is unavailable.");
            // Both collections are empty rather than null, so callers see no licensed and no
            // overlicensed product.
            return new UserAndFirmLicensedProducts
            {
                AccountLicensedProductsDetails = new Collection<AccountLicensedProductsDetails>(),
                OverlicensedProductInfo = new Collection<OverlicensedProductInfo>()
            };
        }
    }

    /// <summary>
    /// Also single instance, so Rows, LastSaved and LastOverwrite are the lists the tests seed and
    /// inspect.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class InMemoryStaffProductAssignment : IStaffProductAssignment
    {
        public List<ProductStaffLicenseDetails> Rows = new List<ProductStaffLicenseDetails>();
        public List<ProductStaffLicenseDetails> LastSaved;
        public bool? LastOverwrite;

        public Collection<ProductStaffLicenseDetails> GetStaffProductAssignment()
        {
            return new Collection<ProductStaffLicenseDetails>(Rows);
        }

        public Collection<ProductStaffLicenseDetails> SetStaffProductAssignment(Collection<ProductStaffLicenseDetails> objProductStaffLicenseDetails, bool Overwrite)
        {
            // Records what the client sent and the flag it used, for the tests to inspect.
            LastSaved = objProductStaffLicenseDetails.ToList();
            LastOverwrite = Overwrite;
            if (Overwrite)
                Rows.RemoveAll(r => r.StaffId > 0);
            // A saved row is added only if no remaining row has the same staff and product pair,
            // so saving twice adds no duplicates.
            foreach (var row in LastSaved)
                if (!Rows.Any(o => o.StaffId == row.StaffId && o.ProductId == row.ProductId))
                    Rows.Add(row);
            return new Collection<ProductStaffLicenseDetails>(Rows);
        }
    }

    internal static class StandInHost
    {
        /// <summary>
        /// Opens a BasicHttpBinding endpoint for the given object and contract at address. The
        /// caller must close the returned host.
        /// </summary>
        public static ServiceHost Open(object service, Type contract, string address)
        {
            var host = new ServiceHost(service);
            host.AddServiceEndpoint(contract, new BasicHttpBinding(), new Uri(address));
            host.Open();
            return host;
        }
    }
}
