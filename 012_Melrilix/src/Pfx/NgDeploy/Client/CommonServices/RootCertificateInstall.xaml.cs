/*
 * Installs a root certificate through the update service when an HTTPS handshake fails on the
 * expected certificate, and tells the user what happened. CheckCertificateInstall registers a
 * process-wide ServicePointManager callback. On a failed handshake, the callback writes a
 * localized log line. If that line names the certificate, it queues the error message and a modal
 * window of this class on the UI thread. The window's constructor starts a BackgroundWorker that
 * calls the service and stores the result in the static install flag. When the worker completes,
 * the window hides and shows the error again if the install failed. The static fields (the flag,
 * the log text and the error runs) carry state between the callback, the worker and the window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Interop;
using System.Diagnostics.CodeAnalysis;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using MELRILIX.CommonUIFramework.Controls;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.UpdateWcfServiceProxy;
using System.Net;
using System.Net.Security;
using Melrilix.Pfx.NGDeploy.Client.Common;
using System.Configuration;
using System.ComponentModel;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    /// <summary>
    /// Interaction logic for RootCertificateInstall.xaml
    /// </summary>
    public partial class RootCertificateInstall : Window
    {
        /// <summary>
        /// Starts true, so CheckCertificateInstall reports success until a handshake or an install
        /// attempt says otherwise. It is written both by the validation callback and by the worker
        /// thread.
        /// </summary>
        public static bool _isCertificateInstalled = true;
        /// <summary>
        /// Filled by SetCertificateString, which replaces the list with a new one on each call.
        /// </summary>
        static List<Inline> _certificateString = new List<Inline>();
        static IULocalizationService localizationService = new IULocalizationService();
        /// <summary>
        /// Log text of the last failed handshake. ShowCertificateError shows a message only when
        /// this text contains the localized certificate name, so while it is empty nothing is
        /// shown.
        /// </summary>
        private static string _certificatelogString = string.Empty;
        /// <summary>
        /// Read once, when the type is first used. If the key is absent, AppSettings returns null
        /// and the ToString call throws during type initialization.
        /// </summary>
        private static readonly string _IUClientType = ConfigurationManager.AppSettings["IUInsatllType"].ToString();

        /// <summary>
        /// Static, so each new window replaces the reference held by the previous one.
        /// </summary>
        private static BackgroundWorker configureRootCertificateWorker;

        /// <summary>
        /// Set on the UI thread while the install window is shown, so only one is open at a time.
        /// </summary>
        private static bool _isInstallWindowOpen;

        public RootCertificateInstall()
        {
            InitializeComponent();
            SetPropertyRootCertificateWindow();

            // The worker starts at once, so the install runs while the progress bar set up above
            // is showing.
            configureRootCertificateWorker = new BackgroundWorker();
            configureRootCertificateWorker.DoWork += ConfigureRootCertificateWorker_DoWork;
            configureRootCertificateWorker.RunWorkerCompleted += ConfigureRootCertificateWorker_RunWorkerCompleted;
            configureRootCertificateWorker.WorkerReportsProgress = true;
            configureRootCertificateWorker.RunWorkerAsync();
        }

        private void ConfigureRootCertificateWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Hide runs before the error check, so the progress window is gone before any error
            // box opens.
            Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
            {
                Hide();
                // Reads the static result written by DoWork, so the error list shown is the one
                // built when the install window was opened.
                if (!_isCertificateInstalled)
                {
                    ShowCertificateError(_certificateString);
                }
            }));
        }

        private void ConfigureRootCertificateWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread and keeps only the service's boolean. If the call throws,
            // the assignment never happens and the flag keeps its earlier value.
            _isCertificateInstalled = InstallRootCertificate();
        }

        /// <summary>
        /// Sets window title and messages properties.
        /// </summary>
        private void SetPropertyRootCertificateWindow()
        {
            this.Title = IUManagerFields.IUM_ApplicationTitle;

            MessageLbl.Text = localizationService.GetString("PFXIUM_PleaseWait", null);
            MessageLbl.FontSize = 16;
            // Parses hex byte text into an RGB brush, the same one used for the headline runs of
            // the error and success boxes. Assigning this.Foreground as well makes it the window's
            // inherited text color.
            MessageLbl.Foreground = this.Foreground = new SolidColorBrush(Color.FromRgb(Convert.ToByte("00", 16), Convert.ToByte("33", 16), Convert.ToByte("99", 16)));
            SecondMessageLbl.Text = "\n" + localizationService.GetString("PFXIUM_InstallSecurityCert", null);
            // Converts the system asterisk icon handle into a WPF bitmap.
            MessageIcon.Source = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(System.Drawing.SystemIcons.Asterisk.Handle, Int32Rect.Empty, null);
            this.MessageIcon.Visibility = System.Windows.Visibility.Visible;
            // Indeterminate, because the service call reports no progress.
            prbbox.IsIndeterminate = true;
        }

        internal bool InstallRootCertificate()
        {
            // Creates a new proxy for each call and returns the service's result unchanged.
            UpdateWcfServiceClient updateServiceProxy = new UpdateWcfServiceClient();
            return updateServiceProxy.InstallRootCertificate();
        }

        /// <summary>
        /// ShowRootCertificateErrorMessage show the certificate error message for the user
        /// </summary>
        /// <param name="certificateString">Collection of error message for Root Certificate</param>
        internal static void ShowCertificateError(List<Inline> certificateString)
        {
            // Same condition as in the validation callback, so a failure whose log text lacks the
            // certificate name shows nothing here.
            if (string.Empty != _certificatelogString && _certificatelogString.Contains(localizationService.GetString("PFXIUM_CertificateName", null)))
            {
                List<Inline> certificateLogString = new List<Inline>();
                Run run3 = new Run(localizationService.GetString("PFXIUM_CertInstallErr", null) + "\n");
                run3.FontSize = 18;
                run3.Foreground = new SolidColorBrush(Color.FromRgb(Convert.ToByte("00", 16), Convert.ToByte("33", 16), Convert.ToByte("99", 16)));
                certificateLogString.Add(run3);
                // Appends the caller's runs after the headline, so the headline always comes
                // first.
                foreach (Inline item in certificateString)
                {
                    certificateLogString.Add(item);
                }

                PFXMessageBoxN.Show(certificateLogString, IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Error);
            }


        }

        private static void ShowCertificateInstallSuccess()
        {
            string certificatesuccessString = localizationService.GetString("PFXIUM_CertInstallCompleteDesc", null);
            List<Inline> certificateSuccessString = new List<Inline>();
            // A larger headline run is followed by a plain description run, and both are shown in
            // an information box.
            Run run3 = new Run(localizationService.GetString("PFXIUM_InstallComplete", null) + " \n");
            run3.FontSize = 18;
            run3.Foreground = new SolidColorBrush(Color.FromRgb(Convert.ToByte("00", 16), Convert.ToByte("33", 16), Convert.ToByte("99", 16)));
            Run runDesc = new Run(certificatesuccessString);
            certificateSuccessString.Add(run3);
            certificateSuccessString.Add(runDesc);

            PFXMessageBoxN.Show(certificateSuccessString, IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Information);
        }

        public static bool CheckCertificateInstall()
        {
             // Replaces any callback already set. From now on it runs on every later HTTPS
             // handshake made through ServicePointManager.
             ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) =>
             {
                 // A clean handshake sets the flag back to true and accepts the certificate.
                 if (sslPolicyErrors == SslPolicyErrors.None)
                 {
                     _isCertificateInstalled = true;
                     return _isCertificateInstalled;
                 }

                // The log text and the displayed runs (SetCertificateString) branch the same way:
                // French culture, then SaaS client type, then the rest; the three branches must be
                // kept matching.
                if (IULocalizationService.CultureName == IUCultureName.fr_FR)
                {
                    // Text2 is formatted with four values: the policy errors, the issuer, the
                    // certificate text and the chain text.
                    _certificatelogString = localizationService.GetString("PFXIUM_CertErrorLog_Text1", null) + " " + localizationService.GetString("PFXIU_UI_MELRILIX", null) + " " + string.Format(localizationService.GetString("PFXIUM_CertErrorLog_Text2", null), sslPolicyErrors.ToString(),
                     certificate.Issuer, certificate.ToString(), chain.ToString());
                }
                else
                {
                    if (_IUClientType == "SAASClient")
                    {
                        _certificatelogString = localizationService.GetString("PFXIUM_CertErrorLog_Text1", null) + " " + localizationService.GetString("MELRILIX_IUM_Title", null) + " " + string.Format(localizationService.GetString("PFXIUM_CertErrorLog_Text2", null), sslPolicyErrors.ToString(),
                     certificate.Issuer, certificate.ToString(), chain.ToString());
                    }
                    else
                    {
                        _certificatelogString = localizationService.GetString("PFXIUM_CertErrorLog_Text1", null) + " " + localizationService.GetString("PFXIU_UI_ProSystem", null) + " " + localizationService.GetString("PFXIU_UI_fx", null) + " " + string.Format(localizationService.GetString("PFXIUM_CertErrorLog_Text2", null), sslPolicyErrors.ToString(),
                     certificate.Issuer, certificate.ToString(), chain.ToString());
                    }
                }

                 // Every failed handshake is logged, even when no window is shown afterwards.
                 Melrilix.Pfx.NGDeploy.Shared.Helper.LogHelper.LogHelperInstance.WriteErrorLog("RootCertificateInstall", _certificatelogString);
                // Only a failure that names the expected certificate brings up the error and then
                // the modal install window, queued on the UI thread and one window at a time; the
                // error runs are built there too, as WPF elements belong to the thread that makes
                // them. That window's worker may later raise the error again.
                if (string.Empty != _certificatelogString && _certificatelogString.Contains(localizationService.GetString("PFXIUM_CertificateName", null)))
                {
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // A second failing handshake queued while a window is open returns here,
                        // so dialogs do not stack.
                        if (_isInstallWindowOpen)
                        {
                            return;
                        }
                        _isInstallWindowOpen = true;
                        try
                        {
                            SetCertificateString();
                            ShowCertificateError(_certificateString);

                            RootCertificateInstall rootCertWindow = new RootCertificateInstall();
                            rootCertWindow.ShowDialog();
                        }
                        finally
                        {
                            // Cleared in finally, so an exception from the dialog does not leave
                            // later failures ignored.
                            _isInstallWindowOpen = false;
                        }
                    }));
                }
                 // Any handshake with a policy error is rejected, whether or not the install
                 // window appears.
                 return false;
             };
            // Returns the flag as it stands now. The callback above runs only on later handshakes,
            // so its outcome is not part of this return value.
            return _isCertificateInstalled;
        }

        /// <summary>
        /// Builds the error runs shown for a failed handshake; called on the UI thread.
        /// </summary>
        private static void SetCertificateString()
        {
            // run1 opens the message in all three branches.
            Inline run1 = new Run(localizationService.GetString("PFXIUM_CertErrorLog_Text1", null));

            if (IULocalizationService.CultureName == IUCultureName.fr_FR)
            {
                Inline run2 = new Run(" " + localizationService.GetString("PFXIU_UI_MELRILIX", null));
                Inline run4 = new Run(" " + localizationService.GetString("PFXIUM_CertificateError", null));
                Inline run5 = new Run(" " + localizationService.GetString("PFXIUM_CertLogFile", null));

                // A fresh list on each call, so runs from an earlier failure are not reused.
                _certificateString = new List<Inline>();
                _certificateString.Add(run1);
                _certificateString.Add(run2);
                _certificateString.Add(run4);
                _certificateString.Add(run5);
            }
            else
            {
                if (_IUClientType == "SAASClient")
                {
                    Inline run4 = new Run(" " + localizationService.GetString("PFXIUM_CertificateError", null));
                    Inline run5 = new Run(" " + localizationService.GetString("PFXIUM_CertLogFile", null));
                    Inline run3 = new Run(" " + localizationService.GetString("MELRILIX_IUM_Title", null));
                    
                    // Here the product title sits between the opening text and the error text.
                    _certificateString = new List<Inline>();
                    _certificateString.Add(run1);
                    _certificateString.Add(run3);
                    _certificateString.Add(run4);
                    _certificateString.Add(run5);
                }
                else
                {
                    Inline run2 = new Run(" " + localizationService.GetString("PFXIU_UI_ProSystem", null));
                    // Only this branch sets its product suffix in italics; the log text of
                    // CheckCertificateInstall keeps it as plain text.
                    Inline run3 = new Italic(new Run(" " + localizationService.GetString("PFXIU_UI_fx", null)));

                    Inline run4 = new Run(" " + localizationService.GetString("PFXIUM_CertificateError", null));
                    Inline run5 = new Run(" " + localizationService.GetString("PFXIUM_CertLogFile", null));

                    // Five runs in this branch against four in the others, because the product
                    // name is split across two runs.
                    _certificateString = new List<Inline>();
                    _certificateString.Add(run1);
                    _certificateString.Add(run2);
                    _certificateString.Add(run3);

                    _certificateString.Add(run4);
                    _certificateString.Add(run5);
                }
            }
        }
    }
}
