/*
 * Runs a Windows service that hosts the UpdateWcfService WCF endpoint and, on a ten-minute timer,
 * checks the stored update preferences to decide whether to send an install-mode message over a
 * named pipe. OnStart opens the host and then creates the pipe clients and arms the timer. Each
 * tick reads either primary-server or client preferences, depending on the modes set by
 * IsolatedStorageHelper. It builds the message and, if the scheduled day and time window matched,
 * passes it to ConnectToNamedPipes. The tick then disconnects both pipes and rearms the timer. The
 * pipe clients and _startTimer are static state shared between the tick handler and the setup and
 * teardown methods.
 */
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NGDeploy.Shared.Helper.NamedPipe;
using System;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceProcess;
using System.Text;
using System.Timers;

namespace Melrilix.Pfx.NGDeploy.Client.Service.Update
{
    internal partial class IUUpdateService : ServiceBase
    {
        /// <summary>
        /// A one-shot timer that the Elapsed handler rearms in its finally block, so ticks never
        /// overlap and are spaced ten minutes plus the handler's own run time.
        /// </summary>
        private Timer _autoUpdateTimer;
        private ServiceHost _updateServiceHost;
        /// <summary>
        /// Set by a tick whose schedule window matched, and cleared by that same tick before
        /// sending, so one match yields one message.
        /// </summary>
        private static bool _startTimer = false;
        /// <summary>
        /// Set true when a scheduled send begins and readable from other classes; this class never
        /// sets it back to false.
        /// </summary>
        public static bool AutoUpdateStarted = false;

        /// <summary>
        /// Created in InitializeAutoUpdateTimer and used without null checks by ConnectToNamedPipes
        /// and the tick's finally block, so they must exist before the first tick.
        /// </summary>
        private static NamedPipeClientService _namedPipeIUManagerClient;
        private static NamedPipeClientService _namedPipeIULauncherClient;
        public IUUpdateService()
        {
            InitializeComponent();
        }

        protected override void OnStart(string[] args)
        {
            // The WCF host opens before the timer starts, and OnStop closes them in the same
            // order.
            InitializeUpdateService();
            InitializeAutoUpdateTimer();
        }

        protected override void OnStop()
        {
            DisposeUpdateService();
            DisposeAutoUpdateTimer();
        }

        private void InitializeUpdateService()
        {
            // No base addresses are passed, so the host takes its endpoints from the application
            // configuration file.
            _updateServiceHost = new ServiceHost(typeof(UpdateWcfService));
            _updateServiceHost.Open();
        }

        /// <summary>
        /// initialize auto update timer and start the timer
        /// </summary>
        private void InitializeAutoUpdateTimer()
        {
            _namedPipeIUManagerClient = new NamedPipeClientService();
            _namedPipeIULauncherClient = new NamedPipeClientService();
            // Resets the machine-wide flag on each start; writing a Machine-target variable needs
            // administrative rights, which the LocalSystem account set by the installer has.
            Environment.SetEnvironmentVariable("MELRILIX-REBOOT-REQUIRED", "false", EnvironmentVariableTarget.Machine);
            _autoUpdateTimer = new Timer();
            // With AutoReset off the timer fires once per Start; the handler's finally block
            // starts it again.
            _autoUpdateTimer.AutoReset = false;
            _autoUpdateTimer.Interval = 10 * 60000;/* For ten minutes*/
            _autoUpdateTimer.Elapsed += _autoUpdateTimer_Elapsed;
            _autoUpdateTimer.Start();
        }
        /// <summary>
        /// Dispose update service
        /// </summary>
        private void DisposeUpdateService()
        {
            _updateServiceHost.Close();
        }

        /// <summary>
        /// Dispose and stop auto update timer
        /// </summary>
        private void DisposeAutoUpdateTimer()
        {
            if (_namedPipeIULauncherClient != null)
            {
                _namedPipeIULauncherClient.Disconnect();
                _namedPipeIULauncherClient = null;
            }
            if (_namedPipeIUManagerClient != null)
            {
                _namedPipeIUManagerClient.Disconnect();
                _namedPipeIUManagerClient = null;
            }
            // Detaching the handler first means the timer no longer runs the update check even if
            // it is started again later.
            _autoUpdateTimer.Elapsed -= _autoUpdateTimer_Elapsed;
            _autoUpdateTimer.Stop();
            _autoUpdateTimer.Enabled = false;

        }

