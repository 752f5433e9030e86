/*
 * Loads stored update preferences into a WPF page, tracks whether the user has changed anything,
 * and writes the values back when the shell's Save command runs. The Save, Restore Defaults and
 * ADI update commands are bound once per type in the static constructor, so their handlers are
 * static and find the page through sender. Container and Model must be assigned before Loaded.
 * That handler localizes the text, wires the shell Save button, fills the time list and then shows
 * the stored values. The click and selection handlers set the static
 * PreferenceManager.isSaveDisable, which the Save command's CanExecute reads.
 */
using System;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Common.Helper;
using Melrilix.Pfx.NgDeploy.Client.CommonServices;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Infrastructure;
using Infrastructure.Interfaces;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;

namespace Melrilix.Pfx.NGDeploy.Client.Preferences.Views
{
    /// <summary>
    /// Interaction logic for PreferencesLayout.xaml
    /// </summary>
    public partial class PreferencesLayout : UserControl, IPreferencesLayout
    {
        #region Private Fields
        /// <summary>
        /// Assigned through Container. The Loaded handler and LocaliseControls resolve services
        /// from it, so it must be set before the control loads.
        /// </summary>
        private IUnityContainer _container;
        private IEventAggregator _eventAggregator;
        private IShell _shellview;
        /// <summary>
        /// Cleared by SetPreferences and set true after loading or a restore. Combo selections
        /// count as edits only while it is true.
        /// </summary>
        private bool isLoadingFirstTime;
        /// <summary>
        /// Static, so one value is shared by all instances. SavePreferences sets it back to false.
        /// </summary>
        public static bool isProfileChanged = false;
        /// <summary>
        /// The value name that SavePreferences hands to UpdateService when it writes or deletes the
        /// tray startup entry.
        /// </summary>
        private const string SUB_KEY_VALUE = "NGDeployUpdateManager";
        /// <summary>
        /// Holds what the model supplied at load, and is replaced by ReadPreferences after every
        /// save.
        /// </summary>
        private PreferenceManager currentUserPreferences;
        /// <summary>
        /// Set by SetPreferences. SaveFilesTo_Click, SetSaveToFilePath and EnableRestoreButton use
        /// it as the fallback or reference path, so it is null until SetPreferences has run.
        /// </summary>
        private string defaultPath;
        /// <summary>
        /// Read when the type is initialized. If the IUInsatllType key is missing, ToString is
        /// called on null and type initialization fails. The value is compared with SAASClient and
        /// OpClient, and parsed as an IUProductInstallType in Loaded.
        /// </summary>
        private static string _IUClientType = ConfigurationManager.AppSettings["IUInsatllType"].ToString();
        #endregion Private Fields

        /// <summary>
        /// Data context for the view
        /// </summary>
        public IPreferencesPresentationModel Model
        {
            // Yields null if the DataContext is some other type. Loaded dereferences Model, so the
            // model has to be set before loading.
            get { return this.DataContext as IPreferencesPresentationModel; }
            set { this.DataContext = value; }
        }

        /// <summary>
        /// Container for View
        /// </summary>
        public IUnityContainer Container
        {
            get { return _container; }
            set { _container = value; }
        }

        /// <summary>
        /// Handed to AdvancedSettings when that dialog is opened.
        /// </summary>
        public IEventAggregator Aggregator
        {
            get { return _eventAggregator; }
            set { _eventAggregator = value; }
        }

        #region Constructor
        /// <summary>
        /// Constructor Method
        /// </summary>
        public PreferencesLayout()
        {
            this.InitializeComponent();
            // Setup waits for Loaded, so properties assigned after construction but before the
            // control enters the tree are in place by then.
            this.Loaded += new RoutedEventHandler(PreferencesLayout_Loaded);
        }

