namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    using System;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Interop;
    using Melrilix.Pfx.NGDeploy.Shared.Helper;

    /// <summary>
    /// Interaction logic for FourceUpgrade.xaml
    /// </summary>
    public partial class FourceUpgrade : Window
    {
        /// <summary>
        /// The force upgrade manager
        /// </summary>
        private static ForceUpgradeManager _forceupgradeManger;

        private IULocalizationService localizationService = new IULocalizationService();

        /// <summary>
        /// Initializes a new instance of the <see cref="FourceUpgrade" /> class.
        /// </summary>
        public FourceUpgrade()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FourceUpgrade" /> class.
        /// </summary>
        /// <param name="forceupgradeManger">The forceupgrade manger.</param>
        public FourceUpgrade(ForceUpgradeManager forceupgradeManger)
        {
            this.InitializeComponent();
            // The manager is held in a static field, so OnClosing and Loaded on every instance use
            // the manager given to the most recently constructed window.
            _forceupgradeManger = forceupgradeManger;

            DataContext = _forceupgradeManger;
            // Sets Text Property for MessageLbl to localized strings
            this.Title = IUManagerFields.IUM_ApplicationTitle;
            this.MessageLbl.Text = localizationService.GetString("PFXIUM_UI_ForceUpgradeMaintext");
            this.MessageLbl.FontSize = 16;
            this.MessageLbl.Foreground = this.Foreground = new SolidColorBrush(Color.FromRgb(Convert.ToByte("00", 16), Convert.ToByte("33", 16), Convert.ToByte("99", 16)));
            this.SecondMessageLbl.Text = "\n" + "Your reinstall time will be different. The number of products currently installed, your computer hardware and your connection speed affect the total reinstall time.";
            // The system asterisk icon is converted from an HICON into a WPF image source.
            this.MessageIcon.Source = Imaging.CreateBitmapSourceFromHIcon(System.Drawing.SystemIcons.Asterisk.Handle, Int32Rect.Empty, null);
            this.MessageIcon.Visibility = Visibility.Visible;
            // Upgrade work starts from Loaded, so it begins only after the window has been shown.
            this.Loaded += this.FourceUpgrade_Loaded;
        }

        /// <summary>
        /// Hanldes closing event
        /// </summary>
        /// <param name="e">Cancellation Eventargs</param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Closing is refused while upgrades run, whether it comes from the title bar or from
            // code, and each refused attempt is audit-logged. A manager must have been set by the
            // other constructor.
            if (_forceupgradeManger.UpgradesRunning)
            {
                LogHelper.LogHelperInstance.WriteAuditLog("FourceUpgrade Window-OnClosing: ", _forceupgradeManger.UpgradesRunning.ToString());
                e.Cancel = true;
            }
            else
            {
                //If no upgrades running then just close application as usual.
                base.OnClosing(e);
            }
        }

        /// <summary>
        /// Handle Forceupgrade window loded
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        void FourceUpgrade_Loaded(object sender, RoutedEventArgs e)
        {
            _forceupgradeManger.StartUninstall();

        }
    }
}
