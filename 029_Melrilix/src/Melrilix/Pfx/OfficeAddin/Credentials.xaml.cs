using System;
using System.Diagnostics.CodeAnalysis;
using Melrilix.Document.Ui.Resources;
using Melrilix.Pfx.OfficeAddin.ConfigurationHelp;
using Melrilix.Pfx.OfficeAddin.Core.Library.Authentication;
using MELRILIX.CommonUIFramework.Controls;
using TPISMC = MELRILIX.Pfx.TPI.SDK.ServerSide.Common;

namespace Melrilix.Pfx.OfficeAddin
{
    using OfficeAddin = Melrilix.Document.Ui.Resources.OfficeAddin;

    /// <summary>
    /// Interaction logic for Credentials.xaml
    /// </summary>
    [SupportedOfficeVersions(Types.OfficeVersion.Office2007)]
    [SupportedOfficeVersions(Types.OfficeVersion.Office2010)]
    [SupportedOfficeVersions(Types.OfficeVersion.Office2013)]
    public partial class Credentials : IAddInConfigurator
    {
        ValidateCallBack _valueProvided;

        /// <summary>
        /// Initializes a new instance of the <see cref="Credentials"/> class.
        /// </summary>
        public Credentials()
        {
            InitializeComponent();
            // Null or empty counts as missing, while whitespace-only input passes. The password
            // field has no validator.
            _valueProvided = delegate(string value) { return !String.IsNullOrEmpty(value); };
            ValidationHelper.SetValidation(txtAccountNumber, OfficeAddin.Credentials_AccountNoRequired, _valueProvided);
            ValidationHelper.SetValidation(txtUserID, OfficeAddin.Credentials_UserIdRequired, _valueProvided);
        }

        /// <summary>
        /// Returns the UserControl that contains the UI for the Configuration Settings.
        /// </summary>
        /// <returns>UserControl instance.</returns>
        public System.Windows.Controls.UserControl GetUI()
        {
            // The control is its own settings UI.
            return this;
        }

        /// <summary>
        /// Saves the Data in the UI to Registry.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public bool Save()
        {
            try
            {
                // Only the user ID is trimmed. The account number and password are stored exactly
                // as typed. Any failure makes Save return false.
                TPISMC.NamePasswordCredential creds = new TPISMC.NamePasswordCredential { UserName = txtUserID.Text.Trim(), Password = pwdbxPassword.Password, AccountNumber = txtAccountNumber.Text };
                OfficeAddinCredentialCache.SaveCredentials(creds);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Validates all the child elements on the control
        /// This is to prevent navigation to next tab and save settings when there is a error
        /// meaning it returns true if there is no error
        /// </summary>
        public new bool Validate()
        {
            return ValidationHelper.Validate(this);
        }

        /// <summary>
        /// Loads the Data from Registry to the UI.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public void Load()
        {
            try
            {
                if (OfficeAddinCredentialCache.HasCredentialsAvailable())
                {
                    TPISMC.NamePasswordCredential creds = OfficeAddinCredentialCache.GetCredentials();
                    // The credentials are checked for null even after HasCredentialsAvailable, so
                    // a null result leaves the fields empty.
                    if (creds != null)
                    {
                        txtUserID.Text = creds.UserName;
                        txtAccountNumber.Text = creds.AccountNumber;
                        pwdbxPassword.Password = creds.Password;
                    }
                }
            }
            catch (Exception ex)
            {
                // Load errors go to the framework UI handler instead of propagating, so the page
                // still opens with empty fields.
                Main.FrameworkUiService.Handle(ex);
            }
        }

        /// <summary>
        /// Gets the header of the UserControl. This is displayed on the Side Panel.
        /// </summary>
        /// <remarks>Every UserControl that supplies UI for LoginCredential Class should provide this method.</remarks>
        /// <returns>Returns a string to be displayed as the Header value.</returns>
        public string GetHeaderText()
        {
            return OfficeAddin.Credentials_Header;
        }
    }
}
