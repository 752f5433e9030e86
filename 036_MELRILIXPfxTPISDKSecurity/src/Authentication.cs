using System;
using System.Linq;
using System.Runtime.InteropServices;
using MELRILIX.Pfx.PSI.ComInterop;
using MELRILIX.Pfx.TPI.SDK.Common;
using MELRILIX.Pfx.TPI.SDK.Exceptions;
using MELRILIX.Pfx.TPI.SDK.Client.Exception;
using MELRILIX.Pfx.TPI.SDK.Client;
using System.Threading;
using System.Diagnostics.CodeAnalysis;

namespace MELRILIX.Pfx.TPI.SDK.Security
{
    /// <summary>
    /// Provides methods for making authentication calls.
    /// </summary>    
    [Guid("3A820A07-683C-447b-9FD1-72EB9751B669")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public partial class Authentication
    {
        /// <summary>
        /// This is the Session Guid value returned by Sign-on PSI.
        /// </summary>
        private string PfxSessionGuid = string.Empty;

        private PfxSSOClass pfxSSO;

        private bool bSessionExpSubscribed = false;

        /// <summary>
        /// If this value is false, then there is a valid Pfx session alive. 
        /// </summary>
        private bool bSessionExpired = true;

        public delegate void OnSessionExpiringDelegate();

        public delegate void OnSessionExpiredDelegate();

        [SuppressMessage("Microsoft.Design", "CA1009:DeclareEventHandlersCorrectly")]
        public event OnSessionExpiringDelegate onSessionExpiringEvent;

        [SuppressMessage("Microsoft.Design", "CA1009:DeclareEventHandlersCorrectly")]
        public event OnSessionExpiredDelegate onSessionExpiredEvent;

        public Authentication()
        {
        }

        /// <summary>
        /// This methods handles the PfxSessionExpiringEvent encapsulated within the PfxSSOClass. 
        /// </summary>
        private void pfxSSO_PfxSessionExpiringEvent(int SourcePlatFormID)
        {
            // The COM event is answered on a new thread so subscriber handlers do not run on the
            // COM callback thread; callers should expect the event on a worker thread.
            Thread SessionExpThread = new Thread(new ThreadStart(SessionExpiringThreadRun));
            SessionExpThread.Start();
        }

        /// <summary>
        /// This methods handles the PfxSessionExpiredEvent encapsulated within the PfxSSOClass. 
        /// </summary>
        private void pfxSSO_PfxSessionExpiredEvent(int SourcePlatFormID)
        {
            // Expiry handling runs on its own thread, so the flag and subscription change after
            // this handler has already returned.
            Thread SessionExpThread = new Thread(new ThreadStart(SessionExpiredThreadRun));
            SessionExpThread.Start();
        }

        /// <summary>
        /// This method makes a call to the session expiring event handler. 
        /// </summary>
        private void SessionExpiringThreadRun()
        {
            // raise the event for calling class
            if (onSessionExpiringEvent != null)
                onSessionExpiringEvent();
        }

        /// <summary>
        /// This method makes a call to the session expired event handler and will mark bSessionExpired flag to true and
        /// remove the event subscription for PfxSessionExpired and PfxSessionExpiring events.
        /// </summary>
        private void SessionExpiredThreadRun()
        {
            // The flag is set before subscribers are told, so a handler that calls RenewSession
            // gets InvalidPfxSessionException instead of renewing a dead session.
            bSessionExpired = true;
            RemoveSessionExpSubscription();
            // raise the event for calling class
            if (onSessionExpiredEvent != null)
                onSessionExpiredEvent();
        }

        /// <summary>
        /// Uses a fresh COM object and not the logged-in one, so it works without a prior login on
        /// this instance.
        /// </summary>
        public static int GetTargetPlatformID(string SessionGuid)
        {
            PfxSSOClass pfxSSo = new PfxSSOClass();
            return pfxSSo.GetTargetPlatformID(SessionGuid);
        }

        /// <summary>
        /// This method is used to renew a Pfx session. The session can then be continued by the client app.
        /// If RenewSession is false, the session expires right away.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes")]
        public void RenewSession(bool RenewSession)
        {
            // Session type 0 is the same value passed to Logoff.
            int SessionType = 0;
            // A session that has expired or been logged off cannot be renewed; the caller must log
            // in again.
            if (bSessionExpired)
                throw new InvalidPfxSessionException("Pfx session expired. Please login again.");

            if (RenewSession)
            {
                pfxSSO.RenewSession(SessionType, 1, PfxSessionGuid);
            }
            else
            {
                // Passing 0 ends the session at once, so the local state is cleared to match.
                pfxSSO.RenewSession(SessionType, 0, PfxSessionGuid);
                RemoveSessionExpSubscription();
                MarkSessionComplete();
            }
        }

        /// <summary>
        /// This method is used to login user with the given platform, user id, account number and password.
        /// This method returns the SessionGuid and stores it in memory. All calls need to
        /// pass the same session guid.
        /// </summary>
        public string PfxLogin(PfxPlatformID platformID, string UserID, string AccountNumber, string Password)
        {
            try
            {
                if (pfxSSO == null)
                {
                    // The COM object is reused across logins on this instance and only dropped by
                    // PfxLogoff.
                    pfxSSO = new PfxSSOClass();            
                }

                int pltFormID = (int)platformID;
                // The licence key is read before Login, so a missing or empty key fails without
                // opening a session.
                string IntegratorInfo = GetIntegratorInfo();

                PfxSessionGuid = pfxSSO.Login(pltFormID, AccountNumber, UserID, Password);
                // Subscription comes before the key is set so expiry events are not missed once
                // the session exists.
                AddSessionExpSubscription();
                // The key can only be set after Login, because it is tied to the returned session
                // guid.
                SetIntergratorKey(IntegratorInfo);
                return PfxSessionGuid;
            }
            catch (PSISDKException) { throw; }
            catch (Exception e)
            {
                // Any other failure, including COM errors, is wrapped so callers only see
                // PSISDKException.
                PSISDKException pSDkException = new PSISDKException(PSISDKExceptionConstants.Authentication_Login_Failed, e);
                throw pSDkException;
            }
        }

        /// <summary>
        /// This method allows for signing off the current logged in user. 
        /// </summary>
        public void PfxLogoff()
        {
            try
            {
                // An empty guid means no live session, so the remote logoff is skipped but local
                // cleanup still runs.
                int SessionType = 0;
                // call logoff only if the session is still active
                if(!string.IsNullOrEmpty(PfxSessionGuid))
                    pfxSSO.Logoff(SessionType, PfxSessionGuid);
                
                // signed off - can remove the session expiry events from the psi com client
                RemoveSessionExpSubscription();                
                // Local state is cleared even when there was nothing to log off, which makes
                // repeated calls harmless.
                MarkSessionComplete();

                if (pfxSSO != null)
                {
                    // Dropping the reference makes the next PfxLogin build a new COM object.
                    pfxSSO = null;
                }
            }
            catch (PSISDKException) { throw; }
            catch (Exception e)
            {
                PSISDKException pSDkException = new PSISDKException(PSISDKExceptionConstants.Authentication_Logoff_Failed, e);
                throw pSDkException;
            }
        }

        /// <summary>
        /// Once the session is logged off or expired, the Guid is cleared out and is
        /// marked with an expired flag.
        /// </summary>
        private void MarkSessionComplete()
        {
            this.PfxSessionGuid = string.Empty;
            this.bSessionExpired = true;
        }

        /// <summary>
        /// This method is required in order to make call to any PSI methods. Updates the intergrator key in the
        /// psi com object with the key provided to the integrator.
        /// Must be called after Login method or any other PSI method returns that contains SessionGuid.
        /// </summary>
        private void SetIntergratorKey(string intergratorInfo)
        {
            pfxSSO.SetIntegratorKey(PfxSessionGuid, intergratorInfo);
        }

        /// <summary>
        /// This method gets the integrator information from the License key.
        /// </summary>
        private string GetIntegratorInfo()
        {
            string IntegratorInfo = Utilities.GetIntegratorInfo();
            if (string.IsNullOrEmpty(IntegratorInfo))
            {
                // A null or empty result is treated as a missing licence key file.
                throw new PSISDKException(PSISDKExceptionConstants.Integrator_LicenseKey_File_NotFound);
            }
            else
            {
                // The deserialised object only serves to check that it holds a key; the raw string
                // is what is passed on.
                IntegratorInfo intInfoObj = Utilities.Deserialize<IntegratorInfo>(IntegratorInfo);
                if (String.IsNullOrEmpty(intInfoObj.IntegratorKey))
                {
                    throw new PSISDKException(PSISDKExceptionConstants.Integrator_LicenseKey_EmptyOrNull);
                }
            }
            return IntegratorInfo;
        }
    }
}
