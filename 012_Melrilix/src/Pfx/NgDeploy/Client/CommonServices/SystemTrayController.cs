using Melrilix.Pfx.NgDeploy.Client.CommonServices;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.BalloonTips;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper;
using Microsoft.Win32;
using System;
using System.Configuration;
using System.Drawing;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using Application = System.Windows.Application;
using MenuItem = System.Windows.Forms.MenuItem;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    /// <summary>
    /// Controller to initialize and handle System tray
    /// Every new class that uses the system tray should use the following Code:
    /// SystemTrayController system tray = new SystemTrayController();
    /// Teardown menu events as follows:
    /// _notifyIcon.Click -= new EventHandler(NotifyIcon_Click);
    /// _menuItemApplication.Click -= new EventHandler(MenuItemApplication_Click);
    /// _menuItemExit.Click -= new EventHandler(MenuItemExit_Click);
    /// </summary>
    public class SystemTrayController
    {
        /// <summary>
        /// This is static, so the icon is shared by every instance. Only the first constructed
        /// instance builds the menu and balloon tips, which are static too and so shared by
        /// later instances.
        /// </summary>
        private static NotifyIcon _notifyIcon;
        
        private static BaseBalloonTips _balloonTips;

        // Location of the icon file
        private const string NOTIFYICONPATH_SAAS = @"\Images\systemtray_SaaS.ico";
        private const string NOTIFYICONPATH_OP = @"\Images\systemtray_OP.ico";
        private const string NOTIFYICONPATH_DLM = @"\Images\systemtray_DLM.ico";
        /// <summary>
        /// The setting is read once, when the type is first used. If the key is missing, ToString
        /// throws and the type fails to initialize.
        /// </summary>
        private static string _IUClientType = ConfigurationManager.AppSettings["IUInsatllType"].ToString();
        private static TrayIconContext _currentContext;

        /// <summary>
        /// Right click menu on system tray
        /// </summary>
        private static ContextMenu _contextMenu;
        /// <summary>
        /// "Open ProSystemfx Install & Update Manger(s)" item on right click menu
        /// </summary>
        private static MenuItem _menuItemApplication;
        /// <summary>
        /// "Exit ProSystemfx Install & Update Manger(s)" item on right click menu
        /// </summary>
        private static MenuItem _menuItemExit;

        private static bool _disableMenu;
        /// <summary>
        /// Disable system tray menu to avoid changing the install/update settings(turn on/off auto background/autoinstall/autoupdate)
        /// after start the installation/update/silent update, based on defect 13529
        /// </summary>
        public bool DisableMenu
        {
            get { return _disableMenu; }
            set
            {
                // Toggling Enabled only on a real change avoids touching the menu items when the
                // value is set again to the same state.
                if (_disableMenu != value)
                {
                    _disableMenu = value;

                    _menuItemApplication.Enabled = !_disableMenu;
                    _menuItemExit.Enabled = !_disableMenu;
                }
            }
        }

        IULocalizationService localizationService = new IULocalizationService();

        #region Constructors
        public SystemTrayController()
        {
            // RemoveNotifyIcon sets the field back to null, so the next instance constructed after
            // it rebuilds the icon.
            if (_notifyIcon == null)
            {
                // Initialize _notifyIcon
                _notifyIcon = new NotifyIcon();
                // Get the startup directory
                string directory = System.Windows.Forms.Application.StartupPath;
               
                // Concat the directory and path to icon file
                 string path;

                // Any value other than the two known client types falls back to the OP icon.
                if (_IUClientType == "SAASClient")
                {
                    path = directory + NOTIFYICONPATH_SAAS;
                }
                else if (_IUClientType == "DLMDownLoadClient")
                {
                    path = directory + NOTIFYICONPATH_DLM;
                }
                else
                {
                    path = directory + NOTIFYICONPATH_OP;
                }


                // Handle click event
                _notifyIcon.Click += new EventHandler(NotifyIcon_Click);
                // Set system tray icon
                _notifyIcon.Icon = new Icon(path);                
                // Show system tray
                _notifyIcon.Visible = true;
                
                // Initialize _contextMenu
                _contextMenu = new ContextMenu();     
                
                // Initialize _menuItemApplication
                _menuItemApplication = new MenuItem();
                // Index fixes the menu order: Open comes first and Exit second.
                _menuItemApplication.Index = 0;
                //MELRILIX-17292  changed the text on System Tray menu for IU DLM Client
                if (_IUClientType == "DLMDownLoadClient")
                {
                    _menuItemApplication.Text = localizationService.GetString("IU_DLM_OpenIUMgr");
                }
                else
                {
                    _menuItemApplication.Text = localizationService.GetString("IU_UI_OpenIUMgr");

                }
                

                // Handle click event
                _menuItemApplication.Click += new EventHandler(MenuItemApplication_Click);
                // Initialize _menuItemExit
                _menuItemExit = new MenuItem();
                _menuItemExit.Index = 1;
                _menuItemExit.Text = localizationService.GetString("IU_UI_Exit");
                // Handle click event
                _menuItemExit.Click += new EventHandler(MenuItemExit_Click);

                // Add items to right click menu
                _contextMenu.MenuItems.Add(_menuItemApplication);
                _contextMenu.MenuItems.Add(_menuItemExit);
                // Bind right click menu to system tray
                _notifyIcon.ContextMenu = _contextMenu;

                if (_IUClientType == "DLMDownLoadClient")
                {
                    // The DLM client uses its own balloon texts. Every other client type uses the
                    // IU ones.
                    _balloonTips = new DLMBalloonTips(_notifyIcon, this.localizationService);
                }
                else 
                {
                    _balloonTips = new IUBalloonTips(_notifyIcon, this.localizationService);
                }
            }
        }

        #endregion

        void InstallController_installProgressEvent()
        {
        }
        #region Notify Icon Generic Methods
        
        /// <summary>
        /// Handler of click event on system tray
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NotifyIcon_Click(object sender, EventArgs e)
        {
            // While a hot window message is open, the click is ignored so that no other window is
            // brought forward.
            if (InstallProductService.ISHotWindowMessageOpen)
            {
                return;
            }
            /*Start-Changes for CCR CD:16003*/
            if ((e as MouseEventArgs).Button == MouseButtons.Right)
            {
                return;
            }
            /*End-Changes for CCR CD:16003*/
            if (SystemTrayHelper.SystemTrayHelperInstance.DisableSystemTrayMenu)
            {
                // Disable bringing the window to front when systemtray mnu is disabled
                return;
            }

            // Include app is active here to
            if (Application.Current != null)
            {
                // Only the window named ShellWindow is restored. If it is not found, the click
                // does nothing.
                foreach (Window win in Application.Current.Windows)
                {
                    if (win.Name == "ShellWindow")
                    {                        
                        Application.Current.MainWindow = win;
                        if (!win.IsVisible)
                        {
                            win.Visibility = Visibility.Visible;
                        }

                        if (win != null)
                        {
                            Application.Current.MainWindow.WindowState = WindowState.Normal;
                            Application.Current.MainWindow.Activate();
                            Application.Current.MainWindow.BringIntoView();
                        }
                        break;
                    }
                }
            }                     
        }

        /// <summary>
        /// Handler of click event on "Exit ProSystemfx | InstallUpdate" item on right click menu.
        /// Close ProSystemfx | InstallUpdate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemExit_Click(object sender, EventArgs e)
        {
            // Closing the main window is how the app is exited. Whether the process ends depends
            // on the application's shutdown mode.
            if (Application.Current != null && Application.Current.MainWindow != null)
            {
                Application.Current.MainWindow.Close();
            }
        }

        /// <summary>
        /// Handler of click event on "Open ProSystemfx | InstallUpdate Manager(s)" item on right click menu.
        /// Open ProSystemfx | InstallUpdate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemApplication_Click(object sender, EventArgs e)
        {
            if (Application.Current != null)
            {
                foreach (Window win in Application.Current.Windows)
                {
                    if (win.Name == "ShellWindow")
                    {                   
                        Application.Current.MainWindow = win;                        
                        if (!win.IsVisible)
                        {
                            win.Visibility = Visibility.Visible;
                        }
                        Application.Current.MainWindow.WindowState = WindowState.Normal;
                        Application.Current.MainWindow.Activate();
                        Application.Current.MainWindow.BringIntoView();
                        break;
                    }
                }
            }
        }
        #endregion

        #region Balloon Tips
        /// <summary>
        /// Tooltip telling user that "Checking for PS Updates..."
        /// </summary>
        public void CheckUpdates()
        {
            //local is the mode will used by install and update mangers and as well by IU manager started from MSI and exe
            //autoupdate is the mode used by install and update mangers to update IU manager 
            //autoupdatenotify is used by IUMgr started from UA mangers after IU got updated to notify user 
            //autorunmode is the mode will used by IU manager started from MSI and exe
            if ((SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode) || (SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateNotifyMode)
                || (SystemTrayHelper.SystemTrayHelperInstance.AutoRunMode)
                || (Application.Current != null
                && Application.Current.MainWindow.WindowState == WindowState.Minimized))
            {
                // The icon is made visible again before the balloon, in case it was hidden
                // earlier.
                _notifyIcon.Visible = true;
                _balloonTips.CheckUpdates();

                _currentContext = TrayIconContext.CheckUpdates;
            }
        }

        /// <summary>
        /// Tooltip telling user that "Updates are completed!"
        /// </summary>
        public void UpdatesCompleted()
        {
            if ((SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode) || (SystemTrayHelper.SystemTrayHelperInstance.AutoRunMode)
                || (Application.Current != null
                && Application.Current.MainWindow.WindowState == WindowState.Minimized))
            {
                 // Unlike CheckUpdates, the auto-update-notify mode is not included in this
                 // condition.
                 _balloonTips.UpdatesCompleted();

                _currentContext = TrayIconContext.UpdateCompleted;

                // if an autoupdate just finished, close the app after 10 seconds
                if (SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode)
                {
                    Thread.Sleep(10 * 1000);
                }
                // The app closes itself only after an auto-update, when no IU manager is running
                // and the main window is hidden. A window the user can see is left open.
                if (SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode && !IUManagerHelper.IUMangerIsRunning)
                {
                    if (Application.Current.MainWindow.IsVisible == false)
                    {
                        Application.Current.MainWindow.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Tooltip telling user that "Update failed!"
        /// </summary>
        public void UpdateFailed()
        {
            if ((SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode) || (SystemTrayHelper.SystemTrayHelperInstance.AutoRunMode)
                || (Application.Current != null
                && Application.Current.MainWindow.WindowState == WindowState.Minimized))
            {
                 _balloonTips.UpdateFailed();

                _currentContext = TrayIconContext.UpdateFailed;
            }
        }

        /// <summary>
        /// Tooltip telling user that "Unable to connect to Internet!"
        /// </summary>
        public void NoConnection()
        {
            if ((SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode) || (SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateNotifyMode)
                || (SystemTrayHelper.SystemTrayHelperInstance.AutoRunMode)
                || (Application.Current != null
                && Application.Current.MainWindow.WindowState == WindowState.Minimized))
            {
                _balloonTips.NoConnection();

                _currentContext = TrayIconContext.UnableToConnect;
            }
        }

        /// <summary>
        /// Tooltip telling user that "Updates available!"
        /// </summary>
        public void UpdatesAreAvailable()
        {
            if ((SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode) || (SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateNotifyMode)
                || (SystemTrayHelper.SystemTrayHelperInstance.AutoRunMode)
                || (Application.Current != null
                && Application.Current.MainWindow.WindowState == WindowState.Minimized))
            {
              _balloonTips.UpdatesAreAvailable();

                _currentContext = TrayIconContext.UpdatesAreAvailable;
            }
        }

        /// <summary>
        /// Tooltip telling user that "Downloading Release..."
        /// </summary>
        public void DownloadRelease()
        {
            if ((SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode) || (SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateNotifyMode)
                || (SystemTrayHelper.SystemTrayHelperInstance.AutoRunMode)
                || (Application.Current != null
                && Application.Current.MainWindow.WindowState == WindowState.Minimized))
            {
                _balloonTips.DownloadRelease();

                _currentContext = TrayIconContext.DownloadRelease;
            }
        }

        /// <summary>
        /// Tooltip telling user that "Download Complete!"
        /// </summary>
        public void DownloadCompleted()
        {
            if ((SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode) || (SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateNotifyMode)
                || (SystemTrayHelper.SystemTrayHelperInstance.AutoRunMode)
                || (Application.Current != null
                && Application.Current.MainWindow.WindowState == WindowState.Minimized))
            {
              _balloonTips.DownloadCompleted();

                // This reuses the DownloadRelease context, so a finished download is not told
                // apart from one in progress.
                _currentContext = TrayIconContext.DownloadRelease;
            }
        }

        #endregion
       
        /// <summary>
        /// Dispose notifyicon
        /// </summary>
        internal void RemoveNotifyIcon()
        {
            // The null check makes a repeated call a no-op. Setting Visible to false before
            // Dispose takes the icon out of the tray at once.
            if (_notifyIcon != null)
            {
                _notifyIcon.Visible = false;
                _notifyIcon.Dispose();
                _notifyIcon = null;
            }
        }

    }
}
