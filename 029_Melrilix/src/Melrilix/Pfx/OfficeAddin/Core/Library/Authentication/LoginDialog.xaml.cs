/*
 * A WPF dialog that collects a user ID, account number and password in one of two modes, fixed by
 * the constructor. In plain mode it only prefills from the credential passed in, and the caller
 * reads the typed values through GetCredentials after ShowDialog returns true. In save mode it
 * falls back to the stored credential cache for prefill, relabels the window and OK button, and
 * btnOk_Click writes the typed values back to that cache before closing.
 */
namespace Melrilix.Pfx.OfficeAddin.Core.Library.Authentication
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using Melrilix.Document.Ui.Resources;
    using MELRILIX.Pfx.TPI.SDK.ServerSide.Common;

    public partial class LoginDialog : Window
    {
        /// <summary>
        /// Set once in the constructor and read by btnOk_Click to decide whether OK also writes to
        /// the credential cache.
        /// </summary>
        private bool _forSaveCredentials;

        public LoginDialog(NamePasswordCredential credential)
            : this(false, credential)
        {
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public LoginDialog(bool forSaveCredentials, NamePasswordCredential credential)
        {
            this._forSaveCredentials = forSaveCredentials;
            InitializeComponent();

            // The fields start empty, so a null credential leaves a blank form.
            this.txtUserID.Text = string.Empty;
            this.txtAccountNumber.Text = string.Empty;
            this.pwdbxPassword.Password = string.Empty;

            this.Title = Branding.LoginDialog_WindowTitle;

            if (forSaveCredentials)
            {
                // The cache is read only when the caller passed no credential. A read failure is
                // logged, and the form opens blank instead of the constructor throwing.
                if (credential == null && OfficeAddinCredentialCache.HasCredentialsAvailable())
                {
                    try
                    {
                        credential = OfficeAddinCredentialCache.GetCredentials();
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(ex);
                    }
                }
                this.Title = OfficeAddin.LoginDialog_WindowTitleForSave;
                this.btnOk.Content = OfficeAddin.LoginDialog_OKButtonTextForSave;
                this.tvitmLogin.Header = OfficeAddin.Credentials_Header;
            }

            if (credential != null)
            {
                this.txtUserID.Text = credential.UserName;
                this.txtAccountNumber.Text = credential.AccountNumber;
                this.pwdbxPassword.Password = credential.Password;
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (_forSaveCredentials)
            {
                NamePasswordCredential cre = new NamePasswordCredential { UserName = this.txtUserID.Text.Trim(), Password = this.pwdbxPassword.Password, AccountNumber = this.txtAccountNumber.Text };
                OfficeAddinCredentialCache.SaveCredentials(cre);
            }

            this.DialogResult = true;
            Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a modal WPF window closes it, so no explicit Close call is
            // needed here.
            this.DialogResult = false;
        }

        /// <summary>
        /// The user ID and account number are trimmed, and the password is returned exactly as
        /// typed.
        /// </summary>
        internal NamePasswordCredential GetCredentials()
        {
            return new NamePasswordCredential { UserName = this.txtUserID.Text.Trim(), Password = this.pwdbxPassword.Password, AccountNumber = this.txtAccountNumber.Text.Trim() };
        }
    }
}
