/*
 * Tests AuthenticationManager and its CCW wrapper against two WCF services hosted in-process under
 * the address in the TpiAuthenticationServer app setting. xUnit builds a new instance for each
 * test, so the constructor opens both hosts and Dispose closes them. The sign-in service records
 * the user of each request it refuses, and the session service records the token of each log-off.
 * The tests check that Login and Authenticate are refused and that input checks fail with no
 * request refused by the service. LogOff is driven with a ticket written straight into the
 * manager's private field.
 */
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
            // Both hosts share the configured server prefix and differ only by path; the manager
            // under test is given the same prefix.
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
        public void WithoutTheIntegratorLicenceKeyLoginAndNotificationAreRefused()
        {
            var manager = new AuthenticationManager(server, InstallationType.NotSpecified);
            Assert.Equal("50110", Assert.Throws<PfxValidationException>(() => manager.Login(Credential())).ErrorCode);
            Assert.Equal("50110", Assert.Throws<PfxValidationException>(() => new AuthenticationManager(server, InstallationType.Staging, true).Authenticate("INT-1", "1234", Guid.NewGuid())).ErrorCode);
            var ccw = new CCW.AuthenticationManager();
            ccw.SetAuthenticationManager(server, InstallationType.ClientBased);
            Assert.Throws<PfxValidationException>(() => ccw.Login(Credential()));
            // Refusals are recorded in call order. Login records UserName "ann". Authenticate
            // records "1234", the account number it was given, which the sign-in service records
            // for notification requests. The CCW's Login records "ann" again.
            Assert.Equal(new[] { "ann", "1234", "ann" }, signIn.Refused);
            // A refused Login leaves no ticket behind.
            Assert.Null(manager.AuthenticationTicket);
        }

        [Fact]
        public void RequestsThatCannotBeMadeAreRefusedBeforeTheServer()
        {
            var manager = new AuthenticationManager(server, InstallationType.ClientBased);
            Assert.Throws<PfxValidationException>(() => manager.LogOff());
            // A credential without UserSid and Password fails with 50111. Refused stays empty at
            // the end, so the sign-in service refused no request in this test.
            Assert.Equal("50111", Assert.Throws<PfxValidationException>(() => manager.Login(new NamePasswordCredential { UserName = "ann", AccountNumber = "1234" })).ErrorCode);
            Assert.Equal("50111", Assert.Throws<PfxValidationException>(() => manager.Authenticate("INT-1", "1234", Guid.Empty)).ErrorCode);
            // Nothing listens on loopback port 1, so the call fails with a PfxApplicationException
            // carrying 50402 rather than a validation error.
            Assert.Equal("50402", Assert.Throws<PfxApplicationException>(() => new AuthenticationManager("http://127.0.0.1:1", InstallationType.ClientBased).Login(Credential())).ErrorCode);
            Assert.Empty(signIn.Refused);
        }

        [Fact]
        public void LogOffEndsTheTicketsSessionAtItsServer()
        {
            // A ticket made here: no sign-in succeeds without the integrator licence key.
            var manager = new AuthenticationManager(server, InstallationType.ClientBased);
            // The private field is set directly because no sign-in can succeed here.
            // EndpointAddress points LogOff at the hosted session service, which reads the token
            // from the Security header.
            typeof(AuthenticationManager).GetField("__authenticationTicket", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(manager, new AuthenticationTicket("token-1") { EndpointAddress = server });
            manager.LogOff();
            Assert.Equal(new[] { "token-1" }, session.LoggedOff);
        }
    }
}
