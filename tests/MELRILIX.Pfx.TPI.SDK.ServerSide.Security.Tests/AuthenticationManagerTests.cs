using System;
using System.Configuration;
using System.ServiceModel;
using MELRILIX.Pfx.TPI.SDK.ServerSide.Common;
using MELRILIX.Pfx.TPI.SDK.ServerSide.Utilities;
using Xunit;

namespace MELRILIX.Pfx.TPI.SDK.ServerSide.Security.Tests
{
    public class AuthenticationManagerTests : IDisposable
    {
        readonly string server = ConfigurationManager.AppSettings["TpiAuthenticationServer"];
        readonly StandInSignInService signIn = new StandInSignInService();
        readonly StandInSessionService session = new StandInSessionService();
        readonly ServiceHost signInHost, sessionHost;

        public AuthenticationManagerTests()
        {
            signInHost = new ServiceHost(signIn);
            signInHost.AddServiceEndpoint(typeof(IAnonymousAuthenticationEx), Utility.GetPfxBinding(), server + "/ServerSideSdk/01/AnonymousAuthentication");
            signInHost.Open();
            sessionHost = new ServiceHost(session);
            sessionHost.AddServiceEndpoint(typeof(ISessionService), Utility.GetPfxBinding(), server + "/ServerSideSdk/01/Session");
            sessionHost.Open();
        }

        public void Dispose()
        {
            signInHost.Close();
            sessionHost.Close();
        }

        static NamePasswordCredential Credential(string password = "secret")
        {
            return new NamePasswordCredential { UserName = "ann", UserSid = "S-1-5-21-1", AccountNumber = "1234", Password = password };
        }

        [Fact]
        public void LogsInToATicketAndLogsItOff()
        {
            var manager = new AuthenticationManager(server, InstallationType.NotSpecified);
            manager.Login(Credential());
            var ticket = manager.AuthenticationTicket;
            Assert.Equal("1234\\ann", Utility.GetClaimValue("Name", ticket.Token));
            Assert.Equal(ModeOfAuthentication.Forms, ticket.AuthenticationMode);
            Assert.Equal(ProxyType.FormsAuthentication, ticket.ProxyType);
            Assert.Equal(InstallationType.ClientBased, ticket.InstallationType);
            Assert.Equal(server, ticket.EndpointAddress);

            manager.LogOff();
            Assert.Equal(new[] { ticket.Token }, session.LoggedOff);
        }

        [Fact]
        public void AuthenticatesANotification()
        {
            var manager = new AuthenticationManager(server, InstallationType.Staging, true);
            manager.Authenticate("INT-1", "1234", Guid.NewGuid());
            Assert.Equal("1234", Utility.GetClaimValue("Name", manager.AuthenticationTicket.Token));
            Assert.True(manager.AuthenticationTicket.IsAutoRenewSessionAllowed);
            Assert.Equal(InstallationType.Staging, manager.AuthenticationTicket.InstallationType);
            Assert.Equal("50111", Assert.Throws<PfxValidationException>(() => manager.Authenticate("INT-1", "1234", Guid.Empty)).ErrorCode);
        }

        [Fact]
        public void RefusalsKeepTheEarlierTicket()
        {
            var manager = new AuthenticationManager(server, InstallationType.ClientBased);
            Assert.Throws<PfxValidationException>(() => manager.LogOff());
            Assert.Equal("50111", Assert.Throws<PfxValidationException>(() => manager.Login(new NamePasswordCredential { UserName = "ann", AccountNumber = "1234" })).ErrorCode);

            manager.Login(Credential());
            var ticket = manager.AuthenticationTicket;
            var fault = Assert.Throws<PfxValidationException>(() => manager.Login(Credential("wrong")));
            Assert.Equal("50301", fault.ErrorCode);
            signIn.Mode = "Unknown";
            Assert.Equal("50402", Assert.Throws<PfxApplicationException>(() => manager.Login(Credential())).ErrorCode);
            Assert.Same(ticket, manager.AuthenticationTicket);
            Assert.Equal("50402", Assert.Throws<PfxApplicationException>(() => new AuthenticationManager("http://127.0.0.1:1", InstallationType.ClientBased).Login(Credential())).ErrorCode);
        }

        [Fact]
        public void TheCcwLogsInAndOff()
        {
            var manager = new CCW.AuthenticationManager();
            manager.SetAuthenticationManager(server, InstallationType.ClientBased);
            manager.Login(Credential());
            Assert.Equal("Forms", Utility.GetClaimValue("AuthenticationMode", manager.AuthenticationTicket.Token));
            manager.LogOff();
            Assert.Single(session.LoggedOff);
        }
    }
}
