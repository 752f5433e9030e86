/*
 * Keeps one shared set of boolean update and download states for the tray icon, and turns changes
 * to them into calls on a single SystemTrayController. Each setter stores a value only when it
 * differs from the current one. OnPropertyChanged then raises PropertyChanged and passes the
 * property name to Notifiy, which maps the name to a TrayIconContext and picks the controller
 * action. One-shot flags such as UpdateFailed are cleared straight after their action, while mode
 * flags stay set and decide whether update checks run. Callers reach the instance and its
 * controller through SystemTrayHelperInstance, which builds both on first use.
 */
using System;
using System.ComponentModel;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    public class SystemTrayHelper : INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the single instance. The constructor is private, so SystemTrayHelperInstance is
        /// the only way to create it.
        /// </summary>
        private static SystemTrayHelper _systemTrayHelper;
        private bool _checkUpdates;
        private bool _updateCompleted;
        private bool _updateFailed;
        private bool _updatesAreAvailable;
        private bool _downloadRelease;
        private bool _downloadComplete;
        private bool _unableToConnect;
        private bool _autoRunMode;
        /// <summary>
        /// These mode values are static while the event flags are instance fields. Since only one
        /// instance can exist, both kinds act as one process-wide state.
        /// </summary>
        private static bool _autoUpdateMode;
        private static bool _shellautoUpdateMode;
        /// <summary>
        /// Assigned only by the constructor. It stays null until SystemTrayHelperInstance is first
        /// read, and DisableSystemTrayMenu and RemoveNotifyIcon depend on it.
        /// </summary>
        private static SystemTrayController _systemTrayController;
        private static bool _autoUpdateNotifyMode;
        private static bool _hotFixMode;
        private bool _disableMenu;
        private static bool _upgradeMode;
        private static bool downloadMode;
        private static bool centralServerUpgrade;
        /// <summary>
        /// Creates the helper, and with it the controller, on first access. Every later read
        /// returns the same object.
        /// </summary>
        public static SystemTrayHelper SystemTrayHelperInstance
        {
            get
            {
                if (_systemTrayHelper == null)
                {
                    _systemTrayHelper = new SystemTrayHelper();
                }
                return _systemTrayHelper;
            }
        }
        /// <summary>
        /// This value is never reset, so a check reaches Notifiy only when the value flips. Setting
        /// it to true twice in a row fires once.
        /// </summary>
        public bool CheckUpdates
        {
            get
            {                
                return _checkUpdates;
            }
            set
            {
                if (_checkUpdates != value)
                {
                    _checkUpdates = value;
                    OnPropertyChanged("CheckUpdates");
                }
            }
        }
        public bool AutoUpdateMode
        {
            get
            {
                return _autoUpdateMode;
            }
            set
            {
                if (_autoUpdateMode != value)
                {
                    _autoUpdateMode = value;
                    OnPropertyChanged("AutoUpdateMode");
                }
            }
        }
        public bool ShellAutoUpdateMode
        {
            get
            {
                return _shellautoUpdateMode;
            }
            set
            {
                if (_shellautoUpdateMode != value)
                {
                    _shellautoUpdateMode = value;
                    OnPropertyChanged("ShellAutoUpdateMode");
                }
            }
        }
        public bool HotFixMode
        {
            get
            {
                return _hotFixMode;
            }
            set
            {
                if (_hotFixMode != value)
                {
                    _hotFixMode = value;
                    OnPropertyChanged("HotFixMode");
                }
            }
        }
        public bool UpgradeMode
        {
            get
            {
                return _upgradeMode;
            }
            set
            {
                if (_upgradeMode != value)
                {
                    _upgradeMode = value;
                    OnPropertyChanged("UpgradeMode");
                }
            }
        }
        public bool DownloadMode
        {
            get
            {
                return downloadMode;
            }
            set
            {
                if (downloadMode != value)
                {
                    downloadMode = value;
                    OnPropertyChanged("DownloadMode");
                }
            }
        }
        public bool CentralServerUpgrade
        {
            get
            {
                return centralServerUpgrade;
            }
            set
            {
                if (centralServerUpgrade != value)
                {
                    centralServerUpgrade = value;
                    OnPropertyChanged("CentralServerUpgrade");
                }
            }
        }
        /// <summary>
        /// This flag and the other one-shot flags below are reset to false inside Notifiy after
        /// their action. For example, setting UpdateCompleted to true raises PropertyChanged with
        /// true, calls UpdatesCompleted, and then clears the field without another event. The next
        /// true assignment is therefore a change and fires again.
        /// </summary>
        public bool UpdateCompleted
        {
            get
            {
                return _updateCompleted;
            }
            set
            {
                if (_updateCompleted != value)
                {
                    _updateCompleted = value;
                    OnPropertyChanged("UpdateCompleted");
                }
            }
        }
        public bool UpdateFailed
        {
            get
            {
                return _updateFailed;
            }
            set
            {
                if (_updateFailed != value)
                {
                    _updateFailed = value;
                    OnPropertyChanged("UpdateFailed");
                }
            }
        }
        public bool AutoUpdateNotifyMode
        {
            get
            {
                return _autoUpdateNotifyMode;
            }
            set
            {
                if (_autoUpdateNotifyMode != value)
                {
                    _autoUpdateNotifyMode = value;
                    OnPropertyChanged("AutoUpdateNotifyMode");
                }
            }
        }
        public bool UpdatesAreAvailable
        {
            get
            {
                return _updatesAreAvailable;
            }
            set
            {
                if (_updatesAreAvailable != value)
                {
                    _updatesAreAvailable = value;
                    OnPropertyChanged("UpdatesAreAvailable");
                }
            }
        }
        public bool DownloadRelease
        {
            get
            {
                return _downloadRelease;
            }
            set
            {
                if (_downloadRelease != value)
                {
                    _downloadRelease = value;
                    OnPropertyChanged("DownloadRelease");
                }
            }
        }
        public bool DownloadComplete
        {
            get
            {
                return _downloadComplete;
            }
            set
            {
                if (_downloadComplete != value)
                {
                    _downloadComplete = value;
                    OnPropertyChanged("DownloadComplete");
                }
            }
        }
        public bool UnableToConnect
        {
            get
            {
                return _unableToConnect;
            }
            set
            {
                if (_unableToConnect != value)
                {
                    _unableToConnect = value;
                    OnPropertyChanged("UnableToConnect");
                }
            }
        }
        public bool AutoRunMode
        {
            get
            {
                return _autoRunMode;
            }
            set
            {
                if (_autoRunMode != value)
                {
                    _autoRunMode = value;
                    OnPropertyChanged("AutoRunMode");
                }
            }
        }
        /// <summary>
        /// Unlike the other setters, this one raises no PropertyChanged and skips Notifiy. It
        /// writes the new value straight to the controller's DisableMenu.
        /// </summary>
        public bool DisableSystemTrayMenu
        {
            get
            {
                return _disableMenu;
            }
            set
            {
                if (_disableMenu != value)
                {
                    _disableMenu = value;
                    _systemTrayController.DisableMenu = _disableMenu;
                }
            }
        }
        /// <summary>
        /// Builds the controller that every tray action in Notifiy goes through.
        /// </summary>
        private SystemTrayHelper()
        {
            _systemTrayController = new SystemTrayController();
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// PropertyChanged subscribers run before Notifiy. For one-shot flags they still see true,
        /// before Notifiy clears the field.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            Notifiy(propertyName);
        }
        private void Notifiy(string propertyvalue)
        {
            // Enum.Parse throws an ArgumentException if the name is not a TrayIconContext member.
            // Every string passed to OnPropertyChanged must therefore match a member name exactly.
            // Names that parse but have no case below do nothing.
            switch ((TrayIconContext)Enum.Parse(typeof(TrayIconContext), propertyvalue))
            {
                case TrayIconContext.AutoRunMode:
                    // Only a change to true starts a check. Turning auto run off does nothing.
                    if (AutoRunMode)
                    {
                        _systemTrayController.CheckUpdates();
                    }
                    break;
                case TrayIconContext.CheckUpdates:
                case TrayIconContext.AutoUpdateNotifyMode:
                    // This test does not read the CheckUpdates value itself. Flipping CheckUpdates
                    // either way, or turning AutoUpdateNotifyMode off while AutoUpdateMode is on,
                    // still calls CheckUpdates on the controller. When both modes are false,
                    // nothing runs.
                    if (AutoUpdateMode || AutoUpdateNotifyMode)
                    {
                        _systemTrayController.CheckUpdates();
                    }
                    break;
                case TrayIconContext.UpdateCompleted:
                    if (UpdateCompleted)
                    {
                        _systemTrayController.UpdatesCompleted();
                        // Writes the field directly rather than the property. The reset then
                        // raises no event and does not re-enter Notifiy.
                        _updateCompleted = false;
                    }
                    break;
                case TrayIconContext.UpdateFailed:
                    if (UpdateFailed)
                    {
                        _systemTrayController.UpdateFailed();
                        _updateFailed = false;
                    }
                    break;
                case TrayIconContext.UpdatesAreAvailable:
                    if (UpdatesAreAvailable)
                    {
                        _systemTrayController.UpdatesAreAvailable();
                        _updatesAreAvailable = false;
                    }
                    break;
                case TrayIconContext.UnableToConnect:
                    if (UnableToConnect)
                    {
                        _systemTrayController.NoConnection();
                        _unableToConnect = false;
                    }
                    break;
                case TrayIconContext.DownloadRelease:
                    if (DownloadRelease)
                    {
                        _systemTrayController.DownloadRelease();
                        _downloadRelease = false;
                    }
                    break;
                case TrayIconContext.DownloadComplete:
                    if (DownloadComplete)
                    {
                        _systemTrayController.DownloadCompleted();
                        _downloadComplete = false;
                    }
                    break;
                case TrayIconContext.DownloadMode:
                    {
                        // Any change to DownloadMode, to true or to false, disables the tray menu.
                        // The menu is not re-enabled here.
                        DisableSystemTrayMenu = true;
                    }
                    break;
                // Nothing is done for None.
                case TrayIconContext.None:
                    break;
            }
        }
        /// <summary>
        /// Passes the request to the controller. It needs the instance to have been created first,
        /// so that the controller exists.
        /// </summary>
        public void RemoveNotifyIcon()
        {
            _systemTrayController.RemoveNotifyIcon();
        }
    }
}
