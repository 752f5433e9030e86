/*
 * Collects an administrator email address for a preferences object and checks it against a pattern
 * before the dialog closes. RegexValidationRule compiles its pattern when Pattern is set; Validate
 * applies the rule directly and sets the text box's error state through ValidationHelper
 * callbacks. On closing, an invalid address is blanked.
 */
using MELRILIX.CommonUIFramework.Controls;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    /// <exclude />
    public class RegexValidationRule : ValidationRule
    {
        private string _pattern;
        private Regex _regex;

        /// <summary>
        /// Setting Pattern rebuilds the case-insensitive regex, so it must be set before Validate
        /// is called.
        /// </summary>
        public string Pattern
        {
            get { return _pattern; }
            set
            {
                _pattern = value;
                _regex = new Regex(_pattern, RegexOptions.IgnoreCase);
            }
        }
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            // Null, or a string the regex does not match, fails with a fixed format message.
            if ((value == null) || (!_regex.Match(value.ToString()).Success))
            {
                return new ValidationResult(false, "Enter a valid format: [XXX@YYY.COM]");
            }
            return new ValidationResult(true, null);
        }
    }

    /// <summary>
    /// Interaction logic for SendLicensce.xaml
    /// </summary>
    public partial class SendLicensce : Window
    {
        IULocalizationService localizationService = new IULocalizationService();
        public SendLicensce()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Only this constructor sets DataContext and hooks Closing, and both btnCancel_Click and
        /// closing validation use them.
        /// </summary>
        public SendLicensce(Melrilix.Pfx.NGDeploy.Client.Common.OPPreferencesData opPreferencesData)
        {
            InitializeComponent();
            Title = IUManagerFields.IUM_ApplicationTitle;
            this.DataContext = opPreferencesData;
            this.Closing += new System.ComponentModel.CancelEventHandler(SendLicensce_Closing);
        }
        /// <exclude />
        private const string REGVALUE = @"^(([a-zA-Z0-9_\-\.\+]+)@([a-zA-Z0-9_\-\.]+)\.([a-zA-Z]{2,5}){1,25})+([;.](([a-zA-Z0-9_\-\.]+)@([a-zA-Z0-9_\-\.]+)\.([a-zA-Z]{2,5}){1,25})+)*$";

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // The dialog closes only when the address passes.
            if (Validate()) 
            {
                this.Close();
            }
        }
        /// <summary>
        /// Clears the bound address and restores the account number from IUManagerHelper before
        /// closing. Closing then finds the box empty and blanks it.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            ((Melrilix.Pfx.NGDeploy.Client.Common.OPPreferencesData)(this.DataContext)).AdminEmailAddress = "";
            ((Melrilix.Pfx.NGDeploy.Client.Common.OPPreferencesData)(this.DataContext)).AccountNumber = IUManagerHelper.AccountNo;
            this.Close();
        }
        private void SendLicensce_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing is never cancelled here; an invalid address is cleared instead.
            if (Validate() == false) 
            {
                txtadminemail.Text = "";
            }
        }
        private bool Validate()
        {
            bool valid = true;
            // Empty text and a failed pattern match both attach ValidateThisTextBox, which returns
            // false. A match attaches ValidateTextBox, which returns true.
            if (string.IsNullOrEmpty(txtadminemail.Text))
            {
                ValidationHelper.SetValidation(txtadminemail, "Please enter the email address.", new ValidateCallBack(ValidateThisTextBox));
                txtadminemail.Validate();
                valid= false;
            }
            else
            {
                RegexValidationRule regexValidator = new RegexValidationRule();
                regexValidator.Pattern = REGVALUE;
                ValidationResult validationResult = regexValidator.Validate(txtadminemail.Text, CultureInfo.CurrentCulture);
                if (!validationResult.IsValid)
                {
                    // The message comes from RegexValidationRule's fixed format text.
                    ValidationHelper.SetValidation(txtadminemail, validationResult.ErrorContent.ToString(), new ValidateCallBack(ValidateThisTextBox));
                    txtadminemail.Validate();
                    valid = false;
                }
                else
                {
                    ValidationHelper.SetValidation(txtadminemail, "Please enter the email address.", new ValidateCallBack(ValidateTextBox));
                    txtadminemail.Validate();
                }
            }
            return valid;
        }
        private bool ValidateThisTextBox(string strErrCode)
        {
            return false;
        }
        private bool ValidateTextBox(string strErrCode)
        {
            return true;
        }
    }
}