        /// <summary>
        /// Maps Monday to Saturday. Any other name, including "Everyday", yields Sunday.
        /// </summary>
        private static DayOfWeek GetModeOfDay(string scheduleMode)
        {
            // Unmatched names fall through to this default, so callers test for Everyday before
            // they compare the result with today.
            DayOfWeek day = DayOfWeek.Sunday;
            switch (scheduleMode)
            {
                case "Monday":
                    day = DayOfWeek.Monday;
                    break;
                case "Tuesday":
                    day = DayOfWeek.Tuesday;
                    break;
                case "Wednesday":
                    day = DayOfWeek.Wednesday;
                    break;
                case "Thursday":
                    day = DayOfWeek.Thursday;
                    break;
                case "Friday":
                    day = DayOfWeek.Friday;
                    break;
                case "Saturday":
                    day = DayOfWeek.Saturday;
                    break;
            }
            return day;
        }
        /// <summary>
        /// Occurs when Auto Update Timer Elapsed
        /// </summary>
        private void _autoUpdateTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                string strIUMSGSendOverWCF = string.Empty;
               
                // Refreshes the mode flags read just below; primary server mode is checked first,
                // so it wins if both flags are set.
                IsolatedStorageHelper.SetOPIUManagerModes();
                if (IsolatedStorageHelper.IsPrimaryServerMode)
                {
                    // Check for auto update preferences 
                    var ipreferences = OPServerPreferenceManger.GetPreferencesData();
                    if (ipreferences != null)
                    {
                        // Auto update preferences are enabled only then check for installation options
                        if (ipreferences.ISAutoSync)
                        {
                            //Check the schedule day
                            var scheduleDay = ipreferences.ScheduleDay;
                            var systemDay = DateTime.Now.DayOfWeek;
                            // get day mode
                            var modeOfDay = GetModeOfDay(scheduleDay.ToString());
                            // Check if the schedule day is everyday or given day is found
                            if (scheduleDay == Weekdays.Everyday || systemDay == modeOfDay)
                            {
                                // Time elapsed since the scheduled time
                                var currentTime = DateTime.Now - ipreferences.ScheduleTime;
                                // The same window as the client branch below, since the timer
                                // ticks every ten minutes. TimeSpan.Hours ignores whole days, so
                                // an older date in ScheduleTime still matches daily.
                                if (currentTime.Hours == 0 && currentTime.Minutes > 0 && currentTime.Minutes <= 10)
                                {
                                    // With ScheduleTime at 02:00, a tick at 02:07 gives 0 h 7 min
                                    // and matches, while ticks at 02:00:30 (0 min) or 01:55
                                    // (negative) do not. The window is 60 to 660 seconds wide, and
                                    // ticks are more than ten minutes apart, so at most one tick
                                    // lands in it each day.
                                    _startTimer = true;
                                    LogHelper.LogHelperInstance.WriteAuditLog("IUUpdateService", "Scheduled time reached for auto download.");
                                }
                            }
                            // The message is chosen whether or not the window matched, but it is
                            // sent only when _startTimer is set; with neither option set it stays
                            // empty.
                            if (ipreferences.AutoInstall)
                            {
                                strIUMSGSendOverWCF = "AutoInstall";
                            }
                            else if (ipreferences.NotifyInstall)
                            {
                                strIUMSGSendOverWCF = "NotifyInstall"; // notify the update to user 
                            }

                        }
                    }
                }
                else if (IsolatedStorageHelper.IsClientMode)
                {
                    // Client mode reads a different preference store and checks AutoCheckUpdate
                    // rather than ISAutoSync, but applies the same day and time test.
                    PreferenceManager ipreferences = PreferenceManager.ReadPreferences();
                    if (ipreferences != null)
                    {
                        // Auto update preferences are enabled only then check for installation options
                        if (ipreferences.AutoCheckUpdate)
                        {
                            //Check the schedule day
                            var scheduleDay = ipreferences.ScheduleDay;
                            var systemDay = DateTime.Now.DayOfWeek;
                            // get day mode
                            var modeOfDay = GetModeOfDay(scheduleDay.ToString());
                            // Check if the schedule day is everyday or given day is found
                            if (scheduleDay == Weekdays.Everyday || systemDay == modeOfDay)
                            {
                                // Time elapsed since the scheduled time
                                var currentTime = DateTime.Now - ipreferences.ScheduleTime;
                                if (currentTime.Hours == 0 && currentTime.Minutes > 0 && currentTime.Minutes <= 10)
                                {
                                    _startTimer = true;
                                    LogHelper.LogHelperInstance.WriteAuditLog("IUUpdateService", "Scheduled time reached for auto update.");
                                }
                            }
                            if (ipreferences.AutoInstall)
                            {
                                strIUMSGSendOverWCF = "AutoInstall";
                            }
                            else
                            {
                                // The IUInsatllType app setting must be present here and again at
                                // the send step; for DLMDownLoadClient, AutoInstall is chosen only
                                // when tax download or an auto-delete option is on.
                                if (ConfigurationManager.AppSettings["IUInsatllType"].ToString() == "DLMDownLoadClient")
                                {
                                    if (ipreferences.AutoDownloadTax || ipreferences.AutoDeleteOption != AutoDeleteOptions.None)
                                    {
                                        strIUMSGSendOverWCF = "AutoInstall";
                                    }
                                    else
                                    {
                                        // An empty message is still sent if the window matched.
                                        strIUMSGSendOverWCF = string.Empty;
                                    }
                                }
                                else
                                {
                                    strIUMSGSendOverWCF = "NotifyInstall"; // notify the update to user 
                                }

                            }

                        } // if (ipreferences.AutoCheckUpdate)
                    } // if (ipreferences != null)

                } // else if (IsolatedStorageHelper.IsClientMode)

