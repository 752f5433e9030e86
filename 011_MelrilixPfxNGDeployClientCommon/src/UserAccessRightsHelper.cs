/*
 * Runs code under another user's account for the lifetime of an instance. The constructor logs the
 * user on interactively and starts impersonation at once; Dispose undoes the impersonation and
 * then closes the logon token. Dispose is an explicit interface member, so use the object in a
 * using block or cast it to IDisposable.
 */
using System;
using System.Security.Principal;
using Melrilix.Pfx.NGDeploy.Shared.Helper;

namespace Melrilix.Pfx.NGDeploy.Client.Common
{
    public class UserAccessRightsHelper : IDisposable
    {
        private WindowsImpersonationContext impersonationContext;
        private IntPtr tokenHandle = new IntPtr(0);

        public UserAccessRightsHelper(string Domain, string Username, string Password)
        {
            tokenHandle = IntPtr.Zero;
            if (!ManagedWrapper.ManagedWrapperInstance.ManagedLogonUser(Username, Domain, Password,
                ManagedWrapper.LogonTypes.LOGON32_LOGON_INTERACTIVE, ManagedWrapper.LogonProviders.LOGON32_PROVIDER_DEFAULT, out tokenHandle))
            {
                // The last Win32 error is read right after the failed logon, before any other call
                // can overwrite it.
                int errCode = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
                throw new Exception("User " + Username + " is not a valid user. Create Directory failed with error code: " + errCode);
            }

            var wIdentity = new WindowsIdentity(tokenHandle);
            impersonationContext = wIdentity.Impersonate();
        }

        void IDisposable.Dispose()
        {
            // Undo must come before the token is closed, because it restores the thread's own
            // identity.
            impersonationContext.Undo();
            if (tokenHandle != IntPtr.Zero)
                ManagedWrapper.ManagedWrapperInstance.CloseLogonUserHandel(tokenHandle);
        }
    }
}
