/*
 * Opens the preferences page as the agent does and checks what its commands show and store. Each
 * test first stores preferences in isolated storage. A presentation model then places a new view
 * in a recorded main region, and Loaded is raised. Commands run through CommandManager.Run, after
 * which the stored preferences are read back. Dispose deletes the stored file after each test, so
 * each test starts from what Store wrote.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Infrastructure;
using Infrastructure.Interfaces;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Preferences.Views;
using Melrilix.Pfx.NgDeploy.Client.CommonServices;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Xunit;

public class PreferencesTests : IDisposable
{
    /// <summary>
    /// Day combo items are this prefix plus the weekday name, for example the prefix followed by
    /// "Saturday".
    /// </summary>
    private static readonly string Day = "IU_UI_DayOfWeek_";

    [Fact]
    public void SaveStoresWhatThePageShowsAndKeepsTheStoredAccount()
    {
        // Only the hour of ScheduleTime matters; the date part is arbitrary.
        Store(new PreferenceManager { AccountNumber = "123456", ScheduleDay = Weekdays.Saturday, ScheduleTime = new DateTime(1900, 1, 1, 14, 0, 0), AutoInstall = false, NotifyInstall = true });
        PreferencesLayout view = Open();
        Assert.Equal(Day + "Saturday", view.ScheduleDayCombo.SelectedItem);
        // The time combo's index equals the stored hour, so 14:00 shows as index 14.
        Assert.Equal(14, view.ScheduleTimeCombo.SelectedIndex);
        Assert.Equal(true, view.UpdateNotify.IsChecked);
        // Saving the page while it still shows the stored values is expected to return false.
        Assert.False(CommandManager.Run(PreferencesCommands.SaveCommand, view));

        view.ScheduleDayCombo.SelectedItem = Day + "Monday";
        view.ScheduleTimeCombo.SelectedIndex = 9;
        view.UpdateAutomatic.IsChecked = true;
        view.UpdateNotify.IsChecked = false;
        view.txtSaveFile.Text = "/tmp/downloads";
        // Windows Installer (msi.dll), which the component data asks after the preferences are stored, is not here.
        Exception error = Record.Exception(() => CommandManager.Run(PreferencesCommands.SaveCommand, view));
        // The test passes with no error or with DllNotFoundException, which would come only after
        // the preferences are written.
        Assert.True(error == null || error is DllNotFoundException, error?.ToString());

        PreferenceManager saved = PreferenceManager.ReadPreferences();
        Assert.Equal(Weekdays.Monday, saved.ScheduleDay);
        // Index 9 in the time combo is stored as hour 9.
        Assert.Equal(9, saved.ScheduleTime.Hour);
        Assert.True(saved.AutoInstall);
        Assert.False(saved.NotifyInstall);
        // The page does not show the account number, yet saving keeps the stored one.
        Assert.Equal("123456", saved.AccountNumber);
        // Each logon user has an entry, and the path typed on the page goes to the entry for
        // Environment.UserName.
        Assert.Equal("/tmp/downloads", saved.DownloadPathCollection.Find(u => u.LogonUser == Environment.UserName).DownloadPath);
    }

    [Fact]
    public void SaveForAUserWithoutAStoredPathKeepsTheOtherUsersPaths()
    {
        Store(new PreferenceManager { AccountNumber = "123456", DownloadPathCollection = new List<UserList> { new UserList { LogonUser = "colleague", DownloadPath = "/srv/colleague" } } });
        PreferencesLayout view = Open();
        view.ScheduleDayCombo.SelectedItem = Day + "Monday";
        view.txtSaveFile.Text = "/tmp/mine";
        // Whatever the exception, it is ignored; only the stored result is checked.
        Record.Exception(() => CommandManager.Run(PreferencesCommands.SaveCommand, view));

        List<UserList> paths = PreferenceManager.ReadPreferences().DownloadPathCollection;
        // The current user had no entry, so one is added and the colleague's entry must stay
        // unchanged.
        Assert.Equal("/srv/colleague", paths.Find(u => u.LogonUser == "colleague").DownloadPath);
        Assert.Equal("/tmp/mine", paths.Find(u => u.LogonUser == Environment.UserName).DownloadPath);
    }

    [Fact]
    public void RestoreDefaultsFillsThePageWithTheDefaultsButStoresNothingUntilSave()
    {
        // Every stored value here differs from its default, so each default the page shows is
        // visible as a change.
        Store(new PreferenceManager { AccountNumber = "654321", ScheduleTime = new DateTime(1900, 1, 1, 14, 0, 0), AutoInstall = false, NotifyInstall = true, DisplaySystemTrayIcon = true, InstallAllUpdates = false });
        PreferencesLayout view = Open();

        // Restoring defaults is expected to return true.
        Assert.True(CommandManager.Run(PreferencesCommands.RestoreDefaultCommand, view));

        Assert.Equal(true, view.UpdateAutomatic.IsChecked);
        Assert.Equal(false, view.UpdateNotify.IsChecked);
        Assert.Equal(false, view.ShowAlways.IsChecked);
        Assert.Equal(true, view.chkInstallallupdates.IsChecked);
        // The default time shows as index 5, which saves as hour 5.
        Assert.Equal(5, view.ScheduleTimeCombo.SelectedIndex);
        Assert.Equal(Day + "Everyday", view.ScheduleDayCombo.SelectedItem);
        Assert.EndsWith("MELRILIX Synelio - Downloads", view.txtSaveFile.Text);
        // Storage still holds AutoInstall false, so restoring defaults changed only the page.
        Assert.False(PreferenceManager.ReadPreferences().AutoInstall);

        Record.Exception(() => CommandManager.Run(PreferencesCommands.SaveCommand, view));
        PreferenceManager saved = PreferenceManager.ReadPreferences();
        // Only after Save are the defaults stored, while the account number is still kept.
        Assert.True(saved.AutoInstall && saved.InstallAllUpdates && !saved.DisplaySystemTrayIcon);
        Assert.Equal(5, saved.ScheduleTime.Hour);
        Assert.Equal("654321", saved.AccountNumber);
    }

    public void Dispose()
    {
        IsolatedStorageHelper.DeleteFileFromIsolatedStorage("UserPreferenceSettings.xml");
    }

    /// <summary>
    /// Writes the preferences that Open's model is expected to read when the page loads.
    /// </summary>
    private static void Store(PreferenceManager preferences)
    {
        PreferenceManager.SavePreferences(preferences);
    }

    /// <summary>As the agent opens the tab: the model binds the view and shows it in "MainRegion", then WPF loads the view.</summary>
    private static PreferencesLayout Open()
    {
        // Every open gets a new container holding only the localization service and a shell with
        // fresh shell data.
        var container = new UnityContainer();
        container.RegisterInstance<IIULocalizationService>(new IULocalizationService());
        container.RegisterInstance<IShell>(new Shell());
        var view = new PreferencesLayout();
        var regions = new Regions();
        // The model's reference is dropped; its constructor is expected to add the view to
        // "MainRegion" and activate it.
        new PreferencesPresentationModel(view, regions, container, new EventAggregator());
        Assert.Same(view, regions.Main.ActiveView);
        // The view is loaded only after being placed in the region, the same order WPF follows.
        view.RaiseLoaded();
        return view;
    }

    private class Shell : IShell
    {
        public ShellData ShellDataContext { get; set; } = new ShellData();
    }

    private class Regions : IRegionManager, IRegionCollection
    {
        public readonly MainRegion Main = new MainRegion();
        IRegionCollection IRegionManager.Regions { get { return this; } }
        /// <summary>
        /// Asking for any region other than "MainRegion" fails the test.
        /// </summary>
        public IRegion this[string regionName] { get { Assert.Equal("MainRegion", regionName); return Main; } }
    }

    private class MainRegion : IRegion
    {
        public string Name { get { return "MainRegion"; } }
        public IList<object> Views { get; } = new List<object>();
        public object ActiveView { get; private set; }
        public void Add(object view) { Views.Add(view); }
        /// <summary>
        /// A view must be added before it can be activated; otherwise the test fails.
        /// </summary>
        public void Activate(object view) { Assert.Contains(view, Views); ActiveView = view; }
    }
}