                // Start update proccess
                if (_startTimer)
                {
                    // Cleared before sending so the next tick needs a fresh window match.
                    _startTimer = false;
                    AutoUpdateStarted = true;
                    // The same setting picks which pair of pipe names is used.
                    if (ConfigurationManager.AppSettings["IUInsatllType"].ToString() == "DLMDownLoadClient")
                    {
                        ConnectToNamedPipes(strIUMSGSendOverWCF, NamedPipeHelper.DLM_IUMANAGER_PIPE_NAME, NamedPipeHelper.DLM_LAUNCHER_MANAGER_PIPE_NAME);

                    }
                    else
                    {
                        ConnectToNamedPipes(strIUMSGSendOverWCF, NamedPipeHelper.IUMANAGER_PIPE_NAME, NamedPipeHelper.LAUNCHER_MANAGER_PIPE_NAME);
                    }
                        


                }
            }
            finally
            {
                // Runs even when the body throws, so each tick releases both pipes and rearms the
                // timer; the next send reconnects from scratch.
                _namedPipeIUManagerClient.Disconnect();
                _namedPipeIULauncherClient.Disconnect();
                _autoUpdateTimer.Start();
            }
        }
        private void ConnectToNamedPipes(string message, string managerPipeName, string launcherPipeName)
        {
            // Tries the manager pipe first and turns to the launcher pipe only when the manager
            // cannot be connected, so the message goes to at most one of them.
            if (!_namedPipeIUManagerClient.Connected)
            {
                _namedPipeIUManagerClient.Connect(managerPipeName);
            }
            if (_namedPipeIUManagerClient.Connected)
            {
                // The message is sent as ASCII bytes, and every string this class sends is plain
                // ASCII.
                ASCIIEncoding asen = new ASCIIEncoding();
                _namedPipeIUManagerClient.SendMessage(asen.GetBytes(message));
            }
            else
            {
                if (!_namedPipeIULauncherClient.Connected)
                {
                    _namedPipeIULauncherClient.Connect(launcherPipeName);
                }
                if (_namedPipeIULauncherClient.Connected)
                {
                    ASCIIEncoding asen = new ASCIIEncoding();
                    _namedPipeIULauncherClient.SendMessage(asen.GetBytes(message));
                }
            }
        }
    }
}
