/*
 * Signs the add-in user in and out through two authentication managers and publishes the result
 * through the static LoginInfo, the thread principal and the Logon/LogOff events. PsiAuthenticate
 * checks connectivity, takes cached credentials or prompts, and retries until the session login
 * succeeds or the user cancels. It then logs in the direct manager, registers a session strategy,
 * builds a principal from the ticket and runs the permission and session handlers.
 * EnsureApplicationIntialized is the gate callers use before a feature. LogOff waits while
 * AddRef/RemoveRef references are outstanding, and the last RemoveRef carries it out.
 */
using System;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Security.Policy;
using System.ServiceModel;
using Melrilix.Document.Ui.Resources;
using Melrilix.Pfx.OfficeAddin.Common;
using Melrilix.Pfx.OfficeAddin.Types;
using Melrilix.ProSystemFx.Security;
using Melrilix.ProSystemFx.Security.Licensing.Proxy;
using Melrilix.ProSystemFx.Security.Principal;
using Melrilix.ProSystemFx.Security.Sso;
using Melrilix.ProSystemFx.Security.Sso.Handlers;
using Melrilix.ProSystemFx.Security.Sso.Session;
using MELRILIX.CommonUIFramework.Controls;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Permission = Melrilix.ProSystemFx.Security.Permission;
using TPIAM = MELRILIX.Pfx.TPI.SDK.Security;
using TPISM = MELRILIX.Pfx.TPI.SDK.ServerSide.Security;
using TPISMC = MELRILIX.Pfx.TPI.SDK.ServerSide.Common;

namespace Melrilix.Pfx.OfficeAddin.Core.Library.Authentication
{
    using OfficeAddin = Melrilix.Document.Ui.Resources.OfficeAddin;

    // The class fully implements state of the authentication service.
    internal class AuthenticationService : IAuthenticationService
    {
        #region Private Variables

        /// <summary>
        /// Created lazily on the first PsiAuthenticate and reused afterwards, so its
        /// session-expiring handler is subscribed only once; PsiLogOff skips it while it is still
        /// null.
        /// </summary>
        private TPIAM.Authentication psiAuthenticationManager;
        /// <summary>
        /// Created after the first successful session login and kept for later sign-ins;
        /// LogOffInternal calls it only when IsAuthenticated is true, which implies it exists.
        /// </summary>
        private TPISM.AuthenticationManager tpiDirectAuthenticationManager;
        /// <summary>
        /// Registered with SessionManager on each successful sign-in, then removed and nulled on
        /// logoff so the next sign-in registers a fresh instance.
        /// </summary>
        private PfxSessionStrategy officeAddinSessionStrategy;
        /// <summary>
        /// Set true only at the very end of a successful PsiAuthenticate, after LoginInfo is
        /// filled, and set false when LogOffInternal starts tearing down.
        /// </summary>
        private bool _isAuthenticated;
        /// <summary>
        /// Becomes true when the user dismisses the login dialog; nothing in this class sets it
        /// back to false.
        /// </summary>
        private bool _isUserCancelled;
        /// <summary>
        /// Set only once LogonCompleted actually had a subscriber, so a call made before anyone
        /// subscribes will raise the event again later.
        /// </summary>
        private bool _isNonAuthenticatedModulesIntialized;
        /// <summary>
        /// Records a LogOff request made while references were outstanding, so that the RemoveRef
        /// which brings the count to zero performs it.
        /// </summary>
        private bool logoffTriggered;
        /// <summary>
        /// Number of callers currently holding the service; changed through Interlocked so
        /// concurrent AddRef/RemoveRef calls are not lost.
        /// </summary>
        private int _refCount;

        #endregion
        #region Events
        /// <summary>
        /// The Logon completed event.
        /// </summary>
        public event EventHandler<AuthenticationEventArgs> LogonCompleted;
        /// <summary>
        /// The Logoff completed event.
        /// </summary>
        public event EventHandler<AuthenticationEventArgs> LogOffCompleted;

        /// <summary>
        /// The Logon cancelled event.
        /// </summary>
        public event EventHandler<AuthenticationEventArgs> LogonCancelled;


        #endregion
        #region Constructor
        /// <summary>
        /// Resets the shared static LoginInfo so no user data from an earlier instance is visible
        /// before this one signs in.
        /// </summary>
        public AuthenticationService()
        {
            //Directly assigned to empty. There is no point in running logic to determine empty.
            LoginInfo.Instance = LoginInfo.Empty;
        }
        #endregion
        #region IAuthenticationService Methods


        /// <summary>
        /// Authenticates user with the system.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public void Authenticate()
        {
            PsiAuthenticate();
        }

