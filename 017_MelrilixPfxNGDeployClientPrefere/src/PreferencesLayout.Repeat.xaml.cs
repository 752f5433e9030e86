/*
 * Runs a WPF preferences page that loads stored update, schedule, tray-icon and download-folder
 * settings into its controls and writes them back when Save runs. The static constructor binds the
 * Save, Restore Defaults and ADI update commands once for the class, so their handlers are static
 * and find the page through sender. Loaded needs Container and Model to be set first. It localizes
 * the text, points the shell's Save button at this page, fills the time list and then applies the
 * stored values. Each control's change handler compares that control with a fresh ReadPreferences
 * and sets the static PreferenceManager.isSaveDisable flag, and CanSaveCommandExecuteHandler turns
 * that flag into the Save button's enabled state.
 */
namespace Melrilix.Pfx.NGDeploy.Client.Preferences.Views
{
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
    using Infrastructure.Shared;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Unity;


    /// <summary>
    /// Interaction logic for PreferencesLayout.xaml
    /// </summary>
    public partial class PreferencesLayout : UserControl, IPreferencesLayout
    {
        #region Private Fields
        /// <summary>
        /// Assigned through the Container property. It must be set before Loaded fires, because the
        /// Loaded handler resolves IShell from it and LocaliseControls resolves the localization
        /// service from it on every string lookup.
        /// </summary>
        private IUnityContainer _container;
        private IEventAggregator _eventAggregator;
        private IShell _shellview;
        /// <summary>
        /// False while SetPreferences is filling the combo boxes, and set true only after loading
        /// or a restore has finished. The two SelectionChanged handlers therefore enable Save only
        /// for selections made after that point.
        /// </summary>
        private bool isLoadingFirstTime;
        /// <summary>
        /// Static, so all instances share one value. SavePreferences resets it to false at the end
        /// of each save.
        /// </summary>
        public static bool isProfileChanged = false;
        /// <summary>
        /// Name passed to UpdateService when SavePreferences writes or deletes the startup entry
        /// for the tray icon.
        /// </summary>
        private const string SUB_KEY_VALUE = "NGDeployUpdateManager";
        /// <summary>
        /// Holds the preferences taken from the model at load, and is replaced with a fresh
        /// ReadPreferences after each save.
        /// </summary>
        private PreferenceManager currentUserPreferences;
        /// <summary>
        /// Computed by SetPreferences from the culture and the client type. SaveFilesTo_Click,
        /// SetSaveToFilePath and EnableRestoreButton compare against it or fall back to it, so it
        /// stays null until SetPreferences has run once.
        /// </summary>
        private string defaultPath;
        /// <summary>
        /// Read once at type initialization from the IUInsatllType app setting. If the key is
        /// missing, the indexer returns null and ToString throws, so the type cannot be initialized
        /// and no control can be created. Elsewhere the value is compared with SAASClient and
        /// OpClient and parsed as IUProductInstallType.
        /// </summary>
        private static string _IUClientType = ConfigurationManager.AppSettings["IUInsatllType"].ToString();

        #endregion

        /// <summary>
        /// Data context for the view
        /// </summary>
        public IPreferencesPresentationModel Model
        {
            // Returns null when the DataContext does not implement IPreferencesPresentationModel.
            // Loaded and SetListBoxValues read Model.PreferenceManagerData directly, so the model
            // must be assigned before the control loads.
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
        /// The aggregator stored here is handed to the AdvancedSettings dialog when
        /// btnAdvancedSettings is clicked.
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
            // All setup is deferred to Loaded, so Container and Model can be assigned after
            // construction, as long as that happens before the control enters the visual tree.
            this.Loaded += new RoutedEventHandler(PreferencesLayout_Loaded);
        }

        /// <summary>
        /// Class command bindings apply to every PreferencesLayout instance, and a static
        /// constructor runs once per type. That is why each handler is static and recovers its
        /// instance by casting sender.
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
            // Localization runs first and resolves services from _container. It replaces the
            // inline text rather than appending, so it is safe when Loaded fires more than once.
            this.LocaliseControls();
            _shellview = _container.Resolve<IShell>();
            if (_shellview != null)
            {
                // Points the shell's shared Save button at this control, so that button's
                // CanExecute and Executed calls reach the class bindings registered in the static
                // constructor.
                _shellview.ShellDataContext.SaveButtonVisibility = Visibility.Visible;
                _shellview.ShellDataContext.SaveCommandTarget = this;
                _shellview.ShellDataContext.ShellSaveCommand = PreferencesCommands.SaveCommand;
                // The Restore and ADI buttons target this control for the same reason. Their
                // CanExecute handlers decide whether the buttons are enabled, and for ADI also
                // whether the related controls are shown.
                this.cmdRestoreDefaults.Command = PreferencesCommands.RestoreDefaultCommand;
                this.cmdRestoreDefaults.CommandTarget = this;
                this.cmdCheckADIUpdates.Command = PreferencesCommands.CheckforADIUpdate;
                this.cmdCheckADIUpdates.CommandTarget = this;
            }

