/*
 * Tests Authentication's session lifecycle while no integrator licence-key file exists. Reflection
 * is used to reach the private pfxSSO client and the PfxSessionGuid and bSessionExpSubscribed
 * fields. A refused PfxLogin must leave the session empty. A session set behind the check can be
 * renewed until log-off or until a renewal with false. With a shortened
 * PfxSSOClass.SessionTimeout, the expiring event must fire before the expired event, and renewal
 * is then refused.
 */
using System;
using System.Reflection;
using System.Threading;
using MELRILIX.Pfx.PSI.ComInterop;
using MELRILIX.Pfx.TPI.SDK.Client.Exception;
using MELRILIX.Pfx.TPI.SDK.Exceptions;
using Xunit;

namespace MELRILIX.Pfx.TPI.SDK.Security.Tests
{
    public class AuthenticationTests
    {
        /// <summary>
        /// Looks up private instance fields by name, so renaming one in Authentication breaks these
        /// tests at run time rather than at compile time.
        /// </summary>
        static FieldInfo Field(string name)
        {
            return typeof(Authentication).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
        }

        /// <summary>
        /// There is no integrator licence-key file, so PfxLogin is refused; the test then sets a session of the
        /// instance's own sign-in client, as a successful login would, and begins behind the check.
        /// </summary>
        static string SessionBehindTheLicenceCheck(Authentication auth)
        {
            Assert.Throws<PSISDKException>(() => auth.PfxLogin(PfxPlatformID.SaaS, "user", "1234", "secret"));
            var sso = (PfxSSOClass)Field("pfxSSO").GetValue(auth);
            string session = sso.Login((int)PfxPlatformID.SaaS, "1234", "user", "secret");
            // The session is written straight into the private field because PfxLogin never got
            // that far. The expiry subscription is then added by hand as well.
            Field("PfxSessionGuid").SetValue(auth, session);
            auth.AddSessionExpSubscription();
            return session;
        }

        [Fact]
        public void LoginIsRefusedWithoutTheIntegratorLicenceKeyFile()
        {
            var auth = new Authentication();
            var refusal = Assert.Throws<PSISDKException>(() => auth.PfxLogin(PfxPlatformID.SaaS, "user", "1234", "secret"));
            Assert.Equal(PSISDKExceptionConstants.Integrator_LicenseKey_File_NotFound, refusal.ErrorCode);
            Assert.Equal(string.Empty, Field("PfxSessionGuid").GetValue(auth));
            Assert.Throws<InvalidPfxSessionException>(() => auth.RenewSession(true));
        }

        [Fact]
        public void RenewsALiveSessionAndNoneAfterLogOffOrAnEndingRenewal()
        {
            var auth = new Authentication();
            string session = SessionBehindTheLicenceCheck(auth);
            auth.RenewSession(true);
            // The platform is recovered from the session string itself.
            Assert.Equal((int)PfxPlatformID.SaaS, Authentication.GetTargetPlatformID(session));

            auth.PfxLogoff();
            Assert.Equal(string.Empty, Field("PfxSessionGuid").GetValue(auth));
            Assert.Throws<InvalidPfxSessionException>(() => auth.RenewSession(true));

            var ended = new Authentication();
            SessionBehindTheLicenceCheck(ended);
            // Renewing with false ends the session, so the next renewal with true is refused.
            ended.RenewSession(false);
            Assert.Throws<InvalidPfxSessionException>(() => ended.RenewSession(true));
        }

        [Fact]
        public void RaisesExpiringThenExpiredAndTheExpiredSessionCannotBeRenewed()
        {
            var old = PfxSSOClass.SessionTimeout;
            // A 600 ms timeout lets both events fire well within the 5 second waits. The setting
            // is static, so it is restored in finally for the other tests.
            PfxSSOClass.SessionTimeout = TimeSpan.FromMilliseconds(600);
            try
            {
                var auth = new Authentication();
                var expiring = new ManualResetEventSlim();
                var expired = new ManualResetEventSlim();
                bool renewRefusedInHandler = false;
                auth.onSessionExpiringEvent += () => expiring.Set();
                auth.onSessionExpiredEvent += () =>
                {
                    // Tries to renew from inside the expired handler, to show that the session is
                    // already unusable when the event is raised.
                    try { auth.RenewSession(true); }
                    catch (InvalidPfxSessionException) { renewRefusedInHandler = true; }
                    expired.Set();
                };
                SessionBehindTheLicenceCheck(auth);

                Assert.True(expiring.Wait(5000));
                Assert.False(expired.IsSet);
                Assert.True(expired.Wait(5000));
                Assert.True(renewRefusedInHandler);
                // After expiry the subscription flag is cleared.
                Assert.False((bool)Field("bSessionExpSubscribed").GetValue(auth));
            }
            finally
            {
                PfxSSOClass.SessionTimeout = old;
            }
        }
    }
}
