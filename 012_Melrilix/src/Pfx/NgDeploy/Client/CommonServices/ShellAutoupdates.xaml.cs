/*
 * Shows the update view inside a progress-styled window and keeps the window open while updates
 * run. The constructor sets up the labels, then resolves the presentation model and UpdateService
 * from the Unity container. It marks the install type as OPServer, loads the client product list
 * and places the model's View in the content control. OnClosing cancels any close while
 * UpdateService reports that updates are in progress.
 */
using System.Windows;
using System.Diagnostics.CodeAnalysis;
using System.Net.NetworkInformation;
using System.ComponentModel;
using System;
using Infrastructure.Interfaces;
using Microsoft.Practices.Unity;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using MELRILIX.CommonUIFramework.Controls;
using System.Configuration;
using Infrastructure;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    /// <summary>
    /// Interaction logic for ShellAutoupdates.xaml
    /// </summary>
    public partial class ShellAutoupdates : Window
    {
        private readonly string _iuClientType = ConfigurationManager.AppSettings["IUInsatllType"].ToString();

        IULocalizationService localizationService = new IULocalizationService();

        /// <summary>
        /// Initializes a new instance of the <see cref="ShellAutoupdates"/> class.
        /// </summary>
        public ShellAutoupdates(IUnityContainer container)
        {
            InitializeComponent();
            SetPropertyCheckUpdateProgressWindow();
            // Property values are set on the resolved model before its View is placed in the
            // window.
            IUpdateUILayoutPresentationModel updateUILayoutPresentationModel = container.Resolve<IUpdateUILayoutPresentationModel>();
            updateUILayoutPresentationModel.IUInstallType = IUType.OPServer;
            // The product list is fetched in the constructor, so the window is built only after
            // this call returns.
            updateUILayoutPresentationModel.UpdateProductList = container.Resolve<UpdateService>().GetAllClientUpdateProductList();
            this.cntUpdate.Content = updateUILayoutPresentationModel.View;
        }

        private void SetPropertyCheckUpdateProgressWindow()
        {
            this.Title = IUManagerFields.IUM_ApplicationTitle;
            MessageLbl.Text = localizationService.GetString("PFX_IUM_APPLY_UPDATES", null);
            btnCancel.Content = localizationService.GetString("PFXIUMCancel");
            MessageLbl.FontSize = 16;
            // Parses hex byte text into an RGB brush. Setting the window's Foreground as well
            // makes it the inherited text color.
            MessageLbl.Foreground = this.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte("00", 16), Convert.ToByte("33", 16), Convert.ToByte("99", 16)));
            
            SecondMessageLbl.Text = "\n" + localizationService.GetString("PFXIUMShellLaunchUpdate", null);
            MessageIcon.Source = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(System.Drawing.SystemIcons.Asterisk.Handle, System.Windows.Int32Rect.Empty, null);
            this.MessageIcon.Visibility = System.Windows.Visibility.Visible;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // While updates are running, the close is audited and cancelled; base.OnClosing runs
            // only when no update is in progress.
            if (UpdateService.IsUpdatesAreInProgress)
            {
                Melrilix.Pfx.NGDeploy.Shared.Helper.LogHelper.LogHelperInstance.WriteAuditLog("ShellAutoupdates Window-OnClosing: ", "Updates are in progress");
                e.Cancel = true;
                return;
            }
           
            base.OnClosing(e);
        }
    }
}
