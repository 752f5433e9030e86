/*
 * CREDUI holds the P/Invoke declarations and size limits. CredentialsDialog fills an INFO struct,
 * builds flags from its properties, calls the prompt, and copies the name, password and save
 * choice back only on success. EXPECT_CONFIRMATION is always set, so a caller that gets OK is
 * expected to call Confirm with whether the credentials worked. ParseUserName splits an entered
 * name into user and domain.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
    /// <summary>
    /// The Windows credentials prompt (credui.dll) and the stored-credential calls (advapi32).
    /// </summary>
    public static class CREDUI
    {
        /// <summary>
        /// Sizes are in characters and are passed both as StringBuilder capacity and as the
        /// maximum-length argument, so the native side stays within the buffers.
        /// </summary>
        public const int MAX_USERNAME_LENGTH = 513;
        public const int MAX_PASSWORD_LENGTH = 256;
        public const int MAX_DOMAIN_TARGET_LENGTH = 337;

        public enum CRED_TYPE
        {
            GENERIC = 1,
        }

        [Flags]
        public enum FLAGS
        {
            ALWAYS_SHOW_UI = 0x80,
            DO_NOT_PERSIST = 0x2,
            EXPECT_CONFIRMATION = 0x20000,
            GENERIC_CREDENTIALS = 0x40000,
            PERSIST = 0x1000,
            SHOW_SAVE_CHECK_BOX = 0x40,
        }

        /// <summary>
        /// The sequential Unicode layout lets the marshaller pass INFO as the Unicode CREDUI_INFO
        /// structure. cbSize must hold its marshalled size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct INFO
        {
            public int cbSize;
            public IntPtr hwndParent;
            public string pszMessageText;
            public string pszCaptionText;
            public IntPtr hbmBanner;
        }

        [DllImport("credui.dll", EntryPoint = "CredUIPromptForCredentialsW", CharSet = CharSet.Unicode)]
        public static extern int PromptForCredentials(ref INFO creditUR, string targetName, IntPtr reserved1, int iError,
            StringBuilder userName, int maxUserName, StringBuilder password, int maxPassword, ref bool pfSave, FLAGS flags);

        [DllImport("credui.dll", EntryPoint = "CredUIConfirmCredentialsW", CharSet = CharSet.Unicode)]
        public static extern int ConfirmCredentials(string targetName, bool confirm);

        [DllImport("credui.dll", EntryPoint = "CredUIParseUserNameW", CharSet = CharSet.Unicode)]
        private static extern int CredUIParseUserName(string userName, StringBuilder user, int userMaxChars, StringBuilder domain, int domainMaxChars);

        [DllImport("advapi32.dll", EntryPoint = "CredDeleteW", CharSet = CharSet.Unicode)]
        public static extern bool CredDelete(string target, CRED_TYPE type, int flags);

        /// <summary>Splits "DOMAIN\user" or "user@domain" into user and domain.</summary>
        public static int ParseUserName(string userName, ref string user, ref string domain)
        {
            var userPart = new StringBuilder(MAX_USERNAME_LENGTH);
            var domainPart = new StringBuilder(MAX_DOMAIN_TARGET_LENGTH);
            // user and domain receive whatever the buffers hold even when result is nonzero, so
            // callers must check the return value first.
            int result = CredUIParseUserName(userName, userPart, MAX_USERNAME_LENGTH, domainPart, MAX_DOMAIN_TARGET_LENGTH);
            user = userPart.ToString();
            domain = domainPart.ToString();
            return result;
        }
    }

    /// <summary>
    /// Asks for the credentials of a target through the Windows credentials prompt.
    /// </summary>
    public class CredentialsDialog
    {
        /// <summary>
        /// 1223 is the Win32 code the prompt returns when the user dismisses it.
        /// </summary>
        private const int NO_ERROR = 0;
        private const int ERROR_CANCELLED = 1223;

        public CredentialsDialog(string target)
        {
            Target = target;
        }

        public string Target { get; private set; }
        public string Caption { get; set; }
        public string Message { get; set; }
        public bool Persist { get; set; }
        public bool SaveChecked { get; set; }
        public bool AlwaysDisplay { get; set; }
        public string Name { get; private set; }
        public string Password { get; private set; }

        public DialogResult Show()
        {
            var info = new CREDUI.INFO { pszCaptionText = Caption, pszMessageText = Message };
            // Set after the initializer because Marshal.SizeOf needs the struct instance.
            info.cbSize = Marshal.SizeOf(info);
            // Pre-filled with Name, so a second Show offers the user name entered last. The
            // capacity matches the maximum passed below.
            var name = new StringBuilder(Name ?? string.Empty, CREDUI.MAX_USERNAME_LENGTH);
            var password = new StringBuilder(CREDUI.MAX_PASSWORD_LENGTH);
            // In/out argument: the check box starts in SaveChecked's state, and the user's choice
            // comes back in save.
            bool save = SaveChecked;
            // Example: with Persist false and AlwaysDisplay true, the flags are
            // 0x40000|0x40|0x20000|0x2|0x80 = 0x600C2.
            var flags = CREDUI.FLAGS.GENERIC_CREDENTIALS | CREDUI.FLAGS.SHOW_SAVE_CHECK_BOX | CREDUI.FLAGS.EXPECT_CONFIRMATION
                        | (Persist ? CREDUI.FLAGS.PERSIST : CREDUI.FLAGS.DO_NOT_PERSIST)
                        | (AlwaysDisplay ? CREDUI.FLAGS.ALWAYS_SHOW_UI : 0);
            int result = CREDUI.PromptForCredentials(ref info, Target, IntPtr.Zero, 0, name, CREDUI.MAX_USERNAME_LENGTH,
                password, CREDUI.MAX_PASSWORD_LENGTH, ref save, flags);
            // Any nonzero code other than 1223 maps to Abort. In both failure cases Name, Password
            // and SaveChecked keep their earlier values.
            if (result != NO_ERROR)
            {
                return result == ERROR_CANCELLED ? DialogResult.Cancel : DialogResult.Abort;
            }
            Name = name.ToString();
            Password = password.ToString();
            SaveChecked = save;
            return DialogResult.OK;
        }

        /// <summary>Tells Windows whether the credentials worked, so it keeps or drops them.</summary>
        public void Confirm(bool value)
        {
            CREDUI.ConfirmCredentials(Target, value);
        }
    }
}
