/*
 * Window that makes sure an account number is known before the client goes on. The constructor
 * builds the localized prompt and reads a stored number, from OpServer preferences or from
 * PreferenceManager depending on the install type. If a number exists and the SaaS environment is
 * unchanged, the window hides and publishes the number to IUManagerHelper.AccountNo. Otherwise it
 * opens modally: OK checks for input, validates the number through the product list, registers the
 * office node and saves preferences, then closes. Cancel closes and shuts the application down.
 * Static helpers read a WCF endpoint address from the assembly's config file.
 */
namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    using System.Windows;
    using System;
    using Melrilix.Pfx.NGDeploy.Shared.Helper;
    using Melrilix.Pfx.NGDeploy.Client.Common;
    using System.Windows.Documents;
    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
    using Infrastructure.Interfaces;
    using System.Reflection;
	using System.ServiceModel;
    using System.Configuration;
    using System.Xml;
    using Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper;
    using System.ServiceModel.Security;
    using System.IO;
    using MELRILIX.CommonUIFramework.Controls;


    /// <summary>
    /// Interaction logic for UserAccount.xaml
    /// </summary>
    public partial class UserAccount : Window
    {
        private string domainName = string.Empty;
        private const string SUB_KEY_VALUE = "NGDeployUpdateManager";
        /// <summary>
        /// The descendant axes match the first endpoint element under any client section, wherever
        /// it sits in the config.
        /// </summary>
        private static string NodePath = "//system.serviceModel//client//endpoint";
        /// <summary>
        /// Read once when the type is first used; the IUInsatllType setting must exist, or ToString
        /// on the missing value fails the type initializer. Values compared here are SAASClient,
        /// OpServer and OpClient.
        /// </summary>
        private static string _IUClientType = ConfigurationManager.AppSettings["IUInsatllType"].ToString();
        private static IULocalizationService localizationService = new IULocalizationService();
        /// <summary>
        /// Constructor
        /// </summary>
        public UserAccount()
        {
            
            InitializeComponent();
            Run run = new Run(localizationService.GetString("PFXIU_UI_EnterAccountNo"));
            Run runpfx = new Run(" " + localizationService.GetString("PFXIU_UI_fx"));
            runpfx.FontStyle = FontStyles.Italic;
            Run runpfx2 = new Run(" " + localizationService.GetString("PFXIU_UI_EnterAccountNo_Text2"));
            // Clearing first removes any inlines from the XAML so the prompt is built only from
            // the localized runs below.
            if (this.lblSelectAccount.Inlines.Count > 0)
            {
                this.lblSelectAccount.Inlines.Clear();
            }
            this.lblSelectAccount.Inlines.Add(run);
            // SaaS installs show no product name. English adds one product-name run; other
            // cultures add the ProSystem run followed by the italic fx run.
            if (_IUClientType != "SAASClient")
            {
                if (IULocalizationService.CultureName == IUCultureName.EN)
                {
                    this.lblSelectAccount.Inlines.Add(new Run(" " + localizationService.GetString("PFXIU_UI_MELRILIX")));
                }
                else
                {
                    this.lblSelectAccount.Inlines.Add(new Run(" " + localizationService.GetString("PFXIU_UI_ProSystem")));
                    this.lblSelectAccount.Inlines.Add(runpfx);
                }
            }

            this.lblSelectAccount.Inlines.Add(runpfx2);
            lblAccount.Content = localizationService.GetString("PFXIU_UI_AccountNo");
            this.btnOk.Content = localizationService.GetString("PFXIU_UI_OkBtnContent");
            this.btnCancel.Content = localizationService.GetString("PFXIUMCancel");
            Title = IUManagerFields.IUM_ApplicationTitle;


            string iuAccountNumber = null;
            if (_IUClientType == "OpServer")
            {
                OPPreferencesData opPreferncesData = OPServerPreferenceManger.GetPreferencesData();
                if (opPreferncesData != null)
                {
                    iuAccountNumber = opPreferncesData.AccountNumber;
                }
            }
            else
            {
                iuAccountNumber = PreferenceManager.GetAccountNumber();
            }

            // A changed SaaS environment forces the prompt even when a number is already stored.
            if (string.IsNullOrEmpty(iuAccountNumber) || ISEnvironmentChanged)
            {
                LogHelper.LogHelperInstance.WriteAuditLog("UserAccount.UserAccount", "Account number required");
                if (AutoRunSingleton.IsAutoRun)
                {
                    this.WindowState = WindowState.Minimized;
                }
                Topmost = true;
                // ShowDialog blocks until OK or Cancel closes the window, so the lines after it
                // run once the dialog has ended.
                this.ShowDialog();
                txtAccountNo.Focus();
                // Reading the property again builds a new ReConfigureService and repeats the
                // check.
                IUManagerHelper.ISEnvironmentChanged = this.ISEnvironmentChanged;
            }
            else
            {
                // With a stored number no dialog is shown; the window is only hidden.
                this.Hide();
                IUManagerHelper.AccountNo = iuAccountNumber;
            }
        }

        /// <summary>
        /// Returns the address attribute of the first matching endpoint; the config must contain
        /// such an endpoint with an address, or the lookup throws.
        /// </summary>
        public static string GetEndpointAddress()
        {

            XmlDocument xmldoc = loadConfigDocument();
            return xmldoc.SelectSingleNode(NodePath).Attributes["address"].Value;

        }
        public static XmlDocument loadConfigDocument()
        {

            try
            {
                XmlDocument doc;
                doc = new XmlDocument();
                doc.Load(getConfigFilePath());
                return doc;
            }
            catch (System.IO.FileNotFoundException e)
            {
                // Only a missing file is wrapped with the localized message; parse errors and
                // other IO errors propagate unchanged.
                throw new Exception(localizationService.GetString("PFXIUM_NoConfigFile"), e);
            }

        }
        private static string getConfigFilePath()
        {
            // Appends to the full assembly path, so Client.exe maps to Client.exe.config in the
            // same folder.
            return System.Reflection.Assembly.GetExecutingAssembly().Location + ".config";
        }


        private void btnOk_Click(object sender, RoutedEventArgs e)
        {

            // The empty check runs first so no service call is made for blank input; ShowNGClient
            // runs only when saving reports success.
            if (this.CheckMandatoryValue())
            {
                if (this.SaveAccountNumber())
                {
                    ShowNGClient();
                }
            }
        }

        private void ShowNGClient()
        {
            try
            {
                //Close this window
                Close();
                
                // The trimmed text becomes the account number the rest of the client reads from
                // IUManagerHelper.
                IUManagerHelper.AccountNo = txtAccountNo.Text.Trim();
                
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("UserAccount.ShowNGClient", ex);
                // When the UI Policy asks for a rethrow, the exception leaves this handler and the
                // account-code check below is skipped.
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
                // These two codes reopen the dialog so the user can enter a different number.
                if ((ex.Message.Equals("PFXLIC18504", StringComparison.OrdinalIgnoreCase)) ||
                    (ex.Message.Equals("PFXNGD10001", StringComparison.OrdinalIgnoreCase)))
                {
                    this.ShowDialog();
                    PFXMessageBoxN.Show(localizationService.GetString("PFXIUM71002"), Melrilix.Pfx.NGDeploy.Shared.Helper.IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Hand);
                    txtAccountNo.Focus();
                    return;


                }


            }
        }
        private bool IsAccountNoVaild(string accountNo)
        {
            bool toReturn = false;

            try
            {
                LogHelper.LogHelperInstance.WriteErrorLog("UserAccount.IsAccountNoVaild", "Validating the account No :" + accountNo);
                CoreLocalSingleton.Instance.GetProductList(accountNo);
                toReturn = true;
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("UserAccount.IsAccountNoVaild", ex);
            }



            return toReturn;
        }

        private bool SaveAccountNumber()
        {
            bool toReturn = false;
            try
            {

                if (_IUClientType == "SAASClient")
                {
                    // SaaS installs point the endpoint at the account's pod before the
                    // product-list call, so validation reaches that pod.
                    PodHelper.PodHelperInstance.SetEndpoint(txtAccountNo.Text.Trim(), "");
                }
                // Acts as the validation step: a rejected number is signalled only by this call
                // throwing, which lands in the catch below.
                CoreLocalSingleton.Instance.GetProductList(txtAccountNo.Text.Trim());
                toReturn = true;

                if (toReturn)
                {
                    IUManagerHelper managerHelper = new IUManagerHelper();
                    // A number that is not a valid Int32 makes Convert.ToInt32 throw; its message
                    // matches none of the account codes, so the catch closes the window and shuts
                    // down.
                    managerHelper.RegisterOfficeNode(Convert.ToInt32(txtAccountNo.Text.Trim()), false);

                    if (_IUClientType == "OpServer")
                    {
                        // OpServer preferences are built from scratch, so only the fields set here
                        // are written.
                        OPPreferencesData preferences = new OPPreferencesData();
                        preferences.AccountNumber = txtAccountNo.Text.Trim();
                        preferences.FirstTimeDownload = true;
                        //PRO-76167: This is being added to distinguish between the central office and regional servers, PU will only update
                        //for servers with the ISPrimaryServer flag is true.
                        try
                        {
                            // Only a central-office server is marked primary; any other server
                            // keeps the default.
                            if (IUManagerHelper.IsCentralOffice())
                            {
                                preferences.ISPrimaryServer = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogHelperInstance.WriteErrorLog("UserAccount.SaveAccountNumber", ex);
                            PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_Default_ERROR"),
                                  Melrilix.Pfx.NGDeploy.Shared.Helper.IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Hand);
                            IUManagerHelper.ApplicationShutDown();
                        }
                        OPServerPreferenceManger.SavePreferencesDataToLocal(preferences);
                    }
                    else
                    {
                        // Loads existing preferences so fields not set here keep their saved
                        // values; a new object is used when nothing was read.
                        PreferenceManager arPreferencesData_BinaryList = PreferenceManager.ReadPreferences();
                        if (arPreferencesData_BinaryList == null)
                            arPreferencesData_BinaryList = new PreferenceManager();

                        arPreferencesData_BinaryList.AccountNumber = txtAccountNo.Text.Trim();
                        arPreferencesData_BinaryList.FirstTimeDownload = true;
                        if (_IUClientType == "SAASClient")
                        {
                            // The pod name chosen by SetEndpoint above is stored so later runs can
                            // reuse it.
                            arPreferencesData_BinaryList.PODName = PodHelper.PodHelperInstance.PODName;
                        }

                        // this is to serialize preferences into local folder
                        PreferenceManager.SavePreferences(arPreferencesData_BinaryList);
                    }
                }

            }
            catch (Exception ex)
            {

                LogHelper.LogHelperInstance.WriteErrorLog("UserAccount.SaveAccountNumber", ex);
                // Only the account-rejected codes keep the window open for another try; every
                // other failure closes it and exits.
                if (ex.Message.Equals("PFXIUM71002") ||
                    ex.Message.Equals("PFXLIC18504", StringComparison.OrdinalIgnoreCase) ||
                    ex.Message.Equals("PFXNGD10001", StringComparison.OrdinalIgnoreCase))
                {
                    PFXMessageBoxN.Show(localizationService.GetString("PFXIUM71002"), Melrilix.Pfx.NGDeploy.Shared.Helper.IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Hand);
                    txtAccountNo.Focus();
                }
                else
                {
                    this.Close();
                    PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_Default_ERROR"),
                        Melrilix.Pfx.NGDeploy.Shared.Helper.IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Hand);
                    IUManagerHelper.ApplicationShutDown();
                }
            }
            // Set to true once the product-list call returns, and btnOk_Click reads it to decide
            // whether to continue.
            return toReturn;
        }

        private bool CheckMandatoryValue()
        {
            bool toReturn = false;
            // Trimming first makes whitespace-only input count as empty.
            if (txtAccountNo.Text.Trim() == string.Empty)
            {
                MessageBox.Show(localizationService.GetString("PFXIUM71002"),
                    Melrilix.Pfx.NGDeploy.Shared.Helper.IUManagerFields.IUM_ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Hand);
                toReturn = false;
                txtAccountNo.Focus();
            }
            else
            {
                toReturn = true;
            }
            return toReturn;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
            // Cancel ends the whole application, not just this window.
            IUManagerHelper.ApplicationShutDown();
        }

        #region Impersonate user
        /// <summary>
        /// The numeric values follow the Windows SECURITY_IMPERSONATION_LEVEL levels, from
        /// anonymous (0) to delegation (3).
        /// </summary>
        public enum SECURITY_IMPERSONATION_LEVEL
        {
            SecurityAnonymous = 0,
            SecurityIdentification = 1,
            SecurityImpersonation = 2,
            SecurityDelegation = 3,
        }
        #endregion

        private bool ISEnvironmentChanged
        {
            get
            {
                //If the install type is OpServer or OpClient, return from here as there are no differences of environment for those.
                if (_IUClientType == "OpServer" || _IUClientType == "OpClient")
                {
                    return false;
                }
                // Every read creates a new service and repeats the check, so the result is never
                // cached.
                IReConfigureService reconfigureService = new ReConfigureService();

                // True when the installed SaaS product differs from the intended one.
                return !reconfigureService.IsSaaSProductInstallSameAsIntended();
            }
        }
    }
}
