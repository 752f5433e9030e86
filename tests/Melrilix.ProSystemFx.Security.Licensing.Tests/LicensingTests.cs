/*
 * Tests licence checks and staff licence assignment against WCF services hosted in this process on
 * loopback addresses. LicenceCheckTests hosts a provider that grants nothing and counts calls. It
 * clears the per-user licensing cache before and after each test, so every call count starts from
 * zero. The client handler's checker keeps the answer in that cache, while the server handler's
 * checker asks the service on each query. StaffLicenceAssignmentTests seeds four assignment rows
 * and drives ManipulateStaffAndLicense through listing, assigning, unassigning and saving. Tests
 * in the assembly run one at a time, so two tests never share the fixed ports or the static
 * licensing cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.ServiceModel;
using melrilix.pfx.licensing.datacontracts;
using Melrilix.ProSystemFx.Security.Authorization.License;
using Melrilix.ProSystemFx.Security.Licensing.Proxy;
using Melrilix.ProSystemFx.Security.Principal;
using Melrilix.ProSystemFx.Security.Principal.License;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Melrilix.ProSystemFx.Security.Licensing.Tests
{
    public class LicenceCheckTests : IDisposable
    {
        /// <summary>
        /// This fixed address is reopened for every test in the class.
        /// </summary>
        const string LicenceAddress = "http://127.0.0.1:18754/AccountLicenseProvider.svc";
        readonly RefusingLicenseProvider service = new RefusingLicenseProvider();
        readonly ServiceHost host;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with an empty cache and
        /// a newly opened host.
        /// </summary>
        public LicenceCheckTests()
        {
            MelrilixCacheManager.ClearUserLicensingCache();
            host = StandInHost.Open(service, typeof(IAccountLicenseProviderServiceContract), LicenceAddress);
        }

        public void Dispose()
        {
            host.Close();
            MelrilixCacheManager.ClearUserLicensingCache();
        }

        /// <summary>
        /// Claims returns the type's default for every name, so the handlers find no claim value.
        /// </summary>
        class SignedInUser : PfxIdentity
        {
            public SignedInUser() : base("ann") { }
            public override T Claims<T>(string name) { return default(T); }
        }

        static IPrincipal User()
        {
            return new GenericPrincipal(new SignedInUser(), new string[0]);
        }

        [Fact]
        public void The_client_handler_gives_the_principal_a_checker_that_refuses_what_the_licence_service_does_not_grant()
        {
            // The client handler wraps the identity in a RealPfxPrincipal. All the queries below
            // are refused but cost only one service call, because the first answer is cached.
            var principal = Assert.IsType<RealPfxPrincipal>(new ClientLicensingAuthenticationHandler().Process(User()));

            Assert.False(principal.IsAccountLicensed(WorkProduct.FAM));
            Assert.False(principal.IsAccountLicensed(WorkProduct.FAM, 2024));
            Assert.False(principal.IsUserLicensed(WorkProduct.FAM));
            Assert.False(principal.IsUserLicensed(WorkProduct.FAM, 2024));
            Assert.False(principal.IsEvalAccount());
            Assert.Equal(0, principal.GetAccountLicensedQuantity(WorkProduct.FAM));
            // The year list is empty rather than null here, whereas a principal with no licence
            // checker returns null.
            Assert.Empty(principal.GetAccountLicensedYear(WorkProduct.FAM));
            Assert.Equal(1, service.Calls);
            Assert.True(MelrilixCacheManager.IsLicensingCacheExist());
        }

        [Fact]
        public void The_service_is_asked_once_then_the_session_cache_answers_and_a_foreign_cache_entry_is_replaced()
        {
            // A cache entry of the wrong type goes in first. The checker must ignore it, call the
            // service and overwrite it with a UserAndFirmLicensedProducts.
            MelrilixCacheManager.SaveUserLicensingCache("not a licensing answer");
            var checker = new AccountLicensedProductsDetailsProcessor();
            Assert.False(checker.IsAccountLicensed(WorkProduct.FAM));
            Assert.False(checker.IsInternalAccount());
            Assert.Equal(1, service.Calls);
            Assert.IsType<UserAndFirmLicensedProducts>(MelrilixCacheManager.LoadUserLicensingDetails());

            // A second checker reads the cached answer, so its lists come back empty and the call
            // count stays at 1.
            var next = new AccountLicensedProductsDetailsProcessor();
            Assert.Empty(next.GetAccountLicensedProductList());
            Assert.Empty(next.GetUserLicensedProductList());
            Assert.Empty(next.GetOverlicensedProductInfo());
            // The cached answer lists no products, so FAM has no details.
            Assert.Null(next.GetProductDetails(WorkProduct.FAM));
            Assert.Equal(1, service.Calls);
        }

        [Fact]
        public void A_failed_licence_call_throws_and_leaves_no_licensing_cache()
        {
            // The provider's fault reaches the caller as a FaultException, and no licensing answer
            // is cached.
            service.Unavailable = true;
            Assert.Throws<FaultException>(() => new AccountLicensedProductsDetailsProcessor().IsUserLicensed(WorkProduct.FAM));
            Assert.Equal(1, service.Calls);
            Assert.False(MelrilixCacheManager.IsLicensingCacheExist());
        }

        [Fact]
        public void The_server_handler_asks_the_licence_service_on_every_check_and_refuses()
        {
            // Four queries make four calls and leave no cache, because this checker goes to the
            // service for each query.
            var principal = Assert.IsType<RealPfxPrincipal>(new ServerLicensingAuthenticationHandler().Process(User()));

            Assert.False(principal.IsAccountLicensed(WorkProduct.FAM, 2024));
            Assert.False(principal.IsUserLicensed(WorkProduct.FAM));
            Assert.False(principal.IsEvalAccount());
            Assert.Equal(0, principal.GetAccountLicensedQuantity(WorkProduct.FAM));
            Assert.Equal(4, service.Calls);
            Assert.False(MelrilixCacheManager.IsLicensingCacheExist());
        }
    }

    public class StaffLicenceAssignmentTests : IDisposable
    {
        readonly InMemoryStaffProductAssignment service = new InMemoryStaffProductAssignment();
        readonly ServiceHost host;

        /// <summary>
        /// A row with staff id 0 gets an empty staff Guid. Any other id gets a new Guid on each
        /// call.
        /// </summary>
        static ProductStaffLicenseDetails Row(int staffId, string staff, int productId, string product, int quantity)
        {
            return new ProductStaffLicenseDetails { StaffId = staffId, StaffName = staff, StaffGuid = staffId == 0 ? Guid.Empty : Guid.NewGuid(), ProductId = productId, ProductName = product, Quantity = quantity };
        }

        public StaffLicenceAssignmentTests()
        {
            // Product 5 has 3 licences and product 6 has 1. The staff-0 row lists a product
            // without a holder, and the product-0 row lists staff 2 without a product.
            service.Rows.Add(Row(0, null, 5, "Tax", 3));
            service.Rows.Add(Row(1, "Ann", 5, "Tax", 3));
            service.Rows.Add(Row(2, "Bob", 0, null, 0));
            service.Rows.Add(Row(2, "Bob", 6, "Docs", 1));
            // This class uses its own port and a service with no shared cache.
            host = StandInHost.Open(service, typeof(IStaffProductAssignment), "http://127.0.0.1:18755/StaffProductAssignment.svc");
        }

        public void Dispose()
        {
            host.Close();
        }

        [Fact]
        public void Products_list_their_staff_and_the_licences_left_and_staff_list_their_products()
        {
            // The year string is the same one passed to SetAssignedLicense below.
            var licences = new ManipulateStaffAndLicense("2024");

            var products = licences.GetProductAndStaffs();
            Assert.Equal(new[] { 5, 6 }, products.Select(p => p.ProductId));
            Assert.Equal(new[] { "Ann" }, products[0].Staffs.Select(s => s.StaffName));
            // Available is the quantity minus the holders: 3 − 1 = 2 for product 5 and 1 − 1 = 0
            // for product 6.
            Assert.Equal(2, products[0].Available);
            Assert.Equal(0, products[1].Available);

            var staff = licences.GetStaffAndProducts();
            Assert.Equal(new[] { "Ann", "Bob" }, staff.Select(s => s.StaffName));
            Assert.Equal(new[] { "Docs" }, staff[1].Products.Select(p => p.ProductName));
        }

        [Fact]
        public void Assigning_needs_a_licence_left_unassigning_frees_one_and_only_staff_rows_are_saved()
        {
            var licences = new ManipulateStaffAndLicense("2024");
            var staff = licences.GetStaffAndProducts();
            var products = licences.GetProductAndStaffs();

            // Staff 2 takes product 5, which still has 2 licences, so this succeeds. Staff 1 asks
            // for product 6, which has none left, so nothing changes. Staff 2 then releases
            // product 6.
            licences.AssignProduct(staff[1], products[0]);
            licences.AssignProduct(staff[0], products[1]);
            licences.UnAssignProduct(staff[1], products[1]);
            // Ann holds no Docs licence, so there is nothing to free and no row is added.
            var rows = (List<ProductStaffLicenseDetails>)typeof(ManipulateStaffAndLicense)
                .GetField("objlstProductStaffLicenseDetails", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            // The private field read above is static, so every ManipulateStaffAndLicense in the
            // process shares it. The count shows whether the next call adds a row.
            int count = rows.Count;
            licences.UnAssignProduct(staff[0], products[1]);
            Assert.Equal(count, rows.Count);

            products = licences.GetProductAndStaffs();
            Assert.Equal(new[] { "Ann", "Bob" }, products[0].Staffs.Select(s => s.StaffName));
            Assert.Equal(1, products[0].Available);
            Assert.Empty(products[1].Staffs);
            Assert.Equal(1, products[1].Available);

            // With overwrite true, only rows with a staff member are sent. Staff 2's new product 5
            // is sent, and product 6, now held by no one, is not.
            licences.SetAssignedLicense("2024", true);
            Assert.True(service.LastOverwrite);
            Assert.DoesNotContain(service.LastSaved, r => r.StaffId == 0);
            Assert.Contains(service.LastSaved, r => r.StaffId == 2 && r.ProductId == 5);
            Assert.DoesNotContain(service.LastSaved, r => r.ProductId == 6);
            // Staff read after the save reflect the service's rows, so staff 2 now holds only
            // product 5.
            Assert.Equal(new[] { "Tax" }, licences.GetStaffAndProducts()[1].Products.Select(p => p.ProductName));
        }
    }
}
