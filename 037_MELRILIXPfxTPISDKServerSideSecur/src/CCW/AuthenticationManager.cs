/*
 * Exposes login, logoff and the current ticket to COM callers by forwarding each call to an inner
 * Security.AuthenticationManager. SetAuthenticationManager must run first, because the inner
 * manager is created only there.
 */
namespace MELRILIX.Pfx.TPI.SDK.ServerSide.Security.CCW
{
    using System.Runtime.InteropServices;
    using MELRILIX.Pfx.TPI.SDK.ServerSide.Common;
    using Common.CCW;
    using System;

    /// <summary>
    /// Provides the common options for login, logoff with Server Side "Practice Management Document API".
    /// </summary>
    [Guid("A8879BC6-360F-46B7-AC58-51190D08C49B")]
    [ClassInterface(ClassInterfaceType.None)]
    public class AuthenticationManager : IAuthenticationManager
    {
        Security.AuthenticationManager authenticationManager;
        public IAuthenticationTicket AuthenticationTicket
        {
            get { return authenticationManager.AuthenticationTicket; }
        }

        public void Login(INamePasswordCredential credential)
        {
            // The "as" cast turns any credential that is not a NamePasswordCredential into null
            // before it is passed on.
            authenticationManager.Login(credential as NamePasswordCredential);
        }

        public void LogOff()
        {
            authenticationManager.LogOff();
        }

        public void SetAuthenticationManager(string internetProtocolAddress, InstallationType installationType)
        {
            // Each call replaces the inner manager, which drops any ticket from an earlier login.
            // An empty address throws PfxValidationException.
            authenticationManager = new Security.AuthenticationManager(internetProtocolAddress, installationType);
        }
    }
}
