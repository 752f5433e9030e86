/*
 * Tests how the current user is found and how permission and licence checks on RealPfxPrincipal
 * behave. On a thread whose principal is a RealPfxPrincipal, PfxUserAccessor.CurrentUser uses that
 * principal. Another principal type outside a service call gives UnrecognizedUserException. Inside
 * a WCF call the user is built from the incoming message headers, and all five sent here are
 * needed. Principal changes run on a separate thread through PrincipalThread, so they cannot reach
 * other tests. PermissionTests give the principal a RecordingChecker to see which authorization
 * context it passes on, and also check the answers given without any checker.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using Melrilix.ProSystemFx.Security;
using Melrilix.ProSystemFx.Security.Authorization.License;
using Melrilix.ProSystemFx.Security.Principal;
using Xunit;

namespace Melrilix.ProSystemFx.Security.Tests
{
    /// <summary>
    /// Tied to RoleAuthorizationContext, so a context given with this permission must be a role
    /// context or one that can be turned into one.
    /// </summary>
    internal sealed class RolePermission : PfxPermission
    {
        public RolePermission() : base(7, "Role.Edit", "edit", typeof(RoleAuthorizationContext), 13, 13001) { }
    }

    /// <summary>
    /// Grants everything and keeps the last context passed to HasPermission.
    /// </summary>
    internal sealed class RecordingChecker : IPermissionChecker
    {
        public PfxAuthorizationContext Seen;
        public bool HasPermission(PfxPermission permission, PfxAuthorizationContext authorizationContext) { Seen = authorizationContext; return true; }
        public bool HasPermissionOnAnyContext(PfxPermission permission) { return true; }
        public bool HasPermissionOnAnyBusinessUnit(PfxPermission permission) { return true; }
        public List<PfxPermissionWithStatus> HasPermissionOnAnyBusinessUnit(List<PfxPermissionWithStatus> permissionList) { return permissionList; }
        public bool HasFirmCustomFieldEditPermission(Guid firmCustomFieldGuid) { return true; }
        public bool HasFirmCustomFieldViewPermission(Guid firmCustomFieldGuid) { return true; }
        public bool IsServerSide { get { return false; } }
    }

    [ServiceContract]
    public interface IWhoAmI
    {
        [OperationContract]
        string WhoAmI();
    }

    public class WhoAmIService : IWhoAmI
    {
        public string WhoAmI()
        {
            try
            {
                PfxUser user = PfxUserAccessor.CurrentUser;
                // Joins the name, the firmguid claim and the licence answer with bars. The headers
                // sent below give bob|F-1|False.
                return user.PfxIdentity.Name + "|" + user.PfxIdentity.Claims<string>("firmguid") + "|" + user.PfxPrincipal.IsAccountLicensed(WorkProduct.TaxNotebook);
            }
            catch (UnrecognizedUserException)
            {
                // Returned as text, so the test sees this case through the channel without a
                // fault.
                return "unrecognized";
            }
        }
    }

    public class CurrentUserTests
    {
        private static RealPfxPrincipal NewPrincipal(string login)
        {
            // The claim dictionary supplies loginname, which becomes the identity's Name.
            return new RealPfxPrincipal(new PfxUserIdentity(new Dictionary<string, object> { { "loginname", login } }), new string[0]);
        }

        [Fact]
        public void Current_user_is_the_sso_principal_of_the_thread()
        {
            PrincipalThread.Run(() =>
            {
                var principal = NewPrincipal("ann");
                Thread.CurrentPrincipal = principal;
                Assert.Same(principal, PfxUserAccessor.CurrentUser.PfxPrincipal);
                Assert.Equal("ann", PfxUserAccessor.CurrentUser.PfxIdentity.Name);
            });
        }

        [Fact]
        public void Without_a_principal_or_a_service_call_the_user_is_unrecognized()
        {
            PrincipalThread.Run(() =>
            {
                // A principal of another type counts as no user outside a service call.
                Thread.CurrentPrincipal = new System.Security.Principal.GenericPrincipal(new System.Security.Principal.GenericIdentity("x"), new string[0]);
                Assert.Throws<UnrecognizedUserException>(() => PfxUserAccessor.CurrentUser);
            });
        }

        [Fact]
        public void Inside_a_service_call_the_user_is_built_from_the_message_headers()
        {
            // The port is picked at run time, so this test needs no fixed address.
            var address = new Uri("http://127.0.0.1:" + FreePort() + "/whoami");
            var host = new ServiceHost(typeof(WhoAmIService));
            host.AddServiceEndpoint(typeof(IWhoAmI), new BasicHttpBinding(), address);
            host.Open();
            try
            {
                var factory = new ChannelFactory<IWhoAmI>(new BasicHttpBinding(), new EndpointAddress(address));
                var channel = factory.CreateChannel();
                var all = new[] { "firmguid", "loginname", "accountnumber", "userguid", "KeyGuid" };
                // With all five headers the user is found. Leaving out only KeyGuid makes the same
                // call unrecognized.
                Assert.Equal("bob|F-1|False", Call(channel, all));
                Assert.Equal("unrecognized", Call(channel, new[] { "firmguid", "loginname", "accountnumber", "userguid" }));
                factory.Close();
            }
            finally
            {
                host.Close();
            }
        }

        private static string Call(IWhoAmI channel, string[] headers)
        {
            // The scope points OperationContext.Current at this channel, so the headers added
            // below go with the next call only.
            using (new OperationContextScope((IContextChannel)channel))
            {
                foreach (var name in headers)
                    OperationContext.Current.OutgoingMessageHeaders.Add(MessageHeader.CreateHeader(name, "", name == "loginname" ? "bob" : name == "firmguid" ? "F-1" : "v"));
                return channel.WhoAmI();
            }
        }

        private static int FreePort()
        {
            // Binding to port 0 makes the system choose a free port. The port is read and released
            // for the service host.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    /// <summary>Runs code on its own thread so that the thread principal set there does not leak.</summary>
    internal static class PrincipalThread
    {
        public static void Run(Action action)
        {
            Exception failure = null;
            // Exceptions, failed asserts included, are caught on the worker and rethrown on the
            // test thread with the original as the inner exception, so the failure reaches xUnit.
            var thread = new Thread(() => { try { action(); } catch (Exception ex) { failure = ex; } });
            thread.Start();
            thread.Join();
            if (failure != null) throw new Exception("failed on worker thread", failure);
        }
    }

    public class PermissionTests
    {
        private static RealPfxPrincipal NewPrincipal()
        {
            return new RealPfxPrincipal(new PfxUserIdentity(new Dictionary<string, object> { { "loginname", "ann" } }), new string[0]);
        }

        [Fact]
        public void A_permission_check_without_a_permission_checker_is_refused()
        {
            var context = AuthorizationContextFactory.GetRoleContext(Guid.Empty, Guid.Empty, Guid.Empty, Guid.Empty, Guid.Empty);
            // With no PermissionChecker set, HasPermission throws instead of answering false.
            Assert.Throws<InvalidOperationException>(() => NewPrincipal().HasPermission(new RolePermission(), context));
        }

        [Fact]
        public void A_client_context_is_converted_to_a_role_context_for_a_role_permission()
        {
            var checker = new RecordingChecker();
            var principal = NewPrincipal();
            principal.PermissionChecker = checker;
            var client = Guid.NewGuid();

            // A client context given with a role permission reaches the checker as a role context
            // that carries the same client Guid.
            Assert.True(principal.HasPermission(new RolePermission(), AuthorizationContextFactory.GetClientContext(client, Guid.Empty, Guid.Empty)));
            var role = Assert.IsType<RoleAuthorizationContext>(checker.Seen);
            Assert.Equal(client, role.ClientGuid);
        }

        [Fact]
        public void A_context_of_the_wrong_type_is_rejected()
        {
            var principal = NewPrincipal();
            principal.PermissionChecker = new RecordingChecker();
            // A firm context cannot be turned into a role context, so HasPermission throws.
            Assert.Throws<UnexpectedAuthorizationContextTypeException>(() =>
                principal.HasPermission(new RolePermission(), AuthorizationContextFactory.GetFirmContext(Guid.NewGuid())));
        }

        [Fact]
        public void Licence_queries_are_refused_without_a_licence_checker()
        {
            // Without a licence checker, the licence queries answer false, 0 or null instead of
            // throwing as HasPermission does.
            var principal = NewPrincipal();
            Assert.False(principal.IsAccountLicensed(WorkProduct.TaxNotebook));
            Assert.False(principal.IsUserLicensed(WorkProduct.TaxNotebook, 2020));
            Assert.Equal(0, principal.GetAccountLicensedQuantity(WorkProduct.TaxNotebook));
            Assert.Null(principal.GetAccountLicensedYear(WorkProduct.TaxNotebook));
            Assert.False(principal.IsEvalAccount());
        }
    }
}
