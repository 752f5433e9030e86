/*
 * Tests the firm service client under a custom principal. A FirmUser identity answers the firmguid
 * claim with a fixed GUID. A Checker records the permission and context it is asked about and
 * grants or refuses as set. AsUser runs each call on a new thread whose CurrentPrincipal carries
 * both. The first test checks that a refused permission becomes a validation fault and that no
 * call reaches the host. The second checks names filled in from format and address codes.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;
using Melrilix.ProSystemFx.Security;
using Melrilix.ProSystemFx.Security.Authorization.Permissions.FAM.Firm;
using Melrilix.ProSystemFx.Security.Principal;
using MELRILIX.Pfx.MDS.Service.Firm;
using MELRILIX.Pfx.MDS.Service.Proxy;
using Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF;
using Xunit;

namespace MELRILIX.Pfx.MDS.Service.Tests
{
    public class FirmTests
    {
        /// <summary>
        /// One GUID per run, shared by the claim and by the assertion on the authorization context.
        /// </summary>
        static readonly Guid FirmGuid = Guid.NewGuid();

        class FirmUser : PfxIdentity
        {
            public FirmUser() : base("ann") { }
            /// <summary>
            /// Only the claim named firmguid has a value; any other name yields null cast to T.
            /// </summary>
            public override T Claims<T>(string name) { return (T)(object)(name == "firmguid" ? FirmGuid.ToString() : null); }
        }

        class Checker : IPermissionChecker
        {
            public bool Grants;
            public PfxPermission Asked;
            public PfxAuthorizationContext Context;
            /// <summary>
            /// Only this overload stores what it was asked; the other checks just return Grants.
            /// </summary>
            public bool HasPermission(PfxPermission permission, PfxAuthorizationContext context) { Asked = permission; Context = context; return Grants; }
            public bool HasPermissionOnAnyContext(PfxPermission permission) { return Grants; }
            public bool HasPermissionOnAnyBusinessUnit(PfxPermission permission) { return Grants; }
            public List<PfxPermissionWithStatus> HasPermissionOnAnyBusinessUnit(List<PfxPermissionWithStatus> permissionList) { return permissionList; }
            public bool HasFirmCustomFieldEditPermission(Guid firmCustomFieldGuid) { return Grants; }
            public bool HasFirmCustomFieldViewPermission(Guid firmCustomFieldGuid) { return Grants; }
            public bool IsServerSide { get { return false; } }
        }

        /// <summary>
        /// Runs action on its own thread with the test principal. An exception there would not
        /// reach the test, so it is caught, and after Join it is rethrown wrapped, failing the
        /// test.
        /// </summary>
        static void AsUser(Checker checker, Action action)
        {
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    // CurrentPrincipal is set on the new thread only, so the test thread's
                    // principal stays as it was.
                    Thread.CurrentPrincipal = new RealPfxPrincipal(new FirmUser(), new string[0]) { PermissionChecker = checker };
                    action();
                }
                catch (Exception ex) { failure = ex; }
            });
            thread.Start();
            thread.Join();
            if (failure != null) throw new Exception("failed on the user's thread", failure);
        }

        [Fact]
        public void The_email_configuration_is_asked_for_only_with_the_firm_setup_view_permission_on_the_users_firm()
        {
            using (var firm = new StandInService(typeof(FirmService), "http://127.0.0.1:18762/Firm.svc"))
            {
                firm.On("GetEmailConfigDetails", args => new FirmEmailServer());
                var refusing = new Checker();
                AsUser(refusing, () =>
                {
                    // A refusal arrives as a FaultException carrying a ValidationFault whose first
                    // detail message is the code PFXCSD19512.
                    var fault = Assert.Throws<FaultException<ValidationFault>>(() => new FirmServiceClient("Firm").GetEmailConfigDetails());
                    Assert.Equal("PFXCSD19512", fault.Detail.Details[0].Message);
                });
                Assert.Empty(firm.Calls);
                // The refusing checker was asked for the FirmSetupView instance, with a
                // FirmAuthorizationContext for the firm GUID from the claim.
                Assert.Same(FirmSetupView.Instance(), refusing.Asked);
                Assert.Equal(FirmGuid, Assert.IsType<FirmAuthorizationContext>(refusing.Context).FirmGuid);

                // With a granting checker, the same call reaches the host exactly once.
                AsUser(new Checker { Grants = true }, () => Assert.NotNull(new FirmServiceClient("Firm").GetEmailConfigDetails()));
                Assert.Equal(new[] { "GetEmailConfigDetails" }, firm.Calls);
            }
        }

        [Fact]
        public void The_initial_setup_comes_back_with_the_names_of_its_formats_and_office_states()
        {
            // This reuses the previous test's port; each host is disposed at the end of its using
            // block, and tests run one at a time.
            using (var firm = new StandInService(typeof(FirmService), "http://127.0.0.1:18762/Firm.svc"))
            {
                // Phone mask code US is expected to gain its pattern, and a sort-name code of a
                // single space keeps the given name. CA/ON is expected to map to Canada and
                // Ontario.
                firm.On("GetInitialSetup", args => new InitialSetup
                {
                    FirmDefaultSetup = new FirmDefaultSetup { PhoneMaskFormatCd = "US", SortNameFormatCd = " ", SortNameFormatName = "kept" },
                    FirmOffices = new FirmOfficeList { new FirmOffice { OfficeAddress = new BaseAddress { Addresses = new AddressList { new Address { Country = "CA", StateCode = "ON" } } } } }
                });
                var setup = new FirmServiceSIChannel().GetInitialSetup();
                Assert.Equal("(###) ###-####", setup.FirmDefaultSetup.PhoneMaskFormatName);
                Assert.Equal("kept", setup.FirmDefaultSetup.SortNameFormatName);
                var address = setup.FirmOffices[0].OfficeAddress.Addresses[0];
                Assert.Equal("Canada", address.CountryName);
                Assert.Equal("Ontario", address.StateOrRegion);
            }
        }
    }
}