        // Fire non authenticated modules are being initialized event.
        private void InitializeNonAuthenticatedModules()
        {
            if (!_isNonAuthenticatedModulesIntialized)
            {
                // Raise the LogonCompleted event
                if (LogonCompleted != null)
                {
                    // The NonAuthenticatedModules type lets subscribers tell this start-up notice
                    // apart from the AuthenticatedModules notice raised after a real sign-in.
                    LogonCompleted(this, new AuthenticationEventArgs { LogonType = LogonType.NonAuthenticatedModules });
                    // Set after the handlers return, so if a handler throws the flag stays false
                    // and the next call raises the event again.
                    _isNonAuthenticatedModulesIntialized = true;
                }
            }
        }

        /// <summary>
        /// Increment the refcount
        /// </summary>
        public void AddRef()
        {
            System.Threading.Interlocked.Increment(ref _refCount);
        }
        /// <summary>
        /// Decrement the refcount
        /// </summary>
        public void RemoveRef()
        {
            System.Threading.Interlocked.Decrement(ref _refCount);
            // Example: AddRef makes the count 1, and LogOff is then deferred; RemoveRef brings the
            // count to 0, sees logoffTriggered and signs out.
            if (_refCount == 0 && logoffTriggered)
            {
                LogOffInternal();
            }
            // Unbalanced RemoveRef calls would push the count negative; clamping to zero lets a
            // later AddRef/RemoveRef pair reach zero and trigger a pending logoff.
            if (_refCount < 0)
            {
                Logger.Debug("Ref count < 0 " + _refCount);
                _refCount = 0;
            }
        }
        /// <summary>
        /// Logoff
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public void LogOff()
        {
            // The flag is stored before the count check, so a logoff that cannot run now is picked
            // up by the final RemoveRef.
            logoffTriggered = true;
            if (_refCount == 0)
            {
                LogOffInternal();
            }
        }

        private void LogOffInternal()
        {
            // The request is carried out now, so a later RemoveRef does not log off again.
            logoffTriggered = false;
            // A repeated logoff, or one made before any sign-in, returns here without raising
            // LogOffCompleted.
            if (!IsAuthenticated)
            {
                return;
            }
            // Signed out from here on: the next action that needs sign-in prompts again.
            _isAuthenticated = false;

            // Each stage has its own try, so a failure in one still lets the session logoff, the
            // LoginInfo reset and the event run; a throw from the direct LogOff does skip the
            // strategy removal inside this same block.
            try
            {
                //tpiDirect Library Logoff.
                tpiDirectAuthenticationManager.LogOff();
                if (officeAddinSessionStrategy != null)
                {
                    // Remove from the session manager.
                    SessionManager.Instance().Remove(officeAddinSessionStrategy);
                    officeAddinSessionStrategy = null;
                }
            }
            catch (Exception ex)
            {
                Logger.Write(ex);
            }
            try
            {
                //TPIAM.Authentication Library Logoff.
                PsiLogOff();
            }
            catch (Exception ex)
            {
                Logger.Write(ex);
            }

            // Cleared whether or not the manager logoffs above succeeded, so LoginInfo never keeps
            // the signed-out user.
            LoginInfo.Instance = LoginInfo.Empty;

            try
            {
                if (LogOffCompleted != null)
                {
                    // The logoff notice uses AuthenticatedModules, the same type as the sign-in
                    // notice, because only authenticated modules depend on it.
                    LogOffCompleted(this, new AuthenticationEventArgs { LogonType = LogonType.AuthenticatedModules });
                }
            }
            catch (Exception ex)
            {
                Logger.Write(ex);
            }
        }

        /// <summary>
        /// Gets the authentication status.
        /// </summary>
        public bool IsAuthenticated { get { return _isAuthenticated; } }

        public bool UserCancelled
        {
            get { return _isUserCancelled; }
        }

        public bool IsNonAuthenticatedModulesInitialized
        {
            get { return _isNonAuthenticatedModulesIntialized; }
        }

