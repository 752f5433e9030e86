/*
 * Shows a window while the installed product's licensing information is updated, and the window
 * closes itself when the work ends. The constructor builds the message for the current culture,
 * starts a 500 ms timer and hooks Loaded. The Loaded handler runs on the UI thread: it hides the
 * system menu, waits 40 seconds, tries the update twice and falls back to a prompt loop. The
 * shared _isinProgress flag ties these steps together: OnClosing refuses to close while it is
 * true, and the timer closes the window at its first tick after the flag turns false. The
 * service's ISLicenseUpdateSucess flag is reset on construction and set to true only after an
 * update succeeds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Threading;
using MELRILIX.CommonUIFramework.Controls;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using static Melrilix.Pfx.NGDeploy.Client.Common.Constants;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    /// <summary>
    /// Interaction logic for LicensingUpdate.xaml
    /// </summary>
    public partial class LicensingUpdate : Window
    {
        #region Private Field
        /// <summary>
        /// True from construction until the Loaded work finishes; while true it blocks closing and
        /// keeps the timer polling.
        /// </summary>
        private bool _isinProgress;
        private InstallProductService _installProductService;
        private IULocalizationService localizationService = new IULocalizationService();
        /// <summary>
        /// Polls every 500 ms so the window closes itself once the licensing work is done.
        /// </summary>
        DispatcherTimer _timer ;
        /// <summary>
        /// These are the Win32 index of the window style value and its system-menu bit, and the
        /// Loaded handler uses them to remove the title-bar close button.
        /// </summary>
        private const int GWL_STYLE = -16;
        private const int WS_SYSMENU = 0x80000;
        #endregion
        /// <summary>
        /// Designer constructor: it runs InitializeComponent only, so no timer, service or Loaded
        /// handler is set up and the window does not close itself.
        /// </summary>
        public LicensingUpdate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates the window that updates the licensing information of the installed product.
        /// </summary>
        public LicensingUpdate(InstallProductService installProductService,string productTitle)
        {

            InitializeComponent();
            this.Title = IUManagerFields.IUM_ApplicationTitle;
            Inline completingLine = new Run(localizationService.GetString("PFXIUM_Completing"));
            Inline prosystLine = new Run(" " + localizationService.GetString("PFXIU_UI_ProSystem"));
            Inline fxline = new Italic(new Run(" " + localizationService.GetString("PFXIU_UI_fx")));
            Inline docDirLine = new Run(" " + localizationService.GetString("PFXIUM_CompleteDocSrvrConfig"));
            Inline cchline = new Run(" " + localizationService.GetString("PFXIU_UI_MELRILIX"));

            // Removes any inlines the XAML placed in the label, so the localized runs below
            // replace that content instead of following it.
            if(MessageLbl.Inlines.Count > 0)
            {
                MessageLbl.Inlines.Clear();
            }

            // The fr_CA text uses the MELRILIX run in place of the ProSystem and italic fx runs;
            // the other cultures get four runs.
            if (IULocalizationService.CultureName == IUCultureName.fr_CA)
            {
                MessageLbl.Inlines.Add(completingLine);
                MessageLbl.Inlines.Add(cchline);
                MessageLbl.Inlines.Add(docDirLine);
            }
            else
            {
                MessageLbl.Inlines.Add(completingLine);
                MessageLbl.Inlines.Add(prosystLine);
                MessageLbl.Inlines.Add(fxline);
                MessageLbl.Inlines.Add(docDirLine);
            }

            SecondMessageLbl.Text = localizationService.GetString("PFXIUM_SYNC_MSGINFO");
            // Converts the handle of the system exclamation icon into a WPF bitmap for the image.
            imgsync.Source = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(System.Drawing.SystemIcons.Exclamation.Handle, Int32Rect.Empty, null);


            // The flag is set before the timer starts, so the first tick 500 ms later sees work in
            // progress and keeps polling.
            _isinProgress = true ;
            _timer = new System.Windows.Threading.DispatcherTimer();
            _timer.Interval = TimeSpan.FromMilliseconds(500);
            _timer.Tick += _timer_Tick;
            _timer.Start();
             _installProductService = installProductService;
            // Reset so the caller sees failure unless one of the update attempts below succeeds.
            _installProductService.ISLicenseUpdateSucess = false;
            this.Loaded += LicensingUpdate_Loaded;
        }

        private void LicensingUpdate_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
          // Queued at Loaded priority so the work runs after the window has a handle and after
          // pending higher-priority dispatcher work, such as rendering, has been processed.
          this.Dispatcher.BeginInvoke(DispatcherPriority.Loaded,new DispatcherOperationCallback(delegate(object arg)
            {
               
                var hwnd = new WindowInteropHelper(this).Handle;

                // Disable Close button
                ManagedWrapper.ManagedWrapperInstance.ManagedSetWindowLong(hwnd, GWL_STYLE, ManagedWrapper.ManagedWrapperInstance.ManagedGetWindowLong(hwnd, GWL_STYLE) & ~WS_SYSMENU);

                LogHelper.LogHelperInstance.WriteTraceLog("LicensingUpdate_Loaded", "Thread wait time is 40 sec");
              
                // Blocks the UI thread for 40 seconds, so no input, painting or timer tick is
                // handled in that time. Each attempt adds its own 5-second pause, so a success on
                // the first try returns after about 45 seconds and a result from the second try
                // after about 50.
                Thread.Sleep(  40000);

                LogHelper.LogHelperInstance.WriteTraceLog("LicensingUpdate_Loaded", "calling UpdateLicensingInfo");

                // The && short-circuits: the second attempt runs only if the first returns false,
                // and the prompt appears only if both attempts fail.
                if (!UpdateLicencingInfo() && !UpdateLicencingInfo())
                {
                    PromptLicencingInfoUpdate();
                }

                // Cleared only after the whole chain, including any prompt loop, so the next timer
                // tick closes the window.
                _isinProgress = false;
                return null;
            }), this);

        }

        #region Command Related
        /// <summary>
        /// Cancels every close request while the flag is set, including one from Close; after that,
        /// closing proceeds normally.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (_isinProgress)
            {
                LogHelper.LogHelperInstance.WriteAuditLog("LicensingUpdate.OnClosing", "LicensingUpdate is in Progress");
                e.Cancel = true;
            }
            else
            {
                base.OnClosing(e);
            }
        }
        #endregion

        #region Impl

        /// <summary>
        /// Stops the timer before checking. While work is in progress it restarts for another 500
        /// ms; otherwise it closes the window and leaves the timer stopped.
        /// </summary>
        void _timer_Tick(object sender, EventArgs e)
        {
            _timer.Stop();
            if (_isinProgress)
            {
                _timer.Start();
                return;
            }
            else
               Close();

        }

        /// <summary>
        /// Waits 5 seconds on the calling thread and then asks the service to update licensing,
        /// passing true. On success it sets the service flag and sends the email, with trace logs
        /// around the send. It returns the service's result unchanged.
        /// </summary>
        private bool UpdateLicencingInfo()
        {
            Thread.Sleep(5000);
            bool isLicense = _installProductService.UpdateLicensingInfo(true);
            if (isLicense)
            {
                _installProductService.ISLicenseUpdateSucess = true;
                LogHelper.LogHelperInstance.WriteTraceLog("UpdateLicencingInfo", "updateLicensingInfo completed");
                LogHelper.LogHelperInstance.WriteTraceLog("UpdateLicencingInfo", "Send email start");
                _installProductService.SendEmail();
                LogHelper.LogHelperInstance.WriteTraceLog("UpdateLicencingInfo", "Send email end");
            }
            return isLicense;

        }
        /// <summary>
        /// Shows a message of three runs, the middle one bold, with two custom buttons. A button2
        /// result starts another attempt, and if that attempt fails this prompt is shown again
        /// through recursion, so the loop repeats until an attempt succeeds or another result comes
        /// back. Any other result clears the service flag, shows the failure message and writes an
        /// error log.
        /// </summary>
        private void PromptLicencingInfoUpdate()
        {
            

            Inline licenceUpdateEmailMessage = new Run(localizationService.GetString("PFXIUM_LicenseErrorEmail"));
            Inline retryMessage = new Bold(new Run(" " + localizationService.GetString("PFX_IU_UI_Retry")));
            Inline licenceUpdateEmailMessage2 = new Run(" " + localizationService.GetString("PFXIUM_LicenseErrorEmail2"));
          
            List<Inline> inlineList = new List<Inline>();
            inlineList.Add(licenceUpdateEmailMessage);
            inlineList.Add(retryMessage);
            inlineList.Add(licenceUpdateEmailMessage2);
           
            List<PFXMessageBoxCustomButtons> buttonsList = new List<PFXMessageBoxCustomButtons>();
            PFXMessageBoxCustomButtons retryButton = new PFXMessageBoxCustomButtons(localizationService.GetString("PFXIUMRetry"), true, false);
            PFXMessageBoxCustomButtons cancelButton = new PFXMessageBoxCustomButtons(localizationService.GetString("PFXIUMCancel"), false, false);
            buttonsList.Add(retryButton);
            buttonsList.Add(cancelButton);

            IPFXMessageBoxResult pfxMessageResult = PFXMessageBoxN.Show(inlineList,
                                                                               IUManagerFields.IUM_ApplicationTitle, buttonsList, PFXMessageBoxImage.Information);

            if (pfxMessageResult.customSelectedButton == PFXMessageBoxSelectedCustomButton.button2)
            {
                if (!UpdateLicencingInfo())
                {
                    PromptLicencingInfoUpdate();

                }
            }
            else
            {
                _installProductService.ISLicenseUpdateSucess = false;
                PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_Licensing_Failure_Email"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Information);
                LogHelper.LogHelperInstance.WriteErrorLog("PromptLicencingInfoUpdate", "UpdateLicensingInfo and sending mail failed");

            }

        }
        #endregion
    }
}
