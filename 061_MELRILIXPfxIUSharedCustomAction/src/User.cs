using System;
using System.Runtime.InteropServices;
using System.Text;

namespace MELRILIX.Pfx.IUSharedCustomAction
{
    /// <summary>
    /// Reads the user credentials the installer saved in the Windows Credential Manager as a
    /// generic credential whose target name is the key.
    /// </summary>
    public class User
    {
        private const int CRED_TYPE_GENERIC = 1;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct CREDENTIAL
        {
            public int Flags;
            public int Type;
            public string TargetName;
            public string Comment;
            public System.Runtime.InteropServices.ComTypes.FILETIME LastWritten;
            public int CredentialBlobSize;
            public IntPtr CredentialBlob;
            public int Persist;
            public int AttributeCount;
            public IntPtr Attributes;
            public string TargetAlias;
            public string UserName;
        }

        [DllImport("advapi32.dll", EntryPoint = "CredReadW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool CredRead(string target, int type, int reservedFlag, out IntPtr credential);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern void CredFree(IntPtr buffer);

        /// <summary>
        /// Appends the saved user name and password to the builders; both stay as they are when
        /// nothing is saved under the key.
        /// </summary>
        public void RetrieveSavedUserCredentials(string key, ref StringBuilder userName, ref StringBuilder password)
        {
            IntPtr handle;
            if (!CredRead(key, CRED_TYPE_GENERIC, 0, out handle))
            {
                return;
            }

            try
            {
                CREDENTIAL credential = (CREDENTIAL)Marshal.PtrToStructure(handle, typeof(CREDENTIAL));
                userName.Append(credential.UserName);
                if (credential.CredentialBlob != IntPtr.Zero)
                {
                    password.Append(Marshal.PtrToStringUni(credential.CredentialBlob, credential.CredentialBlobSize / 2));
                }
            }
            finally
            {
                CredFree(handle);
            }
        }
    }
}
