/*
 * Declares a dispatch-only COM interface for logging in, logging off and renewing a session, with
 * the two session-expiry notifications exposed as parameterless methods rather than events.
 */
using System;
using System.Runtime.InteropServices;

namespace MELRILIX.Pfx.TPI.SDK.Security
{
    [ComVisible(true)]
    [Guid("1D3F4FA5-168D-49e6-B19F-7F343A7D5106")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IAuthentication
    {
        string PfxLogin(MELRILIX.Pfx.TPI.SDK.Security.PfxPlatformID platformID, string UserID, string AccountNumber, string Password);

        void PfxLogoff();

        void RenewSession(bool RenewSession);

        // events
        void onSessionExpiringEvent();

        void onSessionExpiredEvent();
    }
}
