/*
 * Shows a progress window while add-in updates for a product are installed, and starts that
 * installation once the window has loaded. The two-argument constructor stores the product info
 * and update service, sets the localised text and styling, and hooks Loaded. The Loaded handler
 * queues ConfigureDSP on the dispatcher, and OnClosing refuses to close while UpdateService
 * reports that a DSP update is in progress.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Threading;
using MELRILIX.CommonUIFramework.Controls;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.UpdateWcfServiceProxy;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using TextBlock = MELRILIX.CommonUIFramework.Controls.PFXTextBlock;
using Label = MELRILIX.CommonUIFramework.Controls.PFXLabel;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.UIElements
{
    public partial class AddInUpdates : Window
    {
        private SystemProductInfo _systemProductInfo;
        private UpdateService updateservice;
        private string _iuClientType = System.Configuration.ConfigurationManager.AppSettings["IUInsatllType"].ToString();
        IULocalizationService localizationService = new IULocalizationService();
        /// <summary>
        /// This constructor only builds the XAML. It sets no product or service, localises nothing
        /// and hooks no Loaded handler, so no installation is started.
        /// </summary>
        public AddInUpdates()
        {
            InitializeComponent();
        }
        public AddInUpdates(SystemProductInfo systemProductInfo, UpdateService updateService)
        {
            InitializeComponent();
            _systemProductInfo = systemProductInfo;
            updateservice = updateService;
            LocaliseControls();
            Loaded += AddInUpdates_Loaded;
        }
        private void LocaliseControls()
        {
            //Set IU Manager Title
            Title = IUManagerFields.IUM_ApplicationTitle;
            MessageLbl.Text = localizationService.GetString("PFXIUM_PleaseWait");
            MessageLbl.FontSize = 16;
            MessageLbl.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte("00", 16), System.Convert.ToByte("33", 16), System.Convert.ToByte("99", 16)));
            Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte("00", 16), System.Convert.ToByte("33", 16), System.Convert.ToByte("99", 16)));
            // The product title comes from the SystemProductInfo passed in, so LocaliseControls
            // must run after _systemProductInfo is assigned, as the constructor does.
            SecondMessageLbl.Text = "\n" + "Installing updates to the " + this._systemProductInfo.Title;
            MessageIcon.Source = Imaging.CreateBitmapSourceFromHIcon(SystemIcons.Asterisk.Handle, Int32Rect.Empty, null);
            MessageIcon.Visibility = Visibility.Visible;
            prbbox.IsIndeterminate = true;
        }


        protected override void OnClosing(CancelEventArgs e)
        {
            // The static flag on UpdateService blocks closing while an add-in update runs; once it
            // clears, the normal closing logic runs.
            if (UpdateService.ISDSPUpdateInprogress)
            {
                LogHelper.LogHelperInstance.WriteAuditLog("Addin Window-OnClosing: ", "Add in updates are in progress");
                e.Cancel = true;
            }
            else
            {
                base.OnClosing(e);
            }
        }
        private void AddInUpdates_Loaded(object sender, RoutedEventArgs e)
        {
            // BeginInvoke queues ConfigureDSP at Loaded priority, so the call runs after this
            // handler returns and not inside the Loaded event.
            Dispatcher.BeginInvoke(DispatcherPriority.Loaded,
                (DispatcherOperationCallback)delegate
                {
                    updateservice.ConfigureDSP();
                    return null;
                }, this);
        }
    }
}
