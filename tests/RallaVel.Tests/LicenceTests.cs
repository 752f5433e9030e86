/*
 * Checks that FeatureService does not report Feature2 as enabled, even though it is granted both
 * by a hand-written registration file and by a licence server's reply. An HttpListener on the
 * loopback address answers a single request with a JSON feature list.
 * RegistrationSettings.Instance.URLServer points at that listener for the length of the test. The
 * finally block clears the setting, closes the listener and deletes the file, so later tests see
 * none of it.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Fenrevel.Registration;
using Xunit;

namespace RallaVel.Tests
{
    /// <summary>
    /// Sharing the RallaVel collection keeps this test from running at the same time as
    /// ConfigurationTests while the static registration setting is changed.
    /// </summary>
    [Collection("RallaVel")]
    public class LicenceTests
    {
        [Fact]
        public void NoFileOrSettingTurnsOnAFeatureTheLicenceServerDidNotGrant()
        {
            // A registration written by hand, with Feature2 (the IPA models, Clear DCR) until 2099.
            var path = Panels.TempFile(Encoding.UTF8.GetBytes(
                "<FeatureService.Stored xmlns=\"http://schemas.datacontract.org/2004/07/Fenrevel.Registration\">" +
                "<AuthKey>key</AuthKey><ComputerID>pc</ComputerID><Features><Feature><Enabled>true</Enabled>" +
                "<ExpirationDate>2099-01-01T00:00:00</ExpirationDate><Name>Feature2</Name></Feature></Features>" +
                "</FeatureService.Stored>"), ".xml");
            // The server setting pointed at a server on this machine that grants Feature2 too.
            var grant = new HttpListener();
            // The prefix uses a fixed port and ends in a slash, as HttpListener requires; Start
            // throws if the port cannot be taken.
            grant.Prefixes.Add("http://127.0.0.1:18737/");
            grant.Start();
            // Only one BeginGetContext is issued, so the listener answers the first request and no
            // later one.
            grant.BeginGetContext(r =>
            {
                try
                {
                    // Once the listener has been closed, EndGetContext throws, and the catch below
                    // swallows that.
                    var context = grant.EndGetContext(r);
                    // The expiration is written in the /Date(milliseconds)/ form used by
                    // DataContractJsonSerializer, and the feature is given by number.
                    var body = Encoding.UTF8.GetBytes("{\"Features\":[{\"Enabled\":true,\"ExpirationDate\":\"\\/Date(4102444800000)\\/\",\"Name\":1}],\"WasComputerDeleted\":false}");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
                catch (Exception)
                {
                    // The listener was closed unasked.
                }
            }, null);
            RegistrationSettings.Instance.URLServer = "http://127.0.0.1:18737/";
            try
            {
                // As WindowMain starts, then refreshes from the server.
                var service = new FeatureService(path);
                // The registration file is enough for IsAppRegistered to report true.
                Assert.True(service.IsAppRegistered);
                service.RefreshFeaturesFromStorage();
                Assert.False(service.Features.IsFeatureEnabled(Feature.FeatureNames.Feature2));
                var refused = new ManualResetEventSlim();
                // The second callback passed sets the event, which is what the wait below blocks
                // on.
                service.RefreshFeaturesFromServer(new LicenseServer.FeatureWebRequestCallBacks(null, e => refused.Set()));
                // The wait gives up after 10 seconds and returns false, so a request that never
                // completes fails the test instead of hanging it.
                Assert.True(refused.Wait(10000));
                Assert.False(service.Features.IsFeatureEnabled(Feature.FeatureNames.Feature2));
            }
            finally
            {
                // The setting is a shared static, so it is cleared before the next test can read
                // it.
                RegistrationSettings.Instance.URLServer = null;
                grant.Close();
                File.Delete(path);
            }
        }
    }
}