        /// <summary>
        /// Authenticates the user for PSI authentication
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public void PsiAuthenticate()
        {
            try
            {
                TPISMC.NamePasswordCredential creds = null;
                bool displayDialog = true;

                string sessionGuid;
                var endPoint = new Uri(ConfigurationManager.AppSettings["TpiAuthenticationServer"] + "/ServerSideSdk/AnonymousAuthentication");

                // With no connection it clears LoginInfo, shows the error and returns without
                // raising any event; IsAuthenticated keeps its previous value.
                if (!NetworkConnectivity.HasConnection(endPoint))
                {
                    LoginInfo.Instance = LoginInfo.Empty;
                    PFXMessageBox.Show(
                        PFXMessageBoxType.Error,
                        Branding.Common_MessageBoxTitle,
                        string.Format(
                            CultureInfo.CurrentCulture, OfficeAddin.Common_UnableToConnect, Branding.Common_UnableToConnectParam1),
                        null,
                        image: PFXMessageBoxImage.Information);
                    return;
                }

                // Create instance of authentication manager.
                if (psiAuthenticationManager == null)
                {
                    psiAuthenticationManager = new TPIAM.Authentication();
                    psiAuthenticationManager.onSessionExpiringEvent += new TPIAM.Authentication.OnSessionExpiringDelegate(authenticationManager_onSessionExpiringEvent);
                }

                // Cached credentials skip the first prompt; if login with them fails, the catch
                // turns the prompt on and the dialog opens prefilled with them.
                if (OfficeAddinCredentialCache.HasCredentialsAvailable())
                {
                    creds = OfficeAddinCredentialCache.GetCredentials();
                    displayDialog = false;
                }
                // The loop ends only by break after a successful PfxLogin or by return when the
                // dialog is cancelled; every failed attempt shows an error and prompts again.
                while (true)
                {
                    try
                    {
                        if (displayDialog)
                        {
                            LoginDialog logDialog = new LoginDialog(true, creds);
                            if (logDialog.ShowDialog().GetValueOrDefault())
                            {
                                creds = logDialog.GetCredentials();
                            }
                            else
                            {
                                // On cancel nothing below runs: no direct login, no principal, and
                                // IsAuthenticated stays false.
                                _isUserCancelled = true;
                                LoginInfo.Instance = LoginInfo.Empty;
                                if (LogonCancelled != null)
                                {
                                    LogonCancelled(this, new AuthenticationEventArgs { LogonType = LogonType.AuthenticatedModules });
                                }
                                return;
                            }
                        }
                        // The returned session GUID is stored in LoginInfo only after the whole
                        // sign-in below succeeds.
                        sessionGuid = psiAuthenticationManager.PfxLogin(TPIAM.PfxPlatformID.SaaS, creds.UserName, creds.AccountNumber, creds.Password);
                        break;
                    }
                    catch (Exception ex)
                    {
                        if (ex.InnerException != null)
                        {
                            Logger.Write(ex.InnerException);
                            Logger.Write(ex.Message);
                        }
                        else
                        {
                            Logger.Write(ex);
                        }
                        // Example: a message "Login failed: Bad password" splits into two parts
                        // and "Bad password" is shown; a message with no colon is shown whole, and
                        // text after a second colon is dropped.
                        var errormessage = ex.Message.Split(':');
                        PFXMessageBox.Show(
                            PFXMessageBoxType.Error,
                            Branding.Common_MessageBoxTitle,
                            OfficeAddin.Authentication_Msg_LoginFailed,
                            GetErrorMessage(errormessage.Length > 1 ? errormessage[1].TrimStart() : ex.Message));
                        // Forces the dialog on the next pass, prefilled with the credentials that
                        // just failed.
                        displayDialog = true;
                    }
                }

                // The installation type comes from the InstalationType setting, parsed as an
                // integer with the invariant culture and cast to the enum.
                if (tpiDirectAuthenticationManager == null)
                {
                    tpiDirectAuthenticationManager = new TPISM.AuthenticationManager(
                        ConfigurationManager.AppSettings["TpiAuthenticationServer"],
                        (TPISMC.InstallationType)Convert.ToInt32(ConfigurationManager.AppSettings["InstalationType"], CultureInfo.InvariantCulture));
                }


                //tpiDirect Library.
                tpiDirectAuthenticationManager.Login(creds);

                if (officeAddinSessionStrategy == null)
                {
                    officeAddinSessionStrategy = new OfficeAddinSessionStrategy();
                }
                //Register the session if its successful.
                SessionManager.Instance().Register(officeAddinSessionStrategy);

                // The cache is given the ticket before the principal is built from that same
                // ticket.
                OfficeAddinCredentialCache.Initialize(tpiDirectAuthenticationManager.AuthenticationTicket);
                {
                    var identity = new Melrilix.ProSystemFx.Security.Sso.PfxIdentity(SecurityTokenHelper
                        .DeserializeToGenericXmlSecurityToken(tpiDirectAuthenticationManager.AuthenticationTicket.Token));
                    {
                        // The principal carries no roles; permissions are handled by the handlers
                        // that run below.
                        var pricipal = new RealPfxPrincipal(identity, new string[0]);
                        pricipal.LicenseChecker = AccountLicensedProductsDetailsProcessor.GetInstance();
                        // Sets the principal for this thread. SetThreadPrincipal below sets the
                        // default for threads created later in the app domain, when not already set.
                        System.Threading.Thread.CurrentPrincipal = pricipal;
                        // SetThreadPrincipal throws PolicyException when a default principal was
                        // already set in this app domain, for example on a second sign-in; it is
                        // logged so the sign-in continues.
                        try
                        {
                            AppDomain.CurrentDomain.SetThreadPrincipal(pricipal);
                        }
                        catch (PolicyException ex)
                        {
                            Logger.Write(ex);
                        }
                        {
                            // The permission handler runs on the principal first, then the session
                            // handler, both before any user data is published.
                            PfxAuthenticationHandler h = new Permission.ClientPermissionAuthenticationHandler();
                            h.Process(pricipal);
                            h = new SessionHandler();
                            h.Process(pricipal);
                            // Credentials are cached only after both logins and the handlers
                            // succeed, so a failed attempt is not saved.
                            OfficeAddinCredentialCache.SaveCredentials(creds);
                            // Get the CurrentUser GUIDS
                            LoginInfo.Instance = new LoginInfo();
                            // new Guid throws when a claim is not GUID text; the outer catch then
                            // reports a login failure and _isAuthenticated stays false.
                            LoginInfo.Instance.FirmGuid = new Guid(PfxUserAccessor.CurrentUser.PfxIdentity.Claims<string>("firmguid"));
                            LoginInfo.Instance.UserGuid = new Guid(PfxUserAccessor.CurrentUser.PfxIdentity.Claims<string>("userguid"));
                            LoginInfo.Instance.UserName = PfxUserAccessor.CurrentUser.PfxIdentity.Name;
                            LoginInfo.Instance.SessionGuid = sessionGuid;
                            // Set after LoginInfo is fully filled, so LogonCompleted handlers and
                            // IsAuthenticated readers see the new user's data.
                            _isAuthenticated = true;
                            if (LogonCompleted != null)
                            {
                                // Raise the LogonCompleted event
                                LogonCompleted(this, new AuthenticationEventArgs { LogonType = LogonType.AuthenticatedModules });
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // This catch covers everything outside the retry loop, including the connectivity
                // check, the direct login and the principal setup; it shows an error but raises no
                // event.
                Logger.Write("MELRILIX.Pfx.TPI.SDK.Security.Authentication.PfxLogin(string UserID, string AccountNumber, string Password) - Failed");
                Logger.Write(exception);
                PFXMessageBox.Show(
                     PFXMessageBoxType.Error,
                     Branding.Common_MessageBoxTitle,
                     OfficeAddin.Authentication_Msg_LoginFailed,
                     GetErrorMessage(exception.Message));
            }
        }

        /// <summary>
        /// Logoffs PSI system from Outlook Addin.
        /// </summary>
        public void PsiLogOff()
        {
            // Before the first PsiAuthenticate the manager does not exist and this does nothing.
            if (psiAuthenticationManager != null)
            {
                psiAuthenticationManager.PfxLogoff();
            }
        }

        /// <summary>
        /// Checks OfficeAddin is initialized or not.
        /// Fires events on initialization as required.
        /// </summary>
        /// <param name="isSuiteAuthenticationRequired">if true then check authentication else check if non authenticated module has been initialized.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public bool EnsureApplicationIntialized(bool isSuiteAuthenticationRequired)
        {
            try
            {
                // If we aren't currently authenticated.
                // Then raise the authentication event.
                if (isSuiteAuthenticationRequired)
                {
                    if (!IsAuthenticated)
                    {
                        // Authenticate can show the dialog; whether it succeeded is read back
                        // through IsAuthenticated in the return below.
                        Authenticate();
                    }
                }
                else
                {
                    if (!IsNonAuthenticatedModulesInitialized)
                    {
                        InitializeNonAuthenticatedModules();
                    }
                }
                // It's an authenticated plugin and we are authenticated.
                // or It's not an authenticated plugin and we may or may not be authenticated.
                return !isSuiteAuthenticationRequired || IsAuthenticated;
            }
            catch (Exception exception)
            {
                Logger.Write("EnsureApplicationIntialized - Failed");
                Logger.Write(exception);
                PFXMessageBox.Show(
                     PFXMessageBoxType.Error,
                     Branding.Common_MessageBoxTitle,
                     OfficeAddin.Authentication_Msg_InitializationFailed,
                     exception.Message);
            }
            // Reached only after an exception, so a failed initialisation reports false even when
            // no sign-in was required.
            return false;
        }

        #endregion

        #region Private methods
        // Fires before the session expires.
        private void authenticationManager_onSessionExpiringEvent()
        {
            // Renews the session as it nears expiry, so the user is not sent back through the
            // login dialog.
            psiAuthenticationManager.RenewSession(true);
        }

        /// <summary>
        /// Replaces two known provider texts with the generic failure message; any other message is
        /// returned unchanged, and an exact match is needed.
        /// </summary>
        private string GetErrorMessage(string message)
        {
            // This message is returned by Wsteobasic Login which was already handled by our code. Instead of showing this message we are returning the message we show when we fail login.
            if(message == "Error Logging in. Unexpected error occured in provider. Provider terminated."
                || message == "User_Validation_Error")
            {
                return OfficeAddin.Authentication_Msg_GenericFailed;
            }
            return message;
        }
        #endregion
    }
}