        /// <summary>
        /// A static constructor runs once per type, so each command is bound once for all
        /// instances. The handlers are static and cast sender to reach the page.
        /// </summary>
        static PreferencesLayout()
        {
            CommandManager.RegisterClassCommandBinding(
              typeof(PreferencesLayout),
              new CommandBinding(PreferencesCommands.RestoreDefaultCommand, new ExecutedRoutedEventHandler(OnRestoreDefaultCommand), new CanExecuteRoutedEventHandler(CanRestoreDefaultCommandExecuteHandler)));

            CommandManager.RegisterClassCommandBinding(
              typeof(PreferencesLayout),
              new CommandBinding(PreferencesCommands.SaveCommand, new ExecutedRoutedEventHandler(OnSaveCommand), new CanExecuteRoutedEventHandler(CanSaveCommandExecuteHandler)));

            CommandManager.RegisterClassCommandBinding(
              typeof(PreferencesLayout),
              new CommandBinding(PreferencesCommands.CheckforADIUpdate, new ExecutedRoutedEventHandler(OnCheckforADIUpdateCommand), new CanExecuteRoutedEventHandler(CanCheckforADIUpdateCommandExecuteHandler)));

        }
        #endregion
        #region Private Method
        /// <summary>
        /// Page Loaded Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PreferencesLayout_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs before anything else in Loaded. It resolves the localization service, so
            // _container must already be set.
            this.LocaliseControls();
            _shellview = _container.Resolve<IShell>();
            if (_shellview != null)
            {
                // Makes the shell's Save button route its command to this page, where the class
                // binding answers CanExecute and Executed.
                _shellview.ShellDataContext.SaveButtonVisibility = Visibility.Visible;
                _shellview.ShellDataContext.SaveCommandTarget = this;
                _shellview.ShellDataContext.ShellSaveCommand = PreferencesCommands.SaveCommand;
                // Targeting this control routes the Restore button's command to the class bindings
                // as well.
                this.cmdRestoreDefaults.Command = PreferencesCommands.RestoreDefaultCommand;
                this.cmdRestoreDefaults.CommandTarget = this;
                //CheckForUpdates
                this.cmdCheckADIUpdates.Command = PreferencesCommands.CheckforADIUpdate;
                this.cmdCheckADIUpdates.CommandTarget = this;
            }

            // Throws ArgumentException unless the setting matches an IUProductInstallType name.
            // SAASClient gets one help ID and every other type gets the other.
            if (IUProductInstallType.SAASClient == (IUProductInstallType)Enum.Parse(typeof(IUProductInstallType), _IUClientType))
            {
                _shellview.ShellDataContext.HelpID = 10004;
            }
            else
            {
                _shellview.ShellDataContext.HelpID = 10003;
            }

            // Save starts disabled. The time list is filled before SetPreferences selects an entry
            // by its formatted text, which works only if that entry already exists.
            PreferenceManager.isSaveDisable = true;
            SetListBoxValues();
            this.currentUserPreferences = Model.PreferenceManagerData;
            SetPreferences(this.currentUserPreferences);
            // Set here, after SetPreferences has cleared it, so the selections made while loading
            // did not enable Save.
            isLoadingFirstTime = true;
        }

        /// <summary>
        /// Advanced Setting Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdvancedSettings_Click(object sender, RoutedEventArgs e)
        {
            // Modal dialog. Its result is not used.
            var ad = new AdvancedSettings(this._eventAggregator);
            ad.ShowDialog();
        }
        private void AutomaticUpdates_Click(object sender, RoutedEventArgs e)
        {
            // Each click compares the checkbox with a freshly read stored value. Save is enabled
            // when they differ and disabled when they match, looking at this control only.
            // Example: stored AutoCheckUpdate is false and the box is now checked, so Save becomes
            // enabled.
            PreferenceManager PreferenceManagerData = PreferenceManager.ReadPreferences();
            if (PreferenceManagerData.AutoCheckUpdate == true && AutomaticUpdates.IsChecked == false || (PreferenceManagerData.AutoCheckUpdate == false && AutomaticUpdates.IsChecked == true))
            {
                PreferenceManager.isSaveDisable = false;
            }
            else
            {
                PreferenceManager.isSaveDisable = true;
            }
        }

