/*
 * Keeps a client-side list of server maintenance records in an XML file in machine-scoped isolated
 * storage, and keeps it in step with a remote maintenance service reached through a WCF client.
 * Every change to a record is a read-modify-write of the whole file: the list is deserialized, the
 * entry with the same id is removed, the record is appended with a fresh id, and the list is
 * serialized back. Scheduling, unscheduling and starting call the server first and only then
 * update the record's status and active flag locally; when the local save fails after scheduling,
 * the server schedule is cancelled again. Lookups such as the current scheduled record reread the
 * file through the MaintenanceData property on each access, so no list is cached in memory.
 * Failures are logged and mostly shown in message boxes, while starting maintenance reports its
 * failure text through a static field.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Xml.Serialization;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using MELRILIX.CommonUIFramework.Controls;
using Infrastructure.Interfaces;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    /// <summary>
    /// Holds no record state of its own; every method works against the isolated storage file and
    /// the server, so separate instances see the same data.
    /// </summary>
    public class MaintenanceService : IMaintenanceService
    {               
        #region Public Methods


        /// <summary>
        /// The synchronization object
        /// </summary>
        private static object _lockObj = new Object();

        /// <summary>
        /// Message for start maintenace failure
        /// </summary>
        public static string StartMaintenaceFailureMessage = string.Empty;

        /// <summary>
        /// Name of the single XML file that holds the serialized list; GetMachineStoreForAssembly
        /// scopes it to this assembly on this machine rather than to one user, so every user of the
        /// machine shares the same list.
        /// </summary>
        private const string MAINTENANCE_INFO_FILENAME = "MaintenanceInfo.xml";
        /// <summary>
        /// Turns fault error ids and resource keys into display text for the message boxes and for
        /// the static failure message.
        /// </summary>
        private IULocalizationService localizationSvc = new IULocalizationService();

        /// <summary>
        /// refresh method
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ScheduleMaintenanceInfo> Refresh()
        {
            // Rereads the file instead of returning a kept list, so the result is whatever was
            // last saved.
            return GetMaintenanceInfoList();
        }

        /// <summary>
        /// Gets the maintenance information list.
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ScheduleMaintenanceInfo> GetMaintenanceInfoList()
        {
            // Stays null when the file is missing or cannot be read, so callers must treat null as
            // no data; an empty collection comes back only when the file holds an empty list.
            ObservableCollection<ScheduleMaintenanceInfo> maintenanceInfoList = null;
            try
            {
                IsolatedStorageFile isolatedFileStorage = IsolatedStorageFile.GetMachineStoreForAssembly();
                // GetFileNames takes a search pattern; given the plain file name it returns one
                // entry when the file exists and none otherwise.
                string[] fileNames = isolatedFileStorage.GetFileNames(MAINTENANCE_INFO_FILENAME);
                if (fileNames.Length == 0)
                {
                    // No file yet, as before the first save, gives null rather than an empty
                    // collection.
                    return null;
                }

                // Disposing the reader also disposes the isolated storage stream it wraps, so the
                // file is released when the block ends.
                using (var fileStream = new StreamReader(new IsolatedStorageFileStream(MAINTENANCE_INFO_FILENAME, FileMode.Open, isolatedFileStorage)))
                {
                    // The serialized type must match the one used in SaveMaintenanceInfo, or a
                    // saved file will not read back.
                    XmlSerializer maintenanceInfoListSerializer = new XmlSerializer(typeof(ObservableCollection<ScheduleMaintenanceInfo>));
                    maintenanceInfoList = (ObservableCollection<ScheduleMaintenanceInfo>)maintenanceInfoListSerializer.Deserialize(fileStream);
                }
            }
            catch (Exception ex)
            {
                // Open and deserialization errors go only to the audit log, and null is returned
                // just as for a missing file.
                LogHelper.LogHelperInstance.WriteAuditLog("MaintenanceService-GetMaintenanceInfoList", ex.Message);
            }
            return maintenanceInfoList;
        }

        /// <summary>
        /// Schedules the server maintenance.
        /// </summary>
        /// <param name="maintenanceInfo">The maintenance information.</param>
        /// <returns></returns>
        public bool ScheduleServerMaintenance(ScheduleMaintenanceInfo maintenanceInfo)
        {
            bool isScheduled = false;
            // A null record is ignored: the server is not contacted and false is returned.
            if (maintenanceInfo != null)
            {
                try
                {
                    // The string names an endpoint configuration in the application's WCF
                    // settings; a new client is created on every call.
                    var serverMaintenanceClient = new ServerMaintenanceClient("ServerMaintenance");
                    ScheduleServerMaintenanceRequest scheduleServerMaintenanceRequest = new ScheduleServerMaintenanceRequest();
                    ServerMaintenanceSettings serverMaintenanceSettings = new ServerMaintenanceSettings();
                    // The notification message is sent as the reason, and each time string is
                    // normalized by FormatDate; a time that fails to parse is sent as an empty
                    // string.
                    serverMaintenanceSettings.Reason = maintenanceInfo.NotificationMessage;
                    serverMaintenanceSettings.AlertBeginTime = FormatDate(maintenanceInfo.AlertBeginTime);
                    serverMaintenanceSettings.MaintenanceBeginTime = FormatDate(maintenanceInfo.MaintenanceBeginTime);
                    serverMaintenanceSettings.MaintenanceEndTime = FormatDate(maintenanceInfo.MaintenanceEndTime);
                    scheduleServerMaintenanceRequest.ServerMaintenanceSettingsInfo = serverMaintenanceSettings;
                    ((ServerMaintenance)serverMaintenanceClient).ScheduleServerMaintenance(scheduleServerMaintenanceRequest);
                    // The local status changes only after the server call returned without
                    // throwing; any exception skips the save and leaves isScheduled false.
                    maintenanceInfo.MaintenanceStatus = ScheduleMaintenanceInfo.MaintenanceScheduleStatus.Scheduled;
                    maintenanceInfo.IsActive = true;
                    // AddorEditServerMaintenance replaces the stored entry and assigns a new id,
                    // so the caller's object carries that new id afterwards.
                    if (AddorEditServerMaintenance(maintenanceInfo))
                    {
                        isScheduled = true;
                    }
                    else
                    {
                        // When the local save fails, the server schedule is cancelled so the
                        // server is not left with a schedule the file does not record; the result
                        // of this call is ignored and false is still returned.
                        UnScheduleServerMaintenance(maintenanceInfo);
                    }
                }
                catch (FaultException<ValidationFaultContract> exVEx)
                {
                    // A validation fault carries an error id, which is looked up as localized text
                    // and shown as an error.
                    LogHelper.LogHelperInstance.WriteErrorLog("MaintenanceService-ScheduleServerMaintenance(ValidationFaultContract)", exVEx.Message);
                    PFXMessageBoxN.Show(localizationSvc.GetString(exVEx.Detail.ErrorId), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Error);
                }
                catch (InvalidOperationException exIOEx)
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("MaintenanceService-ScheduleServerMaintenance", exIOEx.Message);
                    // The exception text itself is shown, not a localized string.
                    PFXMessageBoxN.Show(exIOEx.Message, IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Information);
                }
                catch (EndpointNotFoundException exEpEx)
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("MaintenanceService-ScheduleServerMaintenance", exEpEx.Message);
                    // An unreachable endpoint shows a generic localized error instead of the
                    // exception text.
                    PFXMessageBoxN.Show(localizationSvc.GetString("PFXIUM_Default_ERROR"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.Ok, PFXMessageBoxImage.Information);
                }
                catch (Exception ex)
                {
                    // Any other exception, including communication errors other than a missing
                    // endpoint, is only logged with no message box.
                    LogHelper.LogHelperInstance.WriteErrorLog("MaintenanceService-ScheduleServerMaintenance", ex.Message);
                }
            }
            return isScheduled;
        }

        /// <summary>
        /// Unschedules the server maintenance.
        /// </summary>
        /// <param name="maintenanceInfo">The maintenance information.</param>
        /// <returns></returns>
        public bool UnScheduleServerMaintenance(ScheduleMaintenanceInfo maintenanceInfo)
        {
            // The server call takes no record or id, so the given record only decides which local
            // entry is stored as Unscheduled and inactive.
            bool isUnScheduled = false;
            try
            {
                var serverMaintenanceClient = new ServerMaintenanceClient("ServerMaintenance");
                ((ServerMaintenance)serverMaintenanceClient).UnScheduleServerMaintenance();
                maintenanceInfo.MaintenanceStatus = ScheduleMaintenanceInfo.MaintenanceScheduleStatus.Unscheduled;
                maintenanceInfo.IsActive = false;
                // True only when both the server call and the local save succeed.
                if (AddorEditServerMaintenance(maintenanceInfo))
                {
                    isUnScheduled = true;
                }
            }
            catch (FaultException<ValidationFaultContract> faEx)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("MaintenanceService-UnScheduleServerMaintenance(ValidationFaultContract)", faEx.Message);
                PFXMessageBoxN.Show(localizationSvc.GetString(faEx.Detail.ErrorId), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Error);
            }
            catch (EndpointNotFoundException exEp)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("MaintenanceService-UnScheduleServerMaintenance", exEp.Message);
                PFXMessageBoxN.Show(localizationSvc.GetString("PFXIUM_Default_ERROR"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.Ok, PFXMessageBoxImage.Information);
            }
            catch (CommunicationException cex)
            {
                // This handler follows the fault and endpoint handlers because both of those
                // exception types derive from CommunicationException; C# rejects a base-type catch
                // placed before catches for its derived types.
                LogHelper.LogHelperInstance.WriteErrorLog("MaintenanceService-UnScheduleServerMaintenance", cex.Message);
                PFXMessageBoxN.Show(localizationSvc.GetString("PFXIUM_Default_ERROR"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.Ok, PFXMessageBoxImage.Information);
            }
            catch (InvalidOperationException exIOEx)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("MaintenanceService-UnScheduleServerMaintenance", exIOEx.Message);
                PFXMessageBoxN.Show(exIOEx.Message, IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Information);
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("MaintenanceService-UnScheduleServerMaintenance", ex.Message);
            }
            return isUnScheduled;
        }

        /// <summary>
        /// Starts the server maintenance.
        /// </summary>
        /// <returns></returns>
        public bool StartServerMaintenance()
        {
            bool serverMaintenanceStarted = false;
            bool isAdddorEditServerMaintenanceSuc = false;
            ScheduleMaintenanceInfo currentMaintenanceInfo = null;
            // The static text is cleared on each call so that a message from an earlier failure is
            // not read after this one.
            StartMaintenaceFailureMessage = string.Empty;
            try
            {
                // The server is told to start before any local record is looked at; if this call
                // throws, the lookup below never runs.
                var serverMaintenanceClient = new ServerMaintenanceClient("ServerMaintenance");
                ((ServerMaintenance)serverMaintenanceClient).StartServerMaintenance();
                // Takes the first stored record that is Scheduled and active; the audit line below
                // records its status before it becomes InProgress.
                currentMaintenanceInfo = GetCurrentScheduledActiveMaintenance();
                if (currentMaintenanceInfo != null)
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("MaintenanceService-StartServerMaintenance()", $"The current Maintenance Info status is {currentMaintenanceInfo.MaintenanceStatus.ToString()}");
                    currentMaintenanceInfo.MaintenanceStatus = ScheduleMaintenanceInfo.MaintenanceScheduleStatus.InProgress;
                    currentMaintenanceInfo.IsActive = true;
                    // The method's result rests on this local save, so a missing record leaves the
                    // flag false even though the server call succeeded.
                    isAdddorEditServerMaintenanceSuc = AddorEditServerMaintenance(currentMaintenanceInfo);
                    LogHelper.LogHelperInstance.WriteAuditLog("MaintenanceService-StartServerMaintenance()", $"The current Maintenance Info status changed to {currentMaintenanceInfo.MaintenanceStatus.ToString()}");
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("MaintenanceService-StartServerMaintenance()", $"The current Maintenance Info is {currentMaintenanceInfo}");
                }
                // When the save failed but a record exists and unscheduling it succeeds, it is
                // scheduled again on the server, which stores it twice more with new ids; the
                // method still returns false in that case.
                if(isAdddorEditServerMaintenanceSuc)
                {
                    serverMaintenanceStarted = true;
                }
                else if (currentMaintenanceInfo != null && UnScheduleServerMaintenance(currentMaintenanceInfo))
                {
                    ScheduleServerMaintenance(currentMaintenanceInfo);
                }
            }
            catch (FaultException<ValidationFaultContract> ex)
            {
                // Fault id SM50110 gets a recovery attempt that reschedules and starts again;
                // every other validation fault fails at once.
                if (ex.Detail.ErrorId == "SM50110")
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("MaintenanceService-StartServerMaintenance", "Maintenance has not started for 30 mins and scheduled maintenance has changed to unscheduled");

                    // The record is looked up here because the earlier lookup never ran: the
                    // server start call threw before reaching it.
                    currentMaintenanceInfo = GetCurrentScheduledActiveMaintenance();

                    if (currentMaintenanceInfo != null)
                    {
                        LogHelper.LogHelperInstance.WriteAuditLog("MaintenanceService-StartServerMaintenance", "Attempting to reschedule and start the maintenance again");

                        // This path calls StartServerMaintenance again after waiting, so another
                        // SM50110 fault there starts one more nested reschedule attempt.
                        bool IsActionSucess = ReScheduleAndStartServerMaintenance(currentMaintenanceInfo);

                        if (IsActionSucess)
                        {
                            LogHelper.LogHelperInstance.WriteAuditLog("MaintenanceService-StartServerMaintenance", "Maintenance rescheduled and started successfully.");
                            // Returns here directly because the flag of this call was never set;
                            // the nested call's success reaches this level only through the
                            // helper's bool.
                            return true;
                        }
                        else
                        {
                            // The localized fault text is left in the static field, since the
                            // method itself only returns a bool.
                            StartMaintenaceFailureMessage = localizationSvc.GetString(ex.Detail.ErrorId);
                            LogHelper.LogHelperInstance.WriteErrorLog("MaintenanceService-StartServerMaintenance(ValidationFaultContract)", $"The Start Maintenance failed with message {StartMaintenaceFailureMessage}");
                        }
                    }
                    else
                    {
                        StartMaintenaceFailureMessage = localizationSvc.GetString(ex.Detail.ErrorId);
                        LogHelper.LogHelperInstance.WriteErrorLog("MaintenanceService-StartServerMaintenance(ValidationFaultContract)", $"The Start Maintenance failed with message {StartMaintenaceFailureMessage}");
                    }
                }
                else
                {
                    // Other validation faults get no retry and no message box, only the static
                    // failure text and an error log entry.
                    StartMaintenaceFailureMessage = localizationSvc.GetString(ex.Detail.ErrorId);
                    LogHelper.LogHelperInstance.WriteErrorLog("MaintenanceService-StartServerMaintenance(ValidationFaultContract)", $"The Start Maintenance failed with message {StartMaintenaceFailureMessage}");
                }
            }
            catch (EndpointNotFoundException exNotFoundEx)
            {
                // Connectivity failures show the two-part connectivity message and leave the
                // static failure text empty, as cleared at the start of the call.
                ShowErrorMessage();
            }
            catch (CommunicationException exCommunicationEx)
            {
                ShowErrorMessage();
            }
            catch (InvalidOperationException exIOEx)
            {
                // The exception message is passed through the localization service and the result
                // is stored as the failure text.
                StartMaintenaceFailureMessage = localizationSvc.GetString(exIOEx.Message);
                LogHelper.LogHelperInstance.WriteErrorLog("MaintenanceService-UnScheduleServerMaintenance", exIOEx.Message);
                LogHelper.LogHelperInstance.WriteErrorLog("MaintenanceService-UnScheduleServerMaintenance", StartMaintenaceFailureMessage);
            }
            catch (Exception ex)
            {
                StartMaintenaceFailureMessage = localizationSvc.GetString(ex.Message);
                LogHelper.LogHelperInstance.WriteErrorLog("MaintenanceService-StartServerMaintenance", ex.Message);
                LogHelper.LogHelperInstance.WriteErrorLog("MaintenanceService-UnScheduleServerMaintenance", StartMaintenaceFailureMessage);
            }
            // True only when the server start and the local InProgress save both succeeded; the
            // rescheduling path returns earlier.
            return serverMaintenanceStarted;
        }

        /// <summary>
        /// Shows the error message.
        /// </summary>
        private void ShowErrorMessage()
        {
            // Builds a two-part message from localized texts, a larger colored first line followed
            // by a plain suggestion, shown with a single custom OK button.
            List<PFXMessageBoxCustomButtons> customButtons = new List<PFXMessageBoxCustomButtons>();
            PFXMessageBoxCustomButtons okButton = new PFXMessageBoxCustomButtons(localizationSvc.GetString("OKBUTTONCONTENT"), true, false);
            customButtons.Add(okButton);
            List<Inline> content = new List<Inline>();
            Inline help = new Run(localizationSvc.GetString("PFXIU_UI_MAINTENANCE_NOCONNECTIVITY_TEXT1") + Environment.NewLine);
            help.FontSize = 18;
            // The three two-digit strings are parsed as base-16 bytes for the red, green and blue
            // channels.
            help.Foreground = new SolidColorBrush(Color.FromRgb(Convert.ToByte("00", 16), Convert.ToByte("33", 16), Convert.ToByte("99", 16)));
            Inline suggestionContent = new Run(localizationSvc.GetString("PFXIU_UI_MAINTENANCE_NOCONNECTIVITY_TEXT2"));
            content.Add(help);
            content.Add(suggestionContent);
            PFXMessageBoxN.Show(content, IUManagerFields.IUM_ApplicationTitle, customButtons, PFXMessageBoxImage.Information);
        }

        /// <summary>
        /// Re-schedules and starts the server maintenance.
        /// Case: Occurs when there is a delay in starting scheduled maintenance.
        /// </summary>
        /// <param name="currentMaintenanceInfo">The current maintenance information.</param>
        /// <returns></returns>
        private bool ReScheduleAndStartServerMaintenance(ScheduleMaintenanceInfo currentMaintenanceInfo)
        {
            bool serverMaintenanceStarted = false;
            // A single clock reading feeds all three times, so they stay in the same relation to
            // each other.
            DateTime currentSystemTime = DateTime.Now;

            // These setters overwrite the caller's record. Example: at 10:59:45 the alert becomes
            // 11:00, the begin 11:01 and the end 14:59, with seconds set to zero because a short
            // time string such as en-US's omits them, so the begin lies 75 seconds ahead.
            currentMaintenanceInfo.AlertBeginTime = SetMaintenanceAlertTime(currentSystemTime);
            currentMaintenanceInfo.MaintenanceBeginTime = SetMaintenanceBeginTime(currentSystemTime);
            currentMaintenanceInfo.MaintenanceEndTime = SetMaintenanceEndTime(currentSystemTime);

            // Scheduling stores the record as Scheduled and active under a new id, which lets the
            // nested start below find it as the current scheduled record.
            if (ScheduleServerMaintenance(currentMaintenanceInfo))
            {
                LogHelper.LogHelperInstance.WriteAuditLog("MaintenanceService-ReScheduleAndStartServerMaintenance", "Maintenance Scheduled Again");
                // The begin string is parsed back with the current culture, and the empty loop
                // keeps the calling thread running until that moment; adding the 5000 ms sleep,
                // the start in the example above is requested about 80 seconds after the clock
                // reading.
                DateTime maintenanceStartTime = Convert.ToDateTime(currentMaintenanceInfo.MaintenanceBeginTime);
                do
                {
                }
                while (DateTime.Now < maintenanceStartTime);
                System.Threading.Thread.Sleep(5000);
                // The nested call repeats the whole start path, including the server call and the
                // local InProgress update.
                if (StartServerMaintenance())
                {
                    serverMaintenanceStarted = true;
                    LogHelper.LogHelperInstance.WriteAuditLog("MaintenanceService-ReScheduleAndStartServerMaintenance", "Maintenance Started Again");
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("MaintenanceService-ReScheduleAndStartServerMaintenance", "Failed to Start Maintenance Again");
                }
            }
            else
            {
                LogHelper.LogHelperInstance.WriteAuditLog("MaintenanceService-ReScheduleAndStartServerMaintenance", "Failed to scheduleMaintenance Again");
            }

            return serverMaintenanceStarted;
        }

        /// <summary>
        /// Sets the given time to 1 min from the current time.
        /// </summary>
        /// <param name="currentDateTime">The current SystemDate time.(hh:mm AM/PM)</param>
        /// <returns>The modified time(hh:mm AM/PM)</returns>
        private string SetTime(DateTime currentDateTime)
        {
            currentDateTime = currentDateTime.AddMinutes(1);

            return currentDateTime.ToShortTimeString();
        }

        /// <summary>
        /// Sets the maintenance alert time.AlertTime is 1 mins from current time
        /// </summary>
        /// <param name="currentDateTime">The current date time.</param>
        /// <returns></returns>
        private string SetMaintenanceAlertTime(DateTime currentDateTime)
        {
            currentDateTime = currentDateTime.AddMinutes(1);
            string maintenanceDate = currentDateTime.ToShortDateString();
            string maintenanceTime = currentDateTime.ToShortTimeString();
            // The date comes from the shifted moment, so a shift past midnight also moves the
            // date; it is reordered for the UI culture and then joined with the time.
            string maintenceCurrentDate = FormatCurrentDate(maintenanceDate);
            return FormatCurrentDateTime(maintenceCurrentDate, maintenanceTime);
        }

        /// <summary>
        /// Sets the maintenance begin time.Being Time is 2 mins from current time.
        /// </summary>
        /// <param name="currentDateTime">The current date time.</param>
        /// <returns></returns>
        private string SetMaintenanceBeginTime(DateTime currentDateTime)
        {
            currentDateTime = currentDateTime.AddMinutes(2);
            string maintenanceDate = currentDateTime.ToShortDateString();
            string maintenanceTime = currentDateTime.ToShortTimeString();
            string maintenceCurrentDate = FormatCurrentDate(maintenanceDate);
            return FormatCurrentDateTime(maintenceCurrentDate, maintenanceTime);
        }

        /// <summary>
        /// Sets the maintenance end timeEnd Time is 4 hrs from current time.
        /// </summary>
        /// <param name="currentDateTime">The current date time.</param>
        /// <returns></returns>
        private string SetMaintenanceEndTime(DateTime currentDateTime)
        {
            // Four hours can cross midnight, in which case the date part is taken from the
            // following day.
            currentDateTime = currentDateTime.AddHours(4);
            string maintenanceDate = currentDateTime.ToShortDateString();
            string maintenanceTime = currentDateTime.ToShortTimeString();
            string maintenceCurrentDate = FormatCurrentDate(maintenanceDate);
            return FormatCurrentDateTime(maintenceCurrentDate, maintenanceTime);
        }

        /// <summary>
        /// Formats the current date.
        /// </summary>
        /// <param name="dateString">The current system date.</param>
        /// <returns></returns>
        private string FormatCurrentDate(string dateString)
        {
            string formattedDate = string.Empty;
            try
            {
                // An empty input shows a message box and gives an empty result.
                if (!String.IsNullOrEmpty(dateString))
                {
                    // Only en_US and fr_CA are handled; for any other culture the result stays
                    // empty, and FormatCurrentDateTime then shows its empty-value message and
                    // returns empty as well.
                    if (IULocalizationService.CultureName == IUCultureName.en_US)
                    {
                        // Convert.ToDateTime parses with the current thread culture, while the
                        // output order is chosen from the application's culture setting; in a
                        // custom format the slash is the culture's date separator.
                        formattedDate = Convert.ToDateTime(dateString).ToString("MM/dd/yyyy");
                    }
                    else if (IULocalizationService.CultureName == IUCultureName.fr_CA)
                    {
                        formattedDate = Convert.ToDateTime(dateString).ToString("dd/MM/yyyy");
                    }
                }
                else
                {
                    PFXMessageBoxN.Show("Date should not be empty");
                }
            }
            catch (Exception ex)
            {
                // A parse failure is logged and the empty string is returned.
                LogHelper.LogHelperInstance.WriteErrorLog("MaintenanceSchedule-FormatDate", ex.Message);
            }

            return formattedDate;
        }
        /// <summary>
        /// Formats the current date time.
        /// </summary>
        /// <param name="date">The current date.</param>
        /// <param name="time">The current time.</param>
        /// <returns></returns>
        private string FormatCurrentDateTime(string date, string time)
        {
            string formattedDate = string.Empty;
            try
            {
                if (!String.IsNullOrEmpty(time) && !String.IsNullOrEmpty(date))
                {
                    // The time-only string parses to a DateTime on today's date and is used only
                    // to produce a padded 12-hour time with seconds, e.g. 2:59 PM becomes 02:59:00
                    // PM.
                    string dateformat = Convert.ToDateTime(time).ToString("hh:mm:ss tt");
                    // The result is the culture-ordered date, a space, then the padded time.
                    formattedDate = $"{date} {dateformat}";
                }
                else
                {
                    // A missing date or time shows a message box and gives an empty result, which
                    // the caller stores as the record's time.
                    PFXMessageBoxN.Show("Date/Time should not be empty");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("MaintenanceSchedule-FormatDateTime", ex.Message);
            }

            return formattedDate;
        }

        /// <summary>
        /// Gets the current active maintenance.
        /// </summary>
        /// <returns></returns>
        public ScheduleMaintenanceInfo GetCurrentScheduledActiveMaintenance()
        {
            ScheduleMaintenanceInfo currentMaintenanceInfo = null;
            // MaintenanceData rereads the file on each access, so the null check and the loop each
            // deserialize it once.
            if (MaintenanceData != null)
            {
                foreach (var maintenanceInfo in MaintenanceData)
                {
                    // The first match in file order wins; when several records are Scheduled and
                    // active, the later ones are not returned here.
                    if (maintenanceInfo.MaintenanceStatus == ScheduleMaintenanceInfo.MaintenanceScheduleStatus.Scheduled && maintenanceInfo.IsActive)
                    {
                        currentMaintenanceInfo = maintenanceInfo;
                        LogHelper.LogHelperInstance.WriteAuditLog("MaintenanceService-GetCurrentScheduledActiveMaintenance()", "Active Scheduled MaintenanceInfo Found");
                        break;
                    }
                }
            }
            return currentMaintenanceInfo;
        }
        /// <summary>
        /// Gets the current active maintenance.
        /// </summary>
        /// <returns></returns>
        public ScheduleMaintenanceInfo GetCurrentCompletedActiveMaintenance()
        {
            ScheduleMaintenanceInfo currentMaintenanceInfo = null;
            if (MaintenanceData != null)
            {
                foreach (var maintenanceInfo in MaintenanceData)
                {
                    // Same search as for the scheduled record, but for a record that is Completed
                    // and active; null when there is none or no readable file.
                    if (maintenanceInfo.MaintenanceStatus == ScheduleMaintenanceInfo.MaintenanceScheduleStatus.Completed && maintenanceInfo.IsActive)
                    {
                        currentMaintenanceInfo = maintenanceInfo;
                        LogHelper.LogHelperInstance.WriteAuditLog("MaintenanceService-GetCurrentCompletedActiveMaintenance()", "Active Completed MaintenanceInfo Found");
                        break;
                    }
                }
            }
            return currentMaintenanceInfo;
        }

        /// <summary>
        /// Gets the current active maintenance.
        /// </summary>
        /// <returns></returns>
        public ScheduleMaintenanceInfo GetCurrentInProgressActiveMaintenance()
        {
            ScheduleMaintenanceInfo currentMaintenanceInfo = null;
            if (MaintenanceData != null)
            {
                foreach (var maintenanceInfo in MaintenanceData)
                {
                    // Same search again for a record that is InProgress and active, which
                    // StartServerMaintenance is the code here that sets.
                    if (maintenanceInfo.MaintenanceStatus == ScheduleMaintenanceInfo.MaintenanceScheduleStatus.InProgress && maintenanceInfo.IsActive)
                    {
                        currentMaintenanceInfo = maintenanceInfo;
                        LogHelper.LogHelperInstance.WriteAuditLog("MaintenanceService-GetCurrentInProgressActiveMaintenance()", "Active InProgress MaintenanceInfo Found");
                        break;
                    }
                }
            }
            return currentMaintenanceInfo;
        }

        /// <summary>
        /// Deletes the server maintenance.
        /// </summary>
        /// <param name="maintenanceInfo">The maintenance information.</param>
        /// <returns></returns>
        public bool DeleteServerMaintenance(ScheduleMaintenanceInfo maintenanceInfo)
        {
            bool isDeleted = false;
            // Removal matches by MaintenanceId only; an id that is not stored leaves the list
            // unchanged, and that list is written again with true returned.
            ObservableCollection<ScheduleMaintenanceInfo> maintenanceInfoList = RemoveFromCollection(maintenanceInfo);
            // When removing the last record leaves an empty list, SaveMaintenanceInfo writes
            // nothing and returns false, so the file still holds that record.
            if (SaveMaintenanceInfo(maintenanceInfoList))
            {
                isDeleted = true;
            }
            return isDeleted;
        }

        /// <summary>
        /// Adds the or edit server maintenance.
        /// </summary>
        /// <param name="maintenanceInfo">The maintenance information.</param>
        /// <returns></returns>
        public bool AddorEditServerMaintenance(ScheduleMaintenanceInfo maintenanceInfo)
        {
            bool isAdded = false;
            // The entry with the same id is taken out first, so an edit does not leave two entries
            // for one record.
            ObservableCollection<ScheduleMaintenanceInfo> maintenanceInfoList = RemoveFromCollection(maintenanceInfo);
            // A file that exists but cannot be read is kept, not replaced by this one record.
            if (maintenanceInfoList == null && IsolatedStorageFile.GetMachineStoreForAssembly().GetFileNames(MAINTENANCE_INFO_FILENAME).Length > 0)
            {
                return false;
            }
            // Every add or edit assigns an id one above the current maximum; e.g. with ids 1, 2
            // and 3 stored, editing record 2 removes it and stores it as 4.
            maintenanceInfoList = AddToCollection(maintenanceInfo, maintenanceInfoList);
            if (SaveMaintenanceInfo(maintenanceInfoList))
            {
                isAdded = true;
            }
            return isAdded;
        }

        /// <summary>
        /// Gets the maintenance data.
        /// </summary>
        public ObservableCollection<ScheduleMaintenanceInfo> MaintenanceData
        {
            get
            {
                // Each read deserializes the whole file again; changes to the returned collection
                // are only kept if records are passed back through the save path.
                return Refresh();
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Removes from collection.
        /// </summary>
        /// <param name="maintenanceInfo">The maintenance information.</param>
        /// <returns></returns>
        private ObservableCollection<ScheduleMaintenanceInfo> RemoveFromCollection(ScheduleMaintenanceInfo maintenanceInfo)
        {
            ObservableCollection<ScheduleMaintenanceInfo> maintenanceInfoList = GetMaintenanceInfoList();
            // A null or empty list is returned as it is, so a missing file stays null for the
            // caller.
            if (maintenanceInfoList != null && maintenanceInfoList.Count > 0)
            {
                for (int i = 0; i < maintenanceInfoList.Count; i++)
                {
                    // Only the first entry with a matching id is removed.
                    if (maintenanceInfoList[i].MaintenanceId == maintenanceInfo.MaintenanceId)
                    {
                        maintenanceInfoList.RemoveAt(i);
                        break;
                    }
                }
            }
            return maintenanceInfoList;
        }

        /// <summary>
        /// Adds to collection.
        /// </summary>
        /// <param name="maintenanceInfo">The maintenance information.</param>
        /// <param name="maintenanceInfoList">The maintenance information list.</param>
        /// <returns></returns>
        private ObservableCollection<ScheduleMaintenanceInfo> AddToCollection(ScheduleMaintenanceInfo maintenanceInfo, ObservableCollection<ScheduleMaintenanceInfo> maintenanceInfoList)
        {
            if (maintenanceInfoList != null)
            {
                if (maintenanceInfoList.Count > 0)
                {
                    // Sorting descending by id puts the largest id first; that id plus one
                    // replaces whatever id the record carried.
                    List<ScheduleMaintenanceInfo> scheduleMaintenanceInfo = maintenanceInfoList.OrderByDescending(maintenance => maintenance.MaintenanceId).ToList();
                    if (scheduleMaintenanceInfo.Count > 0)
                    {
                        maintenanceInfo.MaintenanceId = scheduleMaintenanceInfo[0].MaintenanceId + 1;
                    }

                    maintenanceInfoList.Add(maintenanceInfo);
                }
                else
                {
                    // An empty list restarts numbering at 1.
                    maintenanceInfo.MaintenanceId = 1;
                    maintenanceInfoList.Add(maintenanceInfo);
                }
            }
            else
            {
                // A missing list, as when no file exists, starts a new collection with the record
                // as id 1.
                maintenanceInfoList = new ObservableCollection<ScheduleMaintenanceInfo>();
                maintenanceInfo.MaintenanceId = 1;
                maintenanceInfoList.Add(maintenanceInfo);
            }
            return maintenanceInfoList;
        }

        /// <summary>
        /// Saves the maintenance information.
        /// </summary>
        /// <param name="maintenanceInfoList">The maintenance information list.</param>
        /// <returns></returns>
        private bool SaveMaintenanceInfo(ObservableCollection<ScheduleMaintenanceInfo> maintenanceInfoList)
        {
            bool isSaved = false;
            // Null or empty lists are not written and give false.
            if (maintenanceInfoList != null && maintenanceInfoList.Count > 0)
            {
                try
                {
                    IsolatedStorageFile isolatedFileStorage = IsolatedStorageFile.GetMachineStoreForAssembly();
                    // FileMode.Create replaces any existing file, so the whole list is rewritten
                    // on every save.
                    using (var fileStream = new StreamWriter(new IsolatedStorageFileStream(MAINTENANCE_INFO_FILENAME, FileMode.Create, FileAccess.Write, isolatedFileStorage)))
                    {
                        XmlSerializer maintenanceInfoListSerializer = new XmlSerializer(typeof(ObservableCollection<ScheduleMaintenanceInfo>));
                        maintenanceInfoListSerializer.Serialize(fileStream, maintenanceInfoList);
                    }
                    isolatedFileStorage.Dispose();
                    isolatedFileStorage.Close();
                }
                catch (Exception ex)
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("MaintenanceService-SaveMaintenanceInfo", ex.Message);
                }
                isSaved = true;
            }
            return isSaved;
        }

        /// <summary>
        /// Formats the date.
        /// </summary>
        /// <param name="dateString">The date.</param>
        /// <returns></returns>
        private string FormatDate(string dateString)
        {
            string formattedDate = string.Empty;
            try
            {
                // Null or empty input gives an empty string without logging.
                if (!String.IsNullOrEmpty(dateString))
                {
                    // Parses with the current thread culture and writes a fixed month-first,
                    // 12-hour form with seconds, so 02:59:00 PM keeps that time and gets a
                    // month/day/year date in front.
                    formattedDate = Convert.ToDateTime(dateString).ToString("MM/dd/yyyy hh:mm:ss tt");
                }
            }
            catch (Exception ex)
            {
                // Unparsable input is logged and gives an empty string, which
                // ScheduleServerMaintenance then sends to the server.
                LogHelper.LogHelperInstance.WriteErrorLog("MaintenanceSchedule-FormatDate", ex.Message);
            }

            return formattedDate;
        }

        /// <summary>
        /// Enum OperationType
        /// </summary>
        public enum OperationType
        {
            /// <summary>
            /// The add
            /// </summary>
            Add,
            /// <summary>
            /// The edit
            /// </summary>
            Edit,
            /// <summary>
            /// The delete
            /// </summary>
            Delete
        }
        #endregion

        
    }
}
