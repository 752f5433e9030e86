namespace Melrilix.Pfx.OfficeAddin
{
    using Melrilix.Pfx.OfficeAddin.Types;
    using System;

    /// <summary>
    /// Authentication contract shared by modules; suite and PSI sessions are signed in and logged
    /// off separately.
    /// </summary>
    public interface IAuthenticationService
    {
        /// <summary>
        /// Authenticates the user.
        /// </summary>
        void Authenticate();

        /// <summary>
        /// Authenticates the user with the PSI appserver
        /// </summary>
        void PsiAuthenticate();

        /// <summary>
        /// Logs off the application.
        /// </summary>
        void LogOff();

        /// <summary>
        /// Logs off the PSI application.
        /// </summary>
        void PsiLogOff();

        /// <summary>
        /// Gets a value indicating whether [is authenticated].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is authenticated]; otherwise, <c>false</c>.
        /// </value>
        bool IsAuthenticated { get; }

        /// <summary>
        /// True once modules that need no suite sign-in have been set up, which can happen without
        /// IsAuthenticated being true.
        /// </summary>
        bool IsNonAuthenticatedModulesInitialized 
        {
            get;
        }

        /// <summary>
        /// Gets a value indicating whether user cancelled the authentication.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [user cancelled]; otherwise, <c>false</c>.
        /// </value>
        bool UserCancelled { get; }

        /// <summary>
        /// Ensures the application intialized, if needed, prompts the user to login.
        /// </summary>
        /// <param name="isSuiteAuthenticationRequired">if set to <c>true</c> the Suite authentication is required.</param>
        /// <returns>true if the user hasn't cancelled the logon.  Always returns true if the current instance is <see cref="IsAuthenticated"/>.</returns>
        bool EnsureApplicationIntialized(bool isSuiteAuthenticationRequired);

        /// <summary>
        /// Occurs when logon completed.
        /// </summary>
        event EventHandler<AuthenticationEventArgs> LogonCompleted;      

        /// <summary>
        /// Occurs when user cancelled the logon.
        /// </summary>
        event EventHandler<AuthenticationEventArgs> LogonCancelled;

        /// <summary>
        /// Occurs when logoff completed.
        /// </summary>
        event EventHandler<AuthenticationEventArgs> LogOffCompleted;   

        /// <summary>
        /// Addrefs this instance.
        /// </summary>
        void AddRef();

        /// <summary>
        /// Removerefs this instance.
        /// </summary>
        void RemoveRef();
    }
}