        private void ScheduleDayCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // False during loading, so the automatic selections made then are not treated as user
            // changes.
            if (isLoadingFirstTime)
            {
                PreferenceManager.isSaveDisable = false;
            }
        }

        private void UpdateAutomatic_Click(object sender, RoutedEventArgs e)
        {
            PreferenceManager PreferenceManagerData = PreferenceManager.ReadPreferences();
            // AutoInstall gets the same stored-versus-UI comparison.
            if (PreferenceManagerData.AutoInstall == true && UpdateAutomatic.IsChecked == false || (PreferenceManagerData.AutoInstall == false && UpdateAutomatic.IsChecked == true))
            {
                PreferenceManager.isSaveDisable = false;
            }
            else
            {
                PreferenceManager.isSaveDisable = true;
            }
        }

        private void UpdateNotify_Click(object sender, RoutedEventArgs e)
        {
            PreferenceManager PreferenceManagerData = PreferenceManager.ReadPreferences();
            // NotifyInstall is compared in the same way.
            if (PreferenceManagerData.NotifyInstall == true && UpdateNotify.IsChecked == false || (PreferenceManagerData.NotifyInstall == false && UpdateNotify.IsChecked == true))
            {
                PreferenceManager.isSaveDisable = false;
            }
            else
            {
                PreferenceManager.isSaveDisable = true;
            }
        }

        private void Installallupdates_Checked(object sender, RoutedEventArgs e)
        {
            PreferenceManager PreferenceManagerData = PreferenceManager.ReadPreferences();
            // InstallAllUpdates is compared in the same way.
            if (PreferenceManagerData.InstallAllUpdates == true && chkInstallallupdates.IsChecked == false || (PreferenceManagerData.InstallAllUpdates == false && chkInstallallupdates.IsChecked == true))
            {
                PreferenceManager.isSaveDisable = false;
            }
            else
            {
                PreferenceManager.isSaveDisable = true;
            }
        }

        private void ShowAlways_Click(object sender, RoutedEventArgs e)
        {
            PreferenceManager PreferenceManagerData = PreferenceManager.ReadPreferences();
            // Only the flag changes here. The startup registry entry follows this checkbox when
            // the preferences are saved.
            if (PreferenceManagerData.DisplaySystemTrayIcon == true && ShowAlways.IsChecked == false || (PreferenceManagerData.DisplaySystemTrayIcon == false && ShowAlways.IsChecked == true))
            {
                PreferenceManager.isSaveDisable = false;
            }
            else
            {
                PreferenceManager.isSaveDisable = true;
            }
        }

        private void SaveFilesTo_Click(object sender, RoutedEventArgs e)
        {
            // Switching to a fixed folder restores the computed default path and re-enables
            // browsing, which drops a path chosen earlier.
            this.txtSaveFile.Text = defaultPath;
            this.btnBrowse.IsEnabled = true;
            this.txtSaveFile.IsEnabled = true;
            PreferenceManager PreferenceManagerData = PreferenceManager.ReadPreferences();
            if (PreferenceManagerData.IsDownloadPathConfigured == true && SaveFilesTo.IsChecked == false || (PreferenceManagerData.IsDownloadPathConfigured == false && SaveFilesTo.IsChecked == true))
            { 
                PreferenceManager.isSaveDisable = false;
            }
            else
            {
                PreferenceManager.isSaveDisable = true;
            }
        }

        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            // A Windows Forms folder dialog shown from WPF. Starting the tree at the Desktop
            // covers every drive, and SelectedPath sets the initial folder.
            System.Windows.Forms.FolderBrowserDialog folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            folderBrowser.RootFolder = System.Environment.SpecialFolder.Desktop;

            string strdefaultPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string iUPath = string.Empty;

            if (IULocalizationService.CultureName == IUCultureName.fr_CA)
                iUPath = System.IO.Path.Combine(strdefaultPath, "MELRILIX Accountants Suite - Downloads");
            else
                iUPath = System.IO.Path.Combine(strdefaultPath, "ProSystem fx Suite - Downloads");

            // The culture-based default folder under Documents is created if it is absent, whether
            // or not the user confirms the dialog.
            if (!System.IO.Directory.Exists(iUPath))
            {
                System.IO.Directory.CreateDirectory(iUPath);
            }

            // Once AlwaysDisplayFolderDialouge_Click has cleared the text, browsing starts at the
            // default folder.
            if (this.txtSaveFile.Text != string.Empty)
            {
                folderBrowser.SelectedPath = this.txtSaveFile.Text.ToString();
            }
            else
            {
                folderBrowser.SelectedPath = iUPath;
            }

            folderBrowser.Description = _container.Resolve<IIULocalizationService>().GetString("PFXIUM_SharedFolderDownloadDesc");

            // Only an OK result changes the path and enables Save.
            if (folderBrowser.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.txtSaveFile.Text = folderBrowser.SelectedPath.ToString();
                PreferenceManager.isSaveDisable = false;
            }
        }

        private void AlwaysDisplayFolderDialouge_Click(object sender, RoutedEventArgs e)
        {
            PreferenceManager PreferenceManagerData = PreferenceManager.ReadPreferences();
            if (PreferenceManagerData.PromptBrowseWindowEveryTime == true && AlwaysDisplayFolderDialouge.IsChecked == false || (PreferenceManagerData.PromptBrowseWindowEveryTime == false && AlwaysDisplayFolderDialouge.IsChecked == true))
            {
                PreferenceManager.isSaveDisable = false;
            }
            else
            {
                PreferenceManager.isSaveDisable = true;
            }
            // Prompting each time means no stored folder is used, so the path is emptied and the
            // browse controls are disabled. The saved entry for this user will then have an empty
            // path.
            this.txtSaveFile.Text = "";
            this.btnBrowse.IsEnabled = false;
            this.txtSaveFile.IsEnabled = false;
        }

        private void ScheduleTimeCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Counts as a change only after loading or a restore has completed, like the day
            // combo.
            if (isLoadingFirstTime)
            {
                PreferenceManager.isSaveDisable = false;
            }
        }
        /// <summary>
        /// Save Command is triggered in here.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void OnSaveCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // If the sender is not a PreferencesLayout, the cast returns null and nothing is
            // saved.
            PreferencesLayout prefererncecontrol = sender as PreferencesLayout;
            if (prefererncecontrol != null)
            {
                prefererncecontrol.SavePreferences();
            }
        }
        /// <summary>
        /// Can Save Command Execution Handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private static void CanSaveCommandExecuteHandler(object sender, CanExecuteRoutedEventArgs args)
        {
            // WPF re-evaluates this on input and focus changes, so the Save button's enabled state
            // follows isSaveDisable.
            args.CanExecute = false;
            if (PreferenceManager.isSaveDisable == false)
                args.CanExecute = true;
        }

        /// <summary>
        /// OnRestoreDefaultCommand
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void OnRestoreDefaultCommand(object sender, ExecutedRoutedEventArgs e)
        {
            PreferencesLayout prefererncecontrol = sender as PreferencesLayout;
            if (prefererncecontrol != null)
            {
                LogHelper.LogHelperInstance.WriteTraceLog("PreferencesView", "RestoreDefault");
                // A fresh PreferenceManager provides the default values. AccountNumber is copied
                // from storage so a restore keeps it. The defaults are written only when the user
                // saves.
                PreferenceManager currentUserPreferences = new PreferenceManager();
                PreferenceManager PreferenceManagerData = PreferenceManager.ReadPreferences();
                currentUserPreferences.AccountNumber = PreferenceManagerData.AccountNumber;
                prefererncecontrol.btnBrowse.IsEnabled = true;
                prefererncecontrol.txtSaveFile.IsEnabled = true;
                // SetPreferences clears isLoadingFirstTime first, so its combo changes do not
                // alter the save flag. Both flags are then set explicitly.
                prefererncecontrol.SetPreferences(currentUserPreferences);
                prefererncecontrol.isLoadingFirstTime = true;
                PreferenceManager.isSaveDisable = false;
            }
        }

        /// <summary>
        /// Can Restore Default Command Execution Handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private static void CanRestoreDefaultCommandExecuteHandler(object sender, CanExecuteRoutedEventArgs args)
        {
            // Enabled whenever the controls differ from EnableRestoreButton's default pattern. The
            // cast depends on the class binding supplying this control as sender.
            args.CanExecute = false;
            PreferencesLayout PreferencesControl = sender as PreferencesLayout;
            if (PreferencesControl.EnableRestoreButton())
                args.CanExecute = true;
        }

        /// <summary>
        /// Check for ADI updates command - shown only if ADI is instaslled.
        /// </summary>
        /// <param name="args"></param>
        private static void CanCheckforADIUpdateCommandExecuteHandler(object sender, CanExecuteRoutedEventArgs args)
        {
            // Each query also shows or collapses the four ADI controls, so their visibility is
            // recomputed from IsADIInstalled every time WPF re-queries.
            args.CanExecute = false;
            PreferencesLayout PreferencesControl = sender as PreferencesLayout;
            if (PreferencesControl.Model.IsADIInstalled())
            {
                PreferencesControl.lblADISync.Visibility = Visibility.Visible;
                PreferencesControl.txtBlkAdiUpdatesDesc.Visibility = Visibility.Visible;
                PreferencesControl.cmdCheckADIUpdates.Visibility = Visibility.Visible;
                PreferencesControl.txtBlkAdiUpdatesNote.Visibility = Visibility.Visible;
                args.CanExecute = true;
            }
            else
            {

                PreferencesControl.lblADISync.Visibility = Visibility.Collapsed;
                PreferencesControl.txtBlkAdiUpdatesDesc.Visibility = Visibility.Collapsed;
                PreferencesControl.cmdCheckADIUpdates.Visibility = Visibility.Collapsed;
                PreferencesControl.txtBlkAdiUpdatesNote.Visibility = Visibility.Collapsed;
            }
        }
        private static void OnCheckforADIUpdateCommand(object sender, ExecutedRoutedEventArgs e)
        {
            PreferencesLayout prefererncecontrol = sender as PreferencesLayout;
            if (prefererncecontrol != null)
            {
                // Hands the model to the ADI update helper. WPF calls this only when CanExecute
                // was true.
                ADICheckUpdates.ShowADICheckUpdates(prefererncecontrol.Model);
            }
        }

        /// <summary>
        /// This Method is used to bind the data to the Preferences page
        /// </summary>
        /// <param name="currentUserPreferences"></param>
        private void SetPreferences(PreferenceManager currentUserPreferences)
        {
            // Example: with fr_CA the default is Documents\MELRILIX Accountants Suite - Downloads.
            // With client type OpClient it is the ProSystem fx folder; any other type gets the
            // Synelio folder. This differs from btnBrowse_Click, which has no Synelio branch.
            string strdefaultPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            if (IULocalizationService.CultureName == IUCultureName.fr_CA)
                defaultPath = System.IO.Path.Combine(strdefaultPath, "MELRILIX Accountants Suite - Downloads");
            else if (_IUClientType == "OpClient")
                defaultPath = System.IO.Path.Combine(strdefaultPath, "ProSystem fx Suite - Downloads");
            else
                defaultPath = System.IO.Path.Combine(strdefaultPath, "MELRILIX Synelio - Downloads");
            // Null preferences leave the controls unchanged. Only defaultPath is computed and the
            // flag is cleared.
            if (currentUserPreferences != null)
            {
                LogHelper.LogHelperInstance.WriteTraceLog("PreferencesUI", "SetPreferences");
                this.AutomaticUpdates.IsChecked = currentUserPreferences.AutoCheckUpdate;
                WeekdaysEnumConverter WeekdaysEnumValue = new WeekdaysEnumConverter();
                this.ScheduleDayCombo.SelectedItem = WeekdaysEnumValue.ConvertSpecific(currentUserPreferences.ScheduleDay, this.ScheduleDayCombo.GetType(), null, System.Globalization.CultureInfo.CurrentCulture);
                // Uses the same short-time format and culture as the list entries, so a whole-hour
                // time matches one item. Example: 09:00 in en-US becomes "9:00 AM".
                this.ScheduleTimeCombo.SelectedItem = currentUserPreferences.ScheduleTime.ToString("t", System.Globalization.CultureInfo.CurrentCulture);
                this.UpdateAutomatic.IsChecked = currentUserPreferences.AutoInstall;
                this.UpdateNotify.IsChecked = currentUserPreferences.NotifyInstall;
                this.ShowAlways.IsChecked = currentUserPreferences.DisplaySystemTrayIcon;
                this.SaveFilesTo.IsChecked = currentUserPreferences.IsDownloadPathConfigured;
                // Has to follow the SaveFilesTo assignment, and uses defaultPath, computed above,
                // as its fallback.
                SetSaveToFilePath(currentUserPreferences);
                this.AlwaysDisplayFolderDialouge.IsChecked = currentUserPreferences.PromptBrowseWindowEveryTime;
                this.chkInstallallupdates.IsChecked = currentUserPreferences.InstallAllUpdates;
            }
            // Cleared in every case. Loaded and the restore handler set it true after this
            // returns.
            isLoadingFirstTime = false;
        }

        /// <summary>
        /// Method to set save to file path on the basis on the user.
        /// </summary>
        /// <param name="currentUserPreferences"></param>
        private void SetSaveToFilePath(PreferenceManager currentUserPreferences)
        {
            if (currentUserPreferences.DownloadPathCollection.Count > 0)
            {
                foreach (UserList user in currentUserPreferences.DownloadPathCollection)
                {
                    if (user.LogonUser.Contains(Environment.UserName))
                    {
                        this.txtSaveFile.Text = user.DownloadPath;
                        break;

                    }                    
                    // Written for each non-matching entry, so the box keeps the default unless a
                    // later entry matches and replaces it.
                    this.txtSaveFile.Text = defaultPath;
                }
            }
            else
                this.txtSaveFile.Text = defaultPath;
        }
        /// <summary>
        /// Method use to set item source to combo box for static values.
        /// </summary>
        private void SetListBoxValues()
        {
            LogHelper.LogHelperInstance.WriteTraceLog("PreferencesUI", "SetListBoxValues");
            this.ScheduleDayCombo.SelectedIndex = 0;
            // The date is only a base. Twenty-four hourly entries from midnight put each hour at
            // the index equal to its value. Example: index 3 is 3:00 and index 23 is 23:00.
            DateTime scheduleTime = new DateTime(1900, 1, 1, 0, 0, 0);
            for (int iterator = 1; iterator <= 24; iterator++)
            {
                this.ScheduleTimeCombo.Items.Add(scheduleTime.ToString("t", System.Globalization.CultureInfo.CurrentCulture));
                scheduleTime = scheduleTime.AddHours(1);
            }

            // DateTime.MinValue means no time has been stored. Then, or when there is no data,
            // index 3 is selected.
            if (Model.PreferenceManagerData != null && Model.PreferenceManagerData.ScheduleTime != DateTime.MinValue)
            {
                // The stored hour picks the index. The formatted text then selects the same item
                // when the minutes are zero.
                this.ScheduleTimeCombo.SelectedIndex = Model.PreferenceManagerData.ScheduleTime.Hour;
                this.ScheduleTimeCombo.SelectedItem = Model.PreferenceManagerData.ScheduleTime.ToString("t", System.Globalization.CultureInfo.CurrentCulture);
            }
            else
            {
                this.ScheduleTimeCombo.SelectedIndex = 3;
            }

        }
        /// <summary>
        /// Monday maps to 0 through Sunday to 6, then Everyday to 7. Any other value falls back to
        /// Monday's index.
        /// </summary>
        private int GetSheduleDayIndex(Weekdays weekdays)
        {
            switch (weekdays)
            {
                case Weekdays.Monday:
                    return 0;
                case Weekdays.Tuesday:
                    return 1;
                case Weekdays.Wednesday:
                    return 2;
                case Weekdays.Thursday:
                    return 3;
                case Weekdays.Friday:
                    return 4;
                case Weekdays.Saturday:
                    return 5;
                case Weekdays.Sunday:
                    return 6;
                case Weekdays.Everyday:
                    return 7;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// This method saves the user preferences to registry
        /// </summary>
        private void SavePreferences()
        {
            LogHelper.LogHelperInstance.WriteTraceLog("PreferenceUI", "SavePreferences");
            // Saving the UI values comes first, then SetIUComponentData runs, then the tray
            // startup entry is updated.
            PreferenceManager.SavePreferences(GetCurrentUIPreferences());
            Melrilix.Pfx.NGDeploy.Client.Common.Helper.IUInfo.SetIUComponentData();
            string exePath = System.Reflection.Assembly.GetEntryAssembly().Location;
            string StartupPath = string.Empty;
            if (this.ShowAlways.IsChecked == true)
            {
                // Example: an entry assembly at C:\Apps\Tool.exe produces "C:\Apps\Tool.exe"
                // autorun. The quotes keep a path that contains spaces as a single argument.
                StartupPath = string.Format("{0}{1}{2}{3}", "\"", Assembly.GetEntryAssembly().Location, "\"", " autorun");
                UpdateService.WriteToRegistry(SUB_KEY_VALUE, StartupPath);
            }
            else
            {
                // Clearing the tray option removes the value under the same name that the checked
                // branch writes.
                UpdateService.DeleteFromRegistry(SUB_KEY_VALUE);
            }

            // Save is disabled again, and the field is refreshed from storage so that it matches
            // what was just written.
            PreferenceManager.isSaveDisable = true;
            currentUserPreferences = PreferenceManager.ReadPreferences();
            isProfileChanged = false;
        }

        /// <summary>
        /// This Method is used to 
        /// Read.
        /// </summary>
        /// <returns></returns>
        private PreferenceManager GetCurrentUIPreferences()
        {
            LogHelper.LogHelperInstance.WriteTraceLog("PreferencesUI", "GetCurrentUIPreferences");
            PreferenceManager currentUserPreferences = new PreferenceManager();
            WeekdaysEnumConverter WeekdaysEnumValue = new WeekdaysEnumConverter();
            PreferenceManager PreferenceManagerData = PreferenceManager.ReadPreferences();
            // IsChecked.Value throws InvalidOperationException if a checkbox is in its null,
            // indeterminate state.
            currentUserPreferences.AutoCheckUpdate = this.AutomaticUpdates.IsChecked.Value;

            // Day, time, auto-install and notify are stored only when automatic checking is on.
            // Otherwise the new PreferenceManager's values are saved in their place.
            if (this.AutomaticUpdates.IsChecked.Value == true)
            {
                currentUserPreferences.ScheduleDay = (Weekdays)WeekdaysEnumValue.ConvertBack(this.ScheduleDayCombo.SelectedItem, this.ScheduleDayCombo.GetType(), null, System.Globalization.CultureInfo.CurrentCulture);
                // Convert.ToDateTime reads the short-time text in the current culture and uses
                // today's date. A null selection gives DateTime.MinValue, which SetListBoxValues
                // reads as no time.
                currentUserPreferences.ScheduleTime = Convert.ToDateTime(this.ScheduleTimeCombo.SelectedValue);
                currentUserPreferences.AutoInstall = this.UpdateAutomatic.IsChecked.Value;
                currentUserPreferences.NotifyInstall = this.UpdateNotify.IsChecked.Value;
            }

            currentUserPreferences.DisplaySystemTrayIcon = this.ShowAlways.IsChecked.Value;

            currentUserPreferences.IsDownloadPathConfigured = this.SaveFilesTo.IsChecked.Value;
            // The entry for the current Windows user, carrying whatever the text box holds, which
            // may be empty.
            UserList userList = new UserList();
            userList.DownloadPath = this.txtSaveFile.Text.ToString();
            userList.LogonUser = Environment.UserName;

            // Building on the collection just read keeps every other logon user's path when this
            // user's entry changes.
            if (PreferenceManagerData.DownloadPathCollection.Count > 0) // Collection not empty
            {
                //For adding new record otherwsie replace Previous record for that logon user.
                bool isRecordFound = false;
                foreach (UserList user in PreferenceManagerData.DownloadPathCollection)
                {
                    // Uses the same substring match as SetSaveToFilePath. The first hit gets the
                    // new path in place.
                    if (user.LogonUser.Contains(userList.LogonUser))
                    {
                        user.DownloadPath = userList.DownloadPath;
                        isRecordFound = true;
                        break;
                    }
                }
                // When no record matches, the new entry is added to the collection just read.
                if (isRecordFound == false)
                    PreferenceManagerData.DownloadPathCollection.Add(userList);
                currentUserPreferences.DownloadPathCollection = PreferenceManagerData.DownloadPathCollection;
            }
            else
                currentUserPreferences.DownloadPathCollection.Add(userList);

            currentUserPreferences.PromptBrowseWindowEveryTime = this.AlwaysDisplayFolderDialouge.IsChecked.Value;
            // AccountNumber has no control on the page, so it is carried over from storage.
            currentUserPreferences.AccountNumber = PreferenceManagerData.AccountNumber;
            currentUserPreferences.InstallAllUpdates = this.chkInstallallupdates.IsChecked.Value;

            return currentUserPreferences;
        }

        /// <summary>
        /// Restore Default Button is Enable On the basis this values
        /// </summary>
        /// <returns></returns>
        private bool EnableRestoreButton()
        {
            // Returns false, which disables Restore, only when every listed control matches one
            // fixed pattern: tray icon off, fixed folder on with the default path, automatic
            // check, automatic install and install-all on, the first day entry, and time index 5
            // (5:00). Any mismatch returns true.
            bool isDirectory = true;
            if (this.ShowAlways.IsChecked == false && this.SaveFilesTo.IsChecked == true && this.txtSaveFile.Text == defaultPath && this.AutomaticUpdates.IsChecked == true && this.UpdateAutomatic.IsChecked == true
                && this.chkInstallallupdates.IsChecked == true && this.ScheduleDayCombo.SelectedIndex == 0 && this.ScheduleTimeCombo.SelectedIndex == 5)
            {
                isDirectory = false;
            }
            return isDirectory;
        }
        /// <summary>
        /// This method use to Localize the controls on the page.
        /// </summary>
        private void LocaliseControls()
        {

            // The localization service is resolved again for each string. All the inlines are
            // created here and placed by the branches below.
            Inline lblIUProductName = new Run(_container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_ProSystem"));
            Inline lblIUProductNameOne = new Italic(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_fx")));
            Inline lblUpdatemsgManual = new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIUM_AutomaticlRadio_Desc"));
            // For French-IU
            Inline lblIUProductNameFrench = new Run(_container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_MELRILIX"));
            Inline lblIUProductNameSAAS = new Run(_container.Resolve<IIULocalizationService>().GetString("MELRILIX_IUM_Title"));

            // Clearing first means a second Loaded replaces the description instead of appending
            // it again.
            lblRadioDesc.Inlines.Clear();

            // The culture check comes before the client-type check, so under fr_CA a SAASClient
            // gets the fr_CA text.
            if (IULocalizationService.CultureName == IUCultureName.fr_CA)
            {
                lblRadioDesc.Inlines.Add(lblIUProductNameFrench);
                lblRadioDesc.Inlines.Add(lblUpdatemsgManual);
            }
            else if (_IUClientType == "SAASClient")
            {
                lblRadioDesc.Inlines.Add(lblIUProductNameSAAS);
                lblRadioDesc.Inlines.Add(lblUpdatemsgManual);
            }
            else
            {
                lblRadioDesc.Inlines.Add(lblIUProductName);
                lblRadioDesc.Inlines.Add(lblIUProductNameOne);
                lblRadioDesc.Inlines.Add(lblUpdatemsgManual);
            }

            lblRadioNotifyDesc.Text = _container.Resolve<IIULocalizationService>().GetString("PFXIUM_NotifyRadio_Desc");
            Inline lblWelComeMessage = new Run(_container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Preference_Text1"));

            // Cleared so that rebuilding the welcome text on a later Loaded does not duplicate it.
            if (lblWelcomeMessage.Inlines.Count > 0)
            {
                lblWelcomeMessage.Inlines.Clear();
            }
            lblWelcomeMessage.Inlines.Add(lblWelComeMessage);

            // The welcome line is the Text1 run, then the branch's product-name runs, then the
            // IUManager run. Example: under fr_CA it has three runs; a client that is neither
            // fr_CA nor SAASClient gets four, with the third in italics.
            if (IULocalizationService.CultureName == IUCultureName.fr_CA)
            {
                btnAdvancedSettings.Visibility = Visibility.Collapsed;
                this.lblInstallallDesc.Text = _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Preference_InstallAllOPUpdates");
                Inline lblIUProductNameOnePreferences = new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_MELRILIX"));
                lblWelcomeMessage.Inlines.Add(lblIUProductNameOnePreferences);
            }
            else if (_IUClientType != "SAASClient")
            {
                btnAdvancedSettings.Visibility = Visibility.Collapsed;
                this.lblInstallallDesc.Text = _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Preference_InstallAllOPUpdates");
                Inline lblIUProductNameOnePreferences = new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_ProSystem"));
                Inline lblIUProductNameTwoPreferences = new Italic(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_fx")));
                lblWelcomeMessage.Inlines.Add(lblIUProductNameOnePreferences);
                lblWelcomeMessage.Inlines.Add(lblIUProductNameTwoPreferences);
            }
            else
            {
                // Only this branch keeps btnAdvancedSettings visible, and it uses the SAAS
                // install-all wording.
                this.lblInstallallDesc.Text = _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Preference_InstallAllSAASUpdates");
            }

            Inline lblIUProductNameTwoPreferencesEnd = new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIUM_IUManager"));
            lblWelcomeMessage.Inlines.Add(lblIUProductNameTwoPreferencesEnd);

            // These labels use fixed keys, independent of the culture and client-type branches
            // above.
            lblAccountNumber.Content = new Run(_container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_InstallUIText4"));
            PreferencesHeaderLabel.Content = _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Preference_Text2");
            // The button's text goes into CommandName, and its tooltip repeats the same string.
            btnAdvancedSettings.CommandName = _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_AdvancedSettings_BtnContent");
            btnAdvancedSettings.ToolTip = _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_AdvancedSettings_BtnContent");
            gradientLabel.Text = _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Preference_Text3");
            txtBlkCheckUpdates.Content = _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Preference_Text4");
            txtBlkCheckUpdatesDesc.Text = _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Preference_Text5");
            AutomaticUpdates.Content = _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Preference_Text6");
            lbAt.Content = _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Preference_Text7");
            UpdateAutomatic.Content = _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Preference_Text8");
            UpdateNotify.Content = _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Preference_Text9"); ;
            lblSysTray.Content = _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Preference_Text10");
            ShowAlways.Content = _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Preference_Text11");

            lblDownloads.Content = _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Preference_Text12");
            SaveFilesTo.Content = _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Preference_Text13");
            btnBrowse.Content = _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Preference_Text14");
            AlwaysDisplayFolderDialouge.Content = _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Preference_Text15");
            // The Restore button has separate keys for its caption and its tooltip.
            cmdRestoreDefaults.CommandName = _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Preference_Text16");
            cmdRestoreDefaults.ToolTip = _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Preference_Text16_ToolTip");

            lblADISync.Content = _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Preference_Text17");
            txtBlkAdiUpdatesDesc.Text = _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Preference_Text18");
            cmdCheckADIUpdates.CommandName = _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Preference_Text19");
            txtBlkAdiUpdatesNote.Text = _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Preference_Text20");
        }
        #endregion
    }
}
