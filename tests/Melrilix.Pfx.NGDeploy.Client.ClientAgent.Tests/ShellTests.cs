/*
 * Builds one Shell for the whole test process and checks two of its jobs against in-memory
 * services. The first test passes update-service messages straight to the handler the shell
 * registered on its static pipe listener, then reads the static mode flags each message sets. The
 * second test stores preferences, seeds past downloads and offered products, calls the shell's
 * private auto-download method by reflection, and checks what was queued, deleted and cleared.
 * Static fields are shared by both tests, while Dispose removes the stored preferences file after
 * each one.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Text;
using Infrastructure.Interfaces;
using Melrilix.Pfx.NGDeploy.Client.ClientAgent;
using Melrilix.Pfx.NGDeploy.Client.ClientAgent.ViewModels;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NGDeploy.Shared.Helper.NamedPipe;
using Melrilix.Pfx.NgDeploy.Client.CommonServices;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper;
using Microsoft.Practices.Prism.Events;
using Unity;
using Xunit;

public class ShellTests : IDisposable
{
    /// <summary>
    /// Static initializers run in declaration order, so the container and both services exist
    /// before Start reads them; AgentShell has to stay declared after them.
    /// </summary>
    private static readonly UnityContainer Container = new UnityContainer();
    private static readonly Downloads Past = new Downloads();
    private static readonly Products Install = new Products();
    // The first shell of the process starts the IU manager's pipe listener, as the agent's does.
    private static readonly Shell AgentShell = Start();

    /// <summary>
    /// Builds the one shell the tests use: the tray helper is put in place first, then the
    /// services, and only then the shell that receives the container.
    /// </summary>
    private static Shell Start()
    {
        // The tray helper's icon is a WinForms NotifyIcon, which needs a display: the tests' helper has none.
        typeof(SystemTrayHelper).GetField("_systemTrayHelper", BindingFlags.Static | BindingFlags.NonPublic)
            .SetValue(null, System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(SystemTrayHelper)));
        // These registrations must come before the Shell is constructed, because the shell is
        // given this container and the tests read back what the services record.
        Container.RegisterInstance<IViewPastDownloadsService>(Past);
        Container.RegisterInstance<IInstallProductService>(Install);
        Container.RegisterInstance<IGFXService>(new Licences());
        // The view model gets null and the shell gets a fresh event aggregator; building the shell
        // also starts the listener that Send reads later.
        return new Shell(new ShellViewModel(null), Container, new EventAggregator());
    }

    [Fact]
    public void MessagesOfTheUpdateServiceOnTheManagersPipeSetTheAgentsModes()
    {
        // Reading AgentShell ensures the static initializers, and therefore Start, have run before
        // any message is sent.
        Assert.NotNull(AgentShell);
        // While updates run, AutoInstall and NotifyInstall only set the modes; the shell is not reloaded.
        UpdateService.IsUpdatesAreInProgress = true;

        // A single message is expected to set three static flags: the tray helper's auto-update
        // mode, the auto-update singleton and the IU manager's running flag.
        Send("AutoInstall");
        Assert.True(SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode);
        Assert.True(AutoUpdateSingleton.IsAutoUpdate);
        Assert.True(IUManagerHelper.IUMangerIsRunning);

        // NotifyInstall turns the notify mode on, which shows the tray's balloon: a WinForms icon needs a
        // display, which the tests have not, so the tray helper without its icon fails there.
        Assert.IsType<NullReferenceException>(Record.Exception(() => Send("NotifyInstall")));
        // The flag is expected to be on even though the handler threw, so it must be set before
        // the step that fails.
        Assert.True(SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateNotifyMode);

        // The text after the colon is expected to be stored as it stands: "FourceUpgradeMSI:True"
        // leaves the string "True" in UnInstallTier3Status.
        Send("FourceUpgradeMSI:True");
        Assert.Equal("True", ForceUpgradeManager.UnInstallTier3Status);

        // The flag is reset first so the assertion shows that this message set it, not an earlier
        // one.
        ClientUpdateManager._IsInstallSuccess = false;
        Send("InstallSuccess");
        Assert.True(ClientUpdateManager._IsInstallSuccess);
        // On the test Window, IsVisible is false unless Show ran and no later Hide or uncancelled
        // Close followed.
        Assert.False(AgentShell.IsVisible);
    }

    [Fact]
    public void DownloadManagerQueuesNewTaxPackagesAndDeletesDownloadsOlderThanTheChosenDays()
    {
        // With the Days15 option, the records below show the boundary: 16 days old is deleted,
        // while 15 days old is kept.
        PreferenceManager.SavePreferences(new PreferenceManager { AccountNumber = "123456", AutoDownloadTax = true, AutoDeleteOption = AutoDeleteOptions.Days15 });
        DownloadDetail old = Download("/tmp/old", DownloadStatus.Success, 16);
        // These stay because the 15-day record is not past the limit and the failed record is not
        // a success, even at 40 days.
        var kept = new[] { Download("/tmp/kept", DownloadStatus.Success, 15), Download("/tmp/failed", DownloadStatus.Failed, 40) };
        // Although this record is old enough and a success, it is already marked deleted and must
        // not be chosen again.
        DownloadDetail deleted = Download("/tmp/deleted", DownloadStatus.Success, 40);
        deleted.IsDeleted = true;
        Past.List = new DownloadDetailList { PastDownloadList = new ObservableCollection<DownloadDetail>(kept.Concat(new[] { old, deleted })) };
        // The two products differ only in name, so with AutoDownloadTax on, only the one named
        // "Tax" is expected to be queued.
        var tax = new SystemProductInfo { ProductLevel = ProductLevel.Service, ProductCategory = ProductCategory.UpdatesAndFeatures, ShortName = "Tax", Title = "Tax 2024", VisibleForInstallation = true, ProductVersion = new Version(1, 0) };
        var other = new SystemProductInfo { ProductLevel = ProductLevel.Service, ProductCategory = ProductCategory.UpdatesAndFeatures, ShortName = "Engagement", Title = "Engagement", VisibleForInstallation = true, ProductVersion = new Version(1, 0) };
        Install.InstallData = new ObservableCollection<SystemProductInfo> { tax, other };

        // The method is private and has no parameters, so it is called through reflection with a
        // null argument list.
        typeof(Shell).GetMethod("HandleDLMAutoDownload", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(AgentShell, null);

        Assert.Equal(new[] { tax }, Install.Downloads);
        // DeleteDownloadData records FolderPath, so the shell is expected to pass a product whose
        // folder is the old record's download path.
        Assert.Equal(new[] { "/tmp/old" }, Install.DeletedFolders);
        Assert.True(old.IsSelected);
        Assert.DoesNotContain(kept.Concat(new[] { deleted }), d => d.IsSelected);
        // Assert.Same requires the very collection the service returned, not a copy, to be passed
        // to ClearRecord.
        Assert.Same(Past.List.PastDownloadList, Past.Cleared);
    }

    /// <summary>
    /// xUnit calls this after each test, so the next test does not find this test's stored
    /// preferences in isolated storage.
    /// </summary>
    public void Dispose()
    {
        IsolatedStorageHelper.DeleteFileFromIsolatedStorage("UserPreferenceSettings.xml");
    }

    /// <summary>
    /// LastUpdatedOn is a text date in the current culture: with daysAgo 16 it holds today's date
    /// minus 16 days, at midnight. ProductName reuses the path, so every record has a distinct
    /// name.
    /// </summary>
    private static DownloadDetail Download(string path, DownloadStatus status, int daysAgo)
    {
        return new DownloadDetail { DownloadPath = path, DownloadStatus = status, LastUpdatedOn = DateTime.Today.AddDays(-daysAgo).ToString(), ProductName = path, ProductVersion = "1.0" };
    }

    /// <summary>
    /// Hands a message to the handler that the shell registered on its IU manager pipe listener, as the listener
    /// does with each length-prefixed ASCII message of the update service (018). (Through Mono's pipes a message
    /// is now and then lost when clients follow each other quickly, so the listener's own loop is not driven here.)
    /// </summary>
    private static void Send(string message)
    {
        // The listener is a private static field of Shell, so every shell in the process shares
        // this one instance.
        var listener = (NamedPipeServerService)typeof(Shell).GetField("_pipeServer", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        // Running must already be true, meaning constructing the shell started the listener.
        Assert.True(listener.Running);
        // The delegate is read from the private backing field of the MessageReceived event and
        // called directly; if nothing had subscribed, the value would be null and the call would
        // fail.
        var received = (NamedPipeServerService.MessageReceivedHandler)typeof(NamedPipeServerService).GetField("MessageReceived", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(listener);
        // Only the ASCII payload is handed over; the length prefix belongs to the pipe framing
        // that the listener strips off.
        received(Encoding.ASCII.GetBytes(message));
    }

    /// <summary>
    /// Returns whatever list the test put in List, and records the collection that ClearRecord
    /// receives.
    /// </summary>
    private class Downloads : IViewPastDownloadsService
    {
        public DownloadDetailList List;
        public ObservableCollection<DownloadDetail> Cleared;
        public DownloadDetailList GetPastDownloadList(IUProductInstallType productInstallType) { return List; }
        public bool ClearRecord(ObservableCollection<DownloadDetail> list, IUProductInstallType productInstallType) { Cleared = list; return true; }
        public bool WriteIntoDownloadStatusFile(DownloadDetail downloadDetail, IUProductInstallType productInstallType) { return true; }
    }

    /// <summary>
    /// Records the products passed to StartDownload and the folder paths passed to
    /// DeleteDownloadData. Every other operation throws NotSupportedException, so any call the
    /// tests do not expect makes them fail.
    /// </summary>
    private class Products : IInstallProductService
    {
        public List<SystemProductInfo> Downloads = new List<SystemProductInfo>();
        public List<string> DeletedFolders = new List<string>();
        /// <summary>
        /// Subscriptions are thrown away and the event is never raised.
        /// </summary>
        public event EventHandler DownloadCompleted { add { } remove { } }
        public ObservableCollection<SystemProductInfo> InstallData { get; set; }
        /// <summary>
        /// This returns the same collection as InstallData, so the two properties always agree.
        /// </summary>
        public ObservableCollection<SystemProductInfo> InstallDataInfo { get { return InstallData; } }
        public bool ISOfficeFrameworkPlugInUpdateRequired { get { return false; } }
        public void StartDownload(SystemProductInfo systemProductInfo) { Downloads.Add(systemProductInfo); }
        public void DeleteDownloadData(SystemProductInfo systemProductInfo) { DeletedFolders.Add(systemProductInfo.FolderPath); }
        public ObservableCollection<SystemProductInfo> GetAvailableProducts() { throw new NotSupportedException(); }
        public ObservableCollection<SystemProductInfo> GetAvailableServerProducts() { throw new NotSupportedException(); }
        public bool Refresh() { throw new NotSupportedException(); }
        public bool Repair(bool isSilent) { throw new NotSupportedException(); }
        public bool InstallProduct(bool isSilent) { throw new NotSupportedException(); }
        public bool Uninstall(bool isSilent) { throw new NotSupportedException(); }
        /// <summary>
        /// Unlike the overload that takes a product, this parameterless form throws, so only
        /// downloads of single products are recorded.
        /// </summary>
        public void StartDownload() { throw new NotSupportedException(); }
        public void StopDownload(SystemProductInfo systemProductInfo) { throw new NotSupportedException(); }
        public void PauseDownload(SystemProductInfo systemProductInfo) { throw new NotSupportedException(); }
        public void ResumeDownload(SystemProductInfo productInfo) { throw new NotSupportedException(); }
        public bool OpenDownloadFolder(SystemProductInfo systemProductInfo) { throw new NotSupportedException(); }
        public bool IsDownloadIsPaused() { throw new NotSupportedException(); }
    }

    /// <summary>
    /// Reports every product as eligible and licensed, so licensing never filters out a product in
    /// these tests.
    /// </summary>
    private class Licences : IGFXService
    {
        public string AccountNumber { get; set; }
        public List<Melrilix.Prosystemfx.Osd.DataContracts.Application> GFXProductList { get; set; }
        public bool IsEligible(SystemProductInfo productInfo) { return true; }
        public bool IsLicensed(string appID) { return true; }
        public bool Authenticate() { throw new NotSupportedException(); }
        public void OpenPermKeyFolder() { throw new NotSupportedException(); }
    }
}
