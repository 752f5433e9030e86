using System;
using System.Windows.Input;
using System.Windows.Interop;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace PELLERIX.InstallerUX
{
    /// <summary>
    /// Drives the bundle through Burn. Detection tells whether the product is absent, present or
    /// newer; Install and Uninstall plan that action, a successful plan is applied at once, and
    /// the cache and execute progress are averaged into Progress. Without the full UI the action
    /// of the command line is planned as soon as detection ends, and the run ends after apply.
    /// Burn raises its events on its own thread; they are handled on the UI dispatcher.
    /// </summary>
    public class InstallationViewModel : PropertyNotifyBase
    {
        readonly RootViewModel root;
        InstallationState state = InstallationState.Initializing;
        LaunchAction plannedAction = LaunchAction.Unknown;
        int cacheProgress;
        int executeProgress;
        string message = "";

        public InstallationViewModel(RootViewModel root)
        {
            this.root = root;
            BootstrapperApplication ba = WixUX.Model.Bootstrapper;
            ba.DetectBegin += (s, e) => OnUI(() => State = e.Installed ? InstallationState.DetectedPresent : InstallationState.DetectedAbsent);
            ba.DetectRelatedBundle += (s, e) =>
            {
                if (e.Operation == RelatedOperation.Downgrade)
                    OnUI(() => State = InstallationState.DetectedNewer);
            };
            ba.DetectComplete += (s, e) => OnUI(() => DetectComplete(e.Status));
            ba.PlanComplete += (s, e) => OnUI(() =>
            {
                if (e.Status >= 0)
                    WixUX.Model.Engine.Apply(WindowHandle);
                else
                    Done(e.Status);
            });
            ba.ApplyBegin += (s, e) => OnUI(() => State = InstallationState.Applying);
            ba.CacheAcquireProgress += (s, e) => OnUI(() => { cacheProgress = e.OverallPercentage; OnPropertyChanged("Progress"); });
            ba.ExecuteProgress += (s, e) => OnUI(() => { executeProgress = e.OverallPercentage; OnPropertyChanged("Progress"); });
            ba.Error += (s, e) => OnUI(() => Message = e.ErrorMessage);
            ba.ApplyComplete += (s, e) => OnUI(() => Done(e.Status));
        }

        public InstallationState State
        {
            get { return state; }
            private set
            {
                state = value;
                OnPropertyChanged("State");
                CommandManager.InvalidateRequerySuggested();
            }
        }

        /// <summary>Percent done: the mean of the cache and execute phases.</summary>
        public int Progress
        {
            get { return (cacheProgress + executeProgress) / 2; }
        }

        public string Message
        {
            get { return message; }
            private set
            {
                message = value;
                OnPropertyChanged("Message");
            }
        }

        public string InstallFolder
        {
            get { return WixUX.Model.InstallFolder; }
            set
            {
                WixUX.Model.InstallFolder = value;
                OnPropertyChanged("InstallFolder");
            }
        }

        public ICommand InstallCommand
        {
            get { return new RelayCommand(param => Plan(LaunchAction.Install), param => State == InstallationState.DetectedAbsent); }
        }

        public ICommand UninstallCommand
        {
            get { return new RelayCommand(param => Plan(LaunchAction.Uninstall), param => State == InstallationState.DetectedPresent); }
        }

        /// <summary>
        /// After an install, starts the bundle's LaunchTarget (the 64-bit one on a 64-bit system
        /// when the bundle names one).
        /// </summary>
        public ICommand LaunchCommand
        {
            get
            {
                return new RelayCommand(param => WixUX.LaunchUrl(LaunchTarget),
                    param => State == InstallationState.Applied && plannedAction == LaunchAction.Install && LaunchTarget != "");
            }
        }

        string LaunchTarget
        {
            get
            {
                string x64 = WixUX.Model.LaunchTargetX64;
                return Environment.Is64BitOperatingSystem && x64 != "" ? x64 : WixUX.Model.LaunchTarget;
            }
        }

        /// <summary>
        /// Tells the view to read every value again.
        /// </summary>
        public void Refresh()
        {
            OnPropertyChanged("State");
            OnPropertyChanged("Progress");
            OnPropertyChanged("Message");
            OnPropertyChanged("InstallFolder");
            CommandManager.InvalidateRequerySuggested();
        }

        void Plan(LaunchAction action)
        {
            plannedAction = action;
            cacheProgress = executeProgress = 0;
            Message = "";
            WixUX.Plan(action);
        }

        void DetectComplete(int status)
        {
            if (status < 0)
                Done(status);
            else if (WixUX.Model.Command.Display != Display.Full)
            {
                if (State == InstallationState.DetectedNewer)
                    Done(0);
                else
                    Plan(WixUX.Model.Command.Action);
            }
        }

        /// <summary>
        /// Records the outcome; without the full UI nobody closes the window, so the run ends here.
        /// </summary>
        void Done(int status)
        {
            State = status >= 0 ? InstallationState.Applied : InstallationState.Failed;
            if (status < 0 && Message == "")
                Message = "Error 0x" + status.ToString("X8");
            if (WixUX.Model.Command.Display != Display.Full)
            {
                if (WixUX.View != null)
                    WixUX.View.Close();
                else
                    WixUX.Dispatcher.InvokeShutdown();
            }
        }

        IntPtr WindowHandle
        {
            get { return WixUX.View != null ? new WindowInteropHelper(WixUX.View).Handle : IntPtr.Zero; }
        }

        static void OnUI(Action action)
        {
            WixUX.Dispatcher.Invoke(action);
        }
    }
}
