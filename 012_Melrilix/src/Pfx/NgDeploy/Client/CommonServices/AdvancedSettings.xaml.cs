/*
 * Shows a dialog where the user replaces the stored account number, and applies the change only if
 * the server accepts it. The constructor shows the current number from the shared
 * IUManagerHelper.AccountNo. The Save handler rejects input that contains spaces. It then fetches
 * the product list for the new number, which acts as a check, and stores the number in preferences
 * only if that fetch succeeds. After saving, it publishes an account-change event through the
 * injected event aggregator and updates IUManagerHelper.AccountNo. For the SaaS install type, the
 * pod endpoint is switched before the fetch, switched back if the fetch fails, and any pod change
 * is flagged.
 */
namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    #region Assembly References
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper;
    using Melrilix.Pfx.NGDeploy.Client.Common;
    using Melrilix.Pfx.NGDeploy.Shared.Helper;
    using MELRILIX.CommonUIFramework.Controls;
    using Infrastructure.Events;
    using Microsoft.Practices.Prism.Events;



    #endregion
    public partial class AdvancedSettings : Window
    {
        /// <summary>
        /// Read once for the whole type from the application settings. Only the value "SAASClient"
        /// changes behaviour: pod endpoint switching, pod-change tracking and the heading text.
        /// </summary>
        static string _IUClientType = System.Configuration.ConfigurationManager.AppSettings["IUInsatllType"].ToString();

        /// <summary>
        /// Set only by the parameterized constructor. RaiseAccountNumberChangedEvent publishes
        /// through it.
        /// </summary>
        private IEventAggregator _eventAggregator;

        IULocalizationService localizationService = new IULocalizationService();
        #region Constructors

        public AdvancedSettings()
        {
        }

        public AdvancedSettings(IEventAggregator eventAggregator)
        {
            
            // InitializeComponent must run first, because LocaliseControls and the later lines use
            // the XAML controls.
            InitializeComponent();
            LocaliseControls();
            _eventAggregator = eventAggregator;
            btnClose.Focus();
            // The number shown comes from IUManagerHelper.AccountNo, which
            // RaiseAccountNumberChangedEvent updates after each successful save.
            txtCurrentAcno.Text = IUManagerHelper.AccountNo;
            PreferenceManager.ReadPreferences();
        }

        #endregion

        #region Text Change event

        /// <summary>
        /// Save is shown and enabled once the box holds at least one character. It is not disabled
        /// again here if the box is emptied, so Save can still be clicked with blank text, which
        /// takes the else branch.
        /// </summary>
        private void txtNewAcno_TextChanged(object sender, TextChangedEventArgs e)
        {
                if (txtNewAcno.Text.Length > 0)
                {
                    btnSave.IsEnabled = true;
                    btnSave.Visibility = Visibility.Visible;
                }
        }

        #endregion

        #region UiControls Event

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            PreferenceManager preference = null;
            try
            {
                // This check runs on the untrimmed text, so any space rejects the input, even a
                // leading or trailing one. For example, " 123" fails here rather than being
                // trimmed. The box is cleared and nothing is saved.
                if (txtNewAcno.Text.Contains(" "))
                {

                    PFXMessageBoxN.Show(this.localizationService.GetString("PFXIUM71002"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OKCancel, PFXMessageBoxImage.Critical);
                    this.txtNewAcno.Clear();
                    return;
                }

                if (!string.IsNullOrEmpty(txtNewAcno.Text.Trim()))
                {
                    preference = PreferenceManager.ReadPreferences();

                    // For SaaS, the endpoint is pointed at the new account's pod first, so that
                    // the product-list request goes there.
                    if (_IUClientType == "SAASClient")
                    {
                        PodHelper.PodHelperInstance.SetEndpoint(txtNewAcno.Text.Trim(), preference.PODName);
                    }

                    // The product-list fetch works as a check on the new number. If it throws, the
                    // endpoint is reset to the stored account and pod. The rethrow then reaches
                    // the outer catch, which logs the error and shows a message without saving
                    // anything.
                    try
                    {
                        GetProductListFromServer(txtNewAcno.Text.Trim());
                    }
                    catch
                    {
                        if (_IUClientType == "SAASClient")
                        {
                            PodHelper.PodHelperInstance.SetEndpoint(preference.AccountNumber, preference.PODName);
                        }
                        throw;
                    }

                    // Only reached after the fetch has succeeded.
                    preference.AccountNumber = txtNewAcno.Text.Trim();

                    if (_IUClientType == "SAASClient")
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog("AdvancedSettings -stored pod name ", preference.PODName);
                        LogHelper.LogHelperInstance.WriteTraceLog("AdvancedSettings -changed pod name ", PodHelper.PodHelperInstance.PODName);
                        // A difference between the stored pod and PodHelper's current pod is
                        // recorded in IUManagerHelper.IsPODChanged.
                        if (preference.PODName != PodHelper.PodHelperInstance.PODName)
                        {
                            LogHelper.LogHelperInstance.WriteTraceLog("AdvancedSettings -is pod changed", " Pod chaged");
                            IUManagerHelper.IsPODChanged = true;
                        }
                    }

                    // If the local save returns false, the preference is saved through the service
                    // helper instead.
                    var response = PreferenceManager.SavePreferences(preference);
                    if (!response)
                    {
                        IUManagerHelper.SavePreferenceUsingService(preference);
                    }

                    // Must run before txtNewAcno is cleared, because the event reads the new
                    // number from that text box.
                    RaiseAccountNumberChangedEvent();
                    txtCurrentAcno.Text = txtNewAcno.Text;
                    txtNewAcno.Text = string.Empty;
                    btnSave.IsEnabled = false;
                }
                else
                {
                    // With blank input, preferences are read and written back unchanged, and Save
                    // is disabled.
                    preference = PreferenceManager.ReadPreferences();
                    PreferenceManager.SavePreferences(preference);
                    btnSave.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                // Failures from reading, fetching or saving end here. The user sees the same
                // localized message as the space check, but with only an OK button.
                LogHelper.LogHelperInstance.WriteErrorLog("SaveAccountNumber", ex);
                PFXMessageBoxN.Show(this.localizationService.GetString("PFXIUM71002"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Critical);

            }
        }
        #endregion
        
        #region Non UIControls Event

         /// <summary>
         /// Passes the call straight to CoreLocalSingleton. Any exception propagates to the caller,
         /// which is how btnSave_Click detects a rejected number.
         /// </summary>
         public static List<ProductInfo> GetProductListFromServer(string accountNumber)
        {
            return CoreLocalSingleton.Instance.GetProductList(accountNumber);
        }

        #endregion

        #region Helper Methods
        /// <summary>
        /// Publishes the new number as an AccontNumberChangeEvent and mirrors it into
        /// IUManagerHelper.AccountNo, which the constructor reads the next time the dialog opens.
        /// </summary>
        private void RaiseAccountNumberChangedEvent()
        {
            AccountNumber accountnumber = new AccountNumber();
            accountnumber.AccounNo = txtNewAcno.Text;
            _eventAggregator.GetEvent<AccontNumberChangeEvent>().Publish(accountnumber);
            IUManagerHelper.AccountNo = txtNewAcno.Text;
        }
        #endregion

        /// <summary>
        /// Performs localisations.
        /// </summary>
        private void LocaliseControls()
        {

            this.Title = IUManagerFields.IUM_ApplicationTitle;
            System.Windows.Documents.Run gradientBlockText;
            // The heading text depends on the install type.
            if (_IUClientType == "SAASClient")
            {
                gradientBlockText = new System.Windows.Documents.Run(this.localizationService.GetString("PFXIU_UI_AdvancedSettings"));
            }
            else
            {
                gradientBlockText = new System.Windows.Documents.Run(this.localizationService.GetString("PFXIU_UI_AdvancedSettings_OP"));
            }
            // Clearing first means the heading always holds exactly one run.
            if (gradientLabel.Inlines.Count > 0)
            {
                gradientLabel.Inlines.Clear();
            }
            gradientLabel.Inlines.Add(gradientBlockText);
            this.lblCurrentAcNo.Content = this.localizationService.GetString("PFXIU_UI_AdvancedSettingsText2");
            this.lblNewAcNo.Content = this.localizationService.GetString("PFXIU_UI_AdvancedSettingsText3");
            this.btnSave.Content = this.localizationService.GetString("PFXIU_UI_Save");
            this.btnClose.Content = this.localizationService.GetString("PFXIU_UI_Close");


        }
    }
}
