/*
 * A WPF window shows a localized "please wait" message with an indeterminate progress bar while a
 * reconfiguration service configures products. The constructor that takes the service stores it
 * and hooks Loaded, and the Loaded handler queues ConfigureProducts on the dispatcher. Closing is
 * cancelled while the service's static in-progress flag is set.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Configuration;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.UIElements
{
    /// <summary>
    /// Interaction logic for ReConfigureWindow.xaml
    /// </summary>
    public partial class ReConfigureWindow : Window
    {
        #region private members
        private ReConfigureService _reConfigureService;
        /// <summary>
        /// This is read at construction, so if the app setting key is absent, ToString on null
        /// throws and the window is never created.
        /// </summary>
        private string _iuClientType = ConfigurationManager.AppSettings["IUInsatllType"].ToString();
        private IULocalizationService localizationService = new IULocalizationService();

        #endregion

        #region cons
        public ReConfigureWindow()
        {
            InitializeComponent();
            LocaliseControls();
        }

        /// <summary>
        /// Only this constructor sets the service and hooks Loaded. The parameterless one leaves
        /// _reConfigureService null and never starts configuration.
        /// </summary>
        public ReConfigureWindow(ReConfigureService reConfigureService)
        {
            InitializeComponent();
            LocaliseControls();
            _reConfigureService = reConfigureService;
            this.Loaded += new RoutedEventHandler(ReConfigureWindow_Loaded);
        }
        #endregion

        #region private methods
        private void LocaliseControls()
        {
            Title = NGDeploy.Shared.Helper.IUManagerFields.IUM_ApplicationTitle;
            MessageLbl.Text = localizationService.GetString("PFXIUM_PleaseWait");
            MessageLbl.FontSize = 16;
            // The chained assignment also sets the window's own Foreground. Each hex string parses
            // with base 16, giving RGB 0, 51, 153.
            MessageLbl.Foreground = Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte("00", 16), Convert.ToByte("33", 16), Convert.ToByte("99", 16)));
            SecondMessageLbl.Text = "\n" + localizationService.GetString("PFXIUM_ReConfigure");
            // Load standard system icon
            MessageIcon.Source = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(
                    System.Drawing.SystemIcons.Asterisk.Handle,
                    System.Windows.Int32Rect.Empty,
                    null);
            MessageIcon.Visibility = System.Windows.Visibility.Visible;
            prbbox.IsIndeterminate = true;
        }

        #endregion

        #region private methods
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The flag is static on ReConfigureService, so it blocks closing for every window
            // instance.
            if (ReConfigureService.ISReConfigrationIsinProgress)
            {
                NGDeploy.Shared.Helper.LogHelper.LogHelperInstance.WriteAuditLog("ReConfigureWindow Window-OnClosing: ", "ReConfigure are in progress");
                e.Cancel = true;
                return;
            }
            base.OnClosing(e);
        }

        private void ReConfigureWindow_Loaded(object sender, RoutedEventArgs e)
        {

            // Posting at Loaded priority runs ConfigureProducts after this handler returns, so the
            // window can show first. The call itself still runs on the UI thread.
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, new System.Windows.Threading.DispatcherOperationCallback(
            delegate
            {                
                _reConfigureService.ConfigureProducts();
                return null;
            }), this);

        }
        #endregion
    }
}