            // Enum.Parse throws ArgumentException unless the setting exactly names an
            // IUProductInstallType member. The help ID distinguishes only SAASClient from every
            // other install type.
            if (IUProductInstallType.SAASClient == (IUProductInstallType)Enum.Parse(typeof(IUProductInstallType), _IUClientType))
            {
                _shellview.ShellDataContext.HelpID = 10004;
            }
            else
            {
                _shellview.ShellDataContext.HelpID = 10003;
            }

            // Save starts disabled. SetListBoxValues must run before SetPreferences, because
            // SetPreferences selects a time by its text and that item has to exist in the list
            // already.
            PreferenceManager.isSaveDisable = true;
            SetListBoxValues();
            this.currentUserPreferences = Model.PreferenceManagerData;
            SetPreferences(this.currentUserPreferences);
            // Set only now, after SetPreferences has cleared it, so the selection changes raised
            // while the combos were being filled did not enable Save.
            isLoadingFirstTime = true;
        }

        /// <summary>
        /// Advanced Setting Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdvancedSettings_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog blocks until the dialog closes, and its result is not read here.
            var ad = new AdvancedSettings(this._eventAggregator);
            ad.ShowDialog();
        }
        private void AutomaticUpdates_Click(object sender, RoutedEventArgs e)
        {
            // Each click re-reads the stored preferences and enables Save only when this checkbox
            // now differs from its stored value. Clicking back to the stored value disables Save
            // again, judged on this control alone. Example: stored AutoCheckUpdate is true and the
            // box is now unchecked, so isSaveDisable becomes false.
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
            // During loading the flag is false, so the selections made by SetListBoxValues and
            // SetPreferences are not treated as user edits.
            if (isLoadingFirstTime)
            {
                PreferenceManager.isSaveDisable = false;
            }
        }

        private void UpdateAutomatic_Click(object sender, RoutedEventArgs e)
        {
            PreferenceManager PreferenceManagerData = PreferenceManager.ReadPreferences();
            // The same stored-versus-checkbox test as above, applied to AutoInstall.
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
            // The same comparison, applied to NotifyInstall.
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
            // The same comparison, applied to InstallAllUpdates.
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
            // The same comparison, applied to the tray icon. The startup registry entry is written
            // or removed only when the preferences are saved.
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
            // Choosing a fixed folder resets the text to the computed default and re-enables
            // browsing, which discards any path picked earlier in this session.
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
            // A WinForms folder dialog used from WPF. Rooting it at the Desktop lets the user
            // reach any drive, while SelectedPath preselects the starting folder.
            System.Windows.Forms.FolderBrowserDialog folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            folderBrowser.RootFolder = System.Environment.SpecialFolder.Desktop;

            string strdefaultPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string iUPath = string.Empty;

            if (IULocalizationService.CultureName == IUCultureName.fr_CA)
                iUPath = System.IO.Path.Combine(strdefaultPath, "MELRILIX Accountants Suite - Downloads");
            else
                iUPath = System.IO.Path.Combine(strdefaultPath, "ProSystem fx Suite - Downloads");

            // The culture-chosen folder under Documents is created whenever it is missing, even if
            // the user then cancels the dialog.
            if (!System.IO.Directory.Exists(iUPath))
            {
                System.IO.Directory.CreateDirectory(iUPath);
            }

            // An empty text box, such as the one AlwaysDisplayFolderDialouge_Click leaves behind,
            // falls back to that folder as the starting selection.
            if (this.txtSaveFile.Text != string.Empty)
            {
                folderBrowser.SelectedPath = this.txtSaveFile.Text.ToString();
            }
            else
            {
                folderBrowser.SelectedPath = iUPath;
            }

            folderBrowser.Description = _container.Resolve<IIULocalizationService>().GetString("PFXIUM_SharedFolderDownloadDesc");

            // Only OK copies the chosen path and enables Save. Cancel leaves both the text and the
            // flag unchanged.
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
            // Prompting every time means there is no fixed folder, so the path is cleared and the
            // browse controls are disabled. GetCurrentUIPreferences will then store an empty path
            // for this user.
            this.txtSaveFile.Text = "";
            this.btnBrowse.IsEnabled = false;
            this.txtSaveFile.IsEnabled = false;
        }

        private void ScheduleTimeCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This behaves the same as the day combo: a change counts only after loading or a
            // restore has completed.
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
            // A sender of any other type makes the cast null, and the command then does nothing.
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
            // WPF re-queries CanExecute on input and focus changes, so the Save button's enabled
            // state follows isSaveDisable without an explicit refresh.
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
                // A new PreferenceManager supplies the default values. Only AccountNumber is
                // carried over from storage, so a restore keeps it. Nothing is persisted until
                // Save runs.
                PreferenceManager currentUserPreferences = new PreferenceManager();
                PreferenceManager PreferenceManagerData = PreferenceManager.ReadPreferences();
                currentUserPreferences.AccountNumber = PreferenceManagerData.AccountNumber;
                prefererncecontrol.btnBrowse.IsEnabled = true;
                prefererncecontrol.txtSaveFile.IsEnabled = true;
                // SetPreferences clears isLoadingFirstTime, so the combo changes it triggers leave
                // the save flag alone. Save is then enabled explicitly, and the flag is set back
                // to true.
                prefererncecontrol.SetPreferences(currentUserPreferences);
                PreferenceManager.isSaveDisable = false;
                prefererncecontrol.isLoadingFirstTime = true;
            }
        }

        /// <summary>
        /// Can Restore Default Command Execution Handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private static void CanRestoreDefaultCommandExecuteHandler(object sender, CanExecuteRoutedEventArgs args)
        {
            // Restore is enabled whenever EnableRestoreButton finds the controls differ from its
            // default pattern. The cast relies on the class binding passing this control as
            // sender.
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
            // Besides setting CanExecute, each query shows or collapses the four ADI controls.
            // Their visibility therefore follows IsADIInstalled every time WPF re-queries the
            // command.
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
                // Passes the view model to the ADI update helper. WPF executes this only after
                // CanExecute has returned true.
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
            // OpClient gets the ProSystem fx folder and any other type the Synelio folder.
            // btnBrowse_Click has no Synelio branch.
            string strdefaultPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            if (IULocalizationService.CultureName == IUCultureName.fr_CA)
                defaultPath = System.IO.Path.Combine(strdefaultPath, "MELRILIX Accountants Suite - Downloads");
            else if (_IUClientType == "OpClient")
                defaultPath = System.IO.Path.Combine(strdefaultPath, "ProSystem fx Suite - Downloads");
            else
                defaultPath = System.IO.Path.Combine(strdefaultPath, "MELRILIX Synelio - Downloads");
            // With null preferences, only defaultPath is computed and the flag is reset, and the
            // controls keep their current values.
            if (currentUserPreferences != null)
            {
                LogHelper.LogHelperInstance.WriteTraceLog("PreferencesUI", "SetPreferences");
                this.AutomaticUpdates.IsChecked = currentUserPreferences.AutoCheckUpdate;
                WeekdaysEnumConverter WeekdaysEnumValue = new WeekdaysEnumConverter();
                this.ScheduleDayCombo.SelectedItem = WeekdaysEnumValue.ConvertSpecific(currentUserPreferences.ScheduleDay, this.ScheduleDayCombo.GetType(), null, System.Globalization.CultureInfo.CurrentCulture);
                // Uses the same short-time pattern and culture as the list items, so a stored
                // whole hour matches one entry exactly. Example: 14:00 in en-US becomes "2:00 PM".
                this.ScheduleTimeCombo.SelectedItem = currentUserPreferences.ScheduleTime.ToString("t", System.Globalization.CultureInfo.CurrentCulture);
                this.UpdateAutomatic.IsChecked = currentUserPreferences.AutoInstall;
                this.UpdateNotify.IsChecked = currentUserPreferences.NotifyInstall;
                this.ShowAlways.IsChecked = currentUserPreferences.DisplaySystemTrayIcon;
                this.SaveFilesTo.IsChecked = currentUserPreferences.IsDownloadPathConfigured;
                // Runs after SaveFilesTo has been set, and relies on defaultPath, computed above,
                // as its fallback.
                SetSaveToFilePath(currentUserPreferences);
                this.AlwaysDisplayFolderDialouge.IsChecked = currentUserPreferences.PromptBrowseWindowEveryTime;
                this.chkInstallallupdates.IsChecked = currentUserPreferences.InstallAllUpdates;
            }
            // Reset on every path through the method. The callers set it back to true once they
            // have finished.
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
                    // Each non-matching entry writes the default before the loop moves on. If
                    // nothing matches, the box ends with defaultPath; a later match overwrites it
                    // and stops the loop.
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
            // Only the time of day is used. The loop adds 24 entries from midnight to 23:00, so
            // each item's index equals its hour. Example: index 3 is 3:00 and index 5 is 5:00.
            DateTime time1 = new DateTime(1900, 1, 1, 0, 0, 0);
            for (int iterator = 1; iterator <= 24; iterator++)
            {
                this.ScheduleTimeCombo.Items.Add(time1.ToString("t", System.Globalization.CultureInfo.CurrentCulture));
                time1 = time1.AddHours(1);
            }

            // DateTime.MinValue marks a time that was never set. In that case, or when there is no
            // data, the list defaults to index 3.
            if (Model.PreferenceManagerData != null && Model.PreferenceManagerData.ScheduleTime != DateTime.MinValue)
            {
                // The hour chooses the index. The formatted text then selects the same item when
                // the stored minutes are zero.
                this.ScheduleTimeCombo.SelectedIndex = Model.PreferenceManagerData.ScheduleTime.Hour;
                this.ScheduleTimeCombo.SelectedItem = Model.PreferenceManagerData.ScheduleTime.ToString("t", System.Globalization.CultureInfo.CurrentCulture);
            }
            else
            {
                this.ScheduleTimeCombo.SelectedIndex = 3;
            }

        }
        /// <summary>
        /// Maps MONDAY to 0 through SUNDAY to 6, and EVERYDAY to 7. Any other value returns 0,
        /// which is Monday's index.
        /// </summary>
        private int GetSheduleDayIndex(Weekdays weekdays)
        {
            switch (weekdays)
            {
                case Weekdays.MONDAY:
                    return 0;
                case Weekdays.TUESDAY:
                    return 1;
                case Weekdays.WEDNESDAY:
                    return 2;
                case Weekdays.THURSDAY:
                    return 3;
                case Weekdays.FRIDAY:
                    return 4;
                case Weekdays.SATURDAY:
                    return 5;
                case Weekdays.SUNDAY:
                    return 6;
                case Weekdays.EVERYDAY:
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
            // The order is fixed: the UI values are saved first, then SetIUComponentData runs, and
            // only then is the tray startup entry written or removed.
            PreferenceManager.SavePreferences(GetCurrentUIPreferences());
            Melrilix.Pfx.NGDeploy.Client.Common.Helper.IUInfo.SetIUComponentData();
            string exePath = System.Reflection.Assembly.GetEntryAssembly().Location;
            string StartupPath = string.Empty;
            if (this.ShowAlways.IsChecked == true)
            {
                // Example: an entry assembly at C:\Apps\Tool.exe gives "C:\Apps\Tool.exe" autorun.
                // The quotes keep a path that contains spaces together as one argument.
                StartupPath = string.Format("{0}{1}{2}{3}", "\"", Assembly.GetEntryAssembly().Location, "\"", " autorun");
                UpdateService.WriteToRegistry(SUB_KEY_VALUE, StartupPath);
            }
            else
            {
                // Unchecking the tray option removes the entry by the same name that the checked
                // branch writes.
                UpdateService.DeleteFromRegistry(SUB_KEY_VALUE);
            }

            // Save is disabled again, and the field is refreshed from storage so that it holds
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
            // IsChecked.Value needs each checkbox to be true or false. A null, indeterminate value
            // would throw InvalidOperationException.
            currentUserPreferences.AutoCheckUpdate = this.AutomaticUpdates.IsChecked.Value;

            // The schedule and install options are copied only while automatic checking is on.
            // Otherwise they keep the values of a new PreferenceManager, and what the UI shows for
            // them is not saved.
            if (this.AutomaticUpdates.IsChecked.Value == true)
            {
                currentUserPreferences.ScheduleDay = (Weekdays)WeekdaysEnumValue.ConvertBack(this.ScheduleDayCombo.SelectedItem, this.ScheduleDayCombo.GetType(), null, System.Globalization.CultureInfo.CurrentCulture);
                // Convert.ToDateTime parses the selected short-time text in the current culture
                // and attaches today's date. A null selection yields DateTime.MinValue, which
                // SetListBoxValues treats as unset.
                currentUserPreferences.ScheduleTime = Convert.ToDateTime(this.ScheduleTimeCombo.SelectedValue);
                currentUserPreferences.AutoInstall = this.UpdateAutomatic.IsChecked.Value;
                currentUserPreferences.NotifyInstall = this.UpdateNotify.IsChecked.Value;
            }

            currentUserPreferences.DisplaySystemTrayIcon = this.ShowAlways.IsChecked.Value;

            currentUserPreferences.IsDownloadPathConfigured = this.SaveFilesTo.IsChecked.Value;
            // Builds the entry for the logged-on Windows user from the current text box, which may
            // be empty.
            UserList userList = new UserList();
            userList.DownloadPath = this.txtSaveFile.Text.ToString();
            userList.LogonUser = Environment.UserName;

            // Reuses the collection that was just read, so the paths of other logon users are kept
            // when this user's path changes.
            if (PreferenceManagerData.DownloadPathCollection.Count > 0) // Collection not empty
            {
                //For adding new record otherwsie replace Previous record for that logon user.
                bool isRecordFound = false;
                foreach (UserList user in PreferenceManagerData.DownloadPathCollection)
                {
                    // Uses the same substring match as SetSaveToFilePath. The first matching entry
                    // has its path overwritten in place.
                    if (user.LogonUser.Contains(userList.LogonUser))
                    {
                        user.DownloadPath = userList.DownloadPath;
                        isRecordFound = true;
                        break;
                    }
                }
                // Without a match, the entry is added to the stored collection, which is kept with other users' entries.
                if (isRecordFound == false)
                    PreferenceManagerData.DownloadPathCollection.Add(userList);
                currentUserPreferences.DownloadPathCollection = PreferenceManagerData.DownloadPathCollection;
            }
            else
                currentUserPreferences.DownloadPathCollection.Add(userList);

            currentUserPreferences.PromptBrowseWindowEveryTime = this.AlwaysDisplayFolderDialouge.IsChecked.Value;
            // AccountNumber has no control on this page, so it is copied from storage to keep it
            // across saves.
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
            // Returns false, which disables Restore, only when all the listed controls match one
            // fixed pattern: tray icon off, fixed folder on with the default path, automatic
            // check, automatic install and install-all on, the first day entry, and time index 5
            // (5:00). Any difference returns true.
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

            // Every GetString call resolves the localization service from the container again. All
            // candidate inlines are built first, and the branches below pick which ones to place.
            Inline lblIUProductName = new Run(_container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_ProSystem"));
            Inline lblIUProductNameOne = new Italic(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_fx")));
            Inline lblUpdatemsgManual = new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIUM_AutomaticlRadio_Desc"));
            // For French-IU
            Inline lblIUProductNameFrench = new Run(_container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_MELRILIX"));
            Inline lblIUProductNameSAAS = new Run(_container.Resolve<IIULocalizationService>().GetString("MELRILIX_IUM_Title"));

            // Clearing first stops a repeated Loaded, such as when the control is re-added to the
            // tree, from appending the text a second time.
            lblRadioDesc.Inlines.Clear();

            // The fr_CA culture is tested before the client type, so a SAASClient running under
            // fr_CA gets the fr_CA wording.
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

            // Cleared for the same reason as lblRadioDesc, so that rebuilding the text does not
            // duplicate it.
            if (lblWelcomeMessage.Inlines.Count > 0)
            {
                lblWelcomeMessage.Inlines.Clear();
            }
            lblWelcomeMessage.Inlines.Add(lblWelComeMessage);

            // The welcome text starts with the Text1 run, adds a product-name part chosen by
            // branch, and ends with the IUManager run. Example: a client that is neither fr_CA nor
            // SAASClient gets four runs, the third in italics; SAASClient gets two.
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
                // Only this branch leaves btnAdvancedSettings visible, and it uses the SAAS
                // wording for install-all.
                this.lblInstallallDesc.Text = _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Preference_InstallAllSAASUpdates");
            }

            Inline lblIUProductNameTwoPreferencesEnd = new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIUM_IUManager"));
            lblWelcomeMessage.Inlines.Add(lblIUProductNameTwoPreferencesEnd);

            // The labels below use fixed keys, whatever the culture or client type.
            lblAccountNumber.Content = new Run(_container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_InstallUIText4"));
            PreferencesHeaderLabel.Content = _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Preference_Text2");
            // These buttons receive their display text through CommandName. The advanced-settings
            // tooltip repeats the same string.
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
            // The Restore button uses a separate tooltip key from its caption.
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
