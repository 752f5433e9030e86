/*
 * Exercises the add-in's sign-in pieces: the reference-counted log-off of AuthenticationService,
 * the credential cache file, the endpoint behavior that puts sign-in headers on WCF calls, and pod
 * lookup through StandInRoutingService. EchoService is a local WCF service that returns the
 * headers it received, so a client call shows exactly what the behavior added. The class is in the
 * "Add-in framework" collection, so xUnit runs it one test at a time with the other classes there,
 * which share static state such as the credential cache and Main.AuthenticationService.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Melrilix.Pfx.OfficeAddin.Core.Library.Authentication;
using Melrilix.Pfx.OfficeAddin.Library.Authentication;
using MELRILIX.Pfx.TPI.SDK.ServerSide.Common;
using Xunit;

namespace Melrilix.Pfx.OfficeAddin.Tests
{
    [ServiceContract]
    public interface IEchoService
    {
        [OperationContract]
        string Echo();
    }

    /// <summary>A service the add-in calls: it answers with the sign-in headers it was sent.</summary>
    public class EchoService : IEchoService
    {
        public string Echo()
        {
            var headers = OperationContext.Current.IncomingMessageHeaders;
            // GetHeader with an empty namespace reads each header by its bare name. The reply
            // joins KeyGuid and Security with a bar, so one string checks both.
            return headers.GetHeader<Guid>("KeyGuid", string.Empty) + "|" + headers.GetHeader<string>("Security", string.Empty);
        }
    }

    [Collection("Add-in framework")]
    public class AuthenticationTests
    {
        [Fact]
        public void LogOffWaitsForTheLastReferenceAndHappensOnce()
        {
            // Sign-in itself stops at the integrator licence here, so the test begins with a signed-in service.
            var service = new AuthenticationService();
            // Setting the private flag by reflection replaces sign-in.
            typeof(AuthenticationService).GetField("_isAuthenticated", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(service, true);
            int logOffs = 0;
            service.LogOffCompleted += (s, e) => logOffs++;

            // Trace: AddRef holds one reference, so LogOff stays pending and no event fires.
            // RemoveRef drops the count to zero and the pending log-off runs once. A later
            // AddRef/RemoveRef pair, and LogOff while signed out, raise nothing more.
            service.AddRef();
            service.LogOff();
            Assert.Equal(0, logOffs);
            Assert.True(service.IsAuthenticated);
            service.RemoveRef();
            Assert.Equal(1, logOffs);
            Assert.False(service.IsAuthenticated);
            service.AddRef();
            service.RemoveRef();
            service.LogOff();
            Assert.Equal(1, logOffs);
        }

        [Fact]
        public void CredentialsAreCachedEncryptedReadBackAndCleared()
        {
            // The test reads the cache file directly to check what is stored on disk.
            var file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Document", "CredentialCache.Xml");
            // Starting from no cache makes HasCredentialsAvailable false whatever earlier runs
            // left behind.
            OfficeAddinCredentialCache.ClearCredentialCache();
            Assert.False(OfficeAddinCredentialCache.HasCredentialsAvailable());

            OfficeAddinCredentialCache.SaveCredentials(new NamePasswordCredential { UserName = "jdoe", AccountNumber = "1001", Password = "s3cret" });
            Assert.True(OfficeAddinCredentialCache.HasCredentialsAvailable());
            // The password must not appear as plain text in the file.
            Assert.DoesNotContain("s3cret", File.ReadAllText(file));
            var read = OfficeAddinCredentialCache.GetCredentials();
            Assert.Equal(new[] { "jdoe", "1001", "s3cret" }, new[] { read.UserName, read.AccountNumber, read.Password });

            // A cache written as plain XML is still read.
            File.WriteAllText(file, "<Credential><AccountId>2002</AccountId><UserId>asmith</UserId><Password>pw</Password></Credential>");
            Assert.Equal("asmith", OfficeAddinCredentialCache.GetCredentials().UserName);

            OfficeAddinCredentialCache.ClearCredentialCache();
            // Clearing deletes the file. Reading afterwards gives credentials with a null UserName
            // rather than null itself.
            Assert.False(File.Exists(file));
            Assert.Null(OfficeAddinCredentialCache.GetCredentials().UserName);
        }

        [Fact]
        public void EveryCallCarriesTheTicketsSignInHeaders()
        {
            var keyGuid = Guid.NewGuid();
            // A minimal assertion carrying only the KeyGuid attribute. The expected answer shows
            // that its value goes in the KeyGuid header and the whole token goes in the Security
            // header.
            string token = "<Assertion><AttributeStatement><Attribute AttributeName='KeyGuid'><AttributeValue>" + keyGuid + "</AttributeValue></Attribute></AttributeStatement></Assertion>";
            OfficeAddinCredentialCache.Initialize(new AuthenticationTicket(token));

            // A fixed loopback port, shared by the host and the client.
            var address = new Uri("http://127.0.0.1:48532/echo");
            using (var host = new ServiceHost(typeof(EchoService), address))
            {
                host.AddServiceEndpoint(typeof(IEchoService), new BasicHttpBinding(), string.Empty);
                host.Open();
                var factory = new ChannelFactory<IEchoService>(new BasicHttpBinding(), new EndpointAddress(address));
                // The behavior goes on the client endpoint only, so every header the echo returns
                // was added by it.
                factory.Endpoint.Behaviors.Add(new OfficeAddinEndPointBehavior());
                var answer = factory.CreateChannel().Echo();
                factory.Close();
                Assert.Equal(keyGuid + "|" + token, answer);
            }
        }

        [Fact]
        public void APodChangeIsSeenThroughTheRoutingService()
        {
            using (var routing = new StandInRoutingService())
            {
                // The routing service reports pod z002 for account 1001.
                routing.PodByAccount["1001"] = "z002";
                string pod = "z001";
                // A different pod returns true and writes the new pod back through ref. Asking
                // again with the updated value returns false.
                Assert.True(PodHelper.IsPodChanged("1001", ref pod));
                Assert.Equal("z002", pod);
                Assert.False(PodHelper.IsPodChanged("1001", ref pod));
                // An account the service does not know keeps the current pod.
                Assert.False(PodHelper.IsPodChanged("9999", ref pod));
                Assert.Equal("z002", pod);
                // A null account returns false as well.
                Assert.False(PodHelper.IsPodChanged(null, ref pod));
            }
        }
    }
}
