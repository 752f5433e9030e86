/*
 * The scheduler tick and the manager's pipe are run inside the test process rather than through
 * the installed service. ManagerPipe starts a listener on the IU manager's pipe and queues each
 * message as ASCII text, and each SchedulerTests instance reads from that queue. A new
 * IUUpdateService is built for each test, its private members are reached by reflection, and the
 * saved preferences are cleared both before its timer is set up and after the timer is disposed.
 * Tick calls the elapsed handler once and then waits up to two seconds for whatever the service
 * sent to the manager.
 */
using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Text;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NGDeploy.Shared.Helper.NamedPipe;
using Xunit;

namespace Melrilix.Pfx.NGDeploy.Client.Service.Update.Tests
{
    // The service's ten-minute tick, run in this process against the preferences that the client
    // agent saves, with a listener on the IU manager's pipe.
    public sealed class ManagerPipe : IDisposable
    {
        readonly NamedPipeServerService manager = new NamedPipeServerService();
        public readonly BlockingCollection<string> Received = new BlockingCollection<string>();

        public ManagerPipe()
        {
            // The pipe delivers raw bytes, and they are decoded as ASCII so that the tests can
            // compare them with plain strings such as "AutoInstall".
            manager.MessageReceived += message => Received.Add(Encoding.ASCII.GetString(message));
            manager.Start(NamedPipeHelper.IUMANAGER_PIPE_NAME);
        }

        /// <summary>
        /// Stops the listener once the last test in the class has finished, so that the pipe name
        /// is free again.
        /// </summary>
        public void Dispose() => manager.CleanUp();
    }

    public sealed class SchedulerTests : IClassFixture<ManagerPipe>, IDisposable
    {
        /// <summary>
        /// xUnit builds a new test-class instance for each test, so each test gets its own service
        /// and timer, while the queue from the fixture is shared by all of them.
        /// </summary>
        readonly IUUpdateService service = new IUUpdateService();
        readonly BlockingCollection<string> received;

        public SchedulerTests(ManagerPipe pipe)
        {
            received = pipe.Received;
            // Any preference files left by an earlier test or run are removed before the timer
            // starts, so that the first tick sees only what the test itself saves.
            Forget();
            Call("InitializeAutoUpdateTimer");
        }

        public void Dispose()
        {
            Call("DisposeAutoUpdateTimer");
            Forget();
        }

        static void Forget()
        {
            IsolatedStorageHelper.DeleteFileFromIsolatedStorage(OPServerPreferenceManger.PreferencesFileName);
            IsolatedStorageHelper.DeleteFileFromIsolatedStorage("UserPreferenceSettings.xml");
        }

        /// <summary>
        /// Looks up a private instance or static member by name and invokes it on this service; for
        /// a static member the service target is ignored. If no member has that name, GetMethod
        /// returns null and Invoke fails.
        /// </summary>
        object Call(string method, params object[] args) =>
            typeof(IUUpdateService).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).Invoke(service, args);

        string Tick()
        {
            // The manager's listener opens its pipe again after each client has gone.
            System.Threading.Thread.Sleep(500);
            // The handler is called with a null sender and null event arguments, in place of a
            // real timer firing.
            Call("_autoUpdateTimer_Elapsed", null, null);
            // Returns null when the service sent nothing within two seconds, which is how the
            // tests check that nothing was scheduled.
            return received.TryTake(out var message, 2000) ? message : null;
        }

        [Fact]
        public void AClientIsToldToInstallOrNotifyWithinTenMinutesAfterItsScheduledTime()
        {
            // A time five minutes ago falls inside the ten-minute window. AutoInstall is not set
            // here, yet the expected message is "AutoInstall".
            var preferences = new PreferenceManager { AccountNumber = "1234", ScheduleDay = Weekdays.Everyday, ScheduleTime = DateTime.Now.AddMinutes(-5) };
            PreferenceManager.SavePreferences(preferences);
            Assert.Equal("AutoInstall", Tick());

            preferences.AutoInstall = false;
            PreferenceManager.SavePreferences(preferences);
            Assert.Equal("NotifyInstall", Tick());

            // Fifteen minutes ago is outside the window, so this tick sends nothing.
            preferences.ScheduleTime = DateTime.Now.AddMinutes(-15);
            PreferenceManager.SavePreferences(preferences);
            Assert.Null(Tick());
        }

        [Fact]
        public void ThePrimaryServerSyncsOnItsScheduledDayInTheSameWindow()
        {
            // Builds a Weekdays value one above the DayOfWeek number; for example, Tuesday (2)
            // becomes 3.
            var today = (Weekdays)((int)DateTime.Now.DayOfWeek + 1);
            var preferences = new OPPreferencesData { AccountNumber = "1234", ISPrimaryServer = true, ISAutoSync = true, ScheduleDay = today, ScheduleTime = DateTime.Now.AddMinutes(-5), AutoInstall = true };
            OPServerPreferenceManger.SavePreferencesDataToLocal(preferences);
            Assert.Equal("AutoInstall", Tick());

            // Another day, or no automatic sync: nothing is sent.
            preferences.ScheduleDay = (Weekdays)((int)DateTime.Now.AddDays(1).DayOfWeek + 1);
            OPServerPreferenceManger.SavePreferencesDataToLocal(preferences);
            Assert.Null(Tick());
            preferences.ScheduleDay = Weekdays.Everyday;
            preferences.ISAutoSync = false;
            OPServerPreferenceManger.SavePreferencesDataToLocal(preferences);
            Assert.Null(Tick());

            Assert.Equal(DayOfWeek.Saturday, Call("GetModeOfDay", "Saturday"));
            // The test expects "Everyday" to map to Sunday.
            Assert.Equal(DayOfWeek.Sunday, Call("GetModeOfDay", "Everyday"));
        }

        [Fact]
        public void AnUninstallAfterOneWithoutAProductCodeIsStillAnsweredOnTheManagersPipe()
        {
            var updates = new UpdateWcfService();
            // A call with an empty product code comes first, and the test waits 1.5 s before the
            // second call so the first has time to finish before it starts.
            updates.UnInstallMSI("");
            System.Threading.Thread.Sleep(1500);
            updates.UnInstallMSI(Guid.NewGuid().ToString("B"));
            Assert.True(received.TryTake(out var answer, 10000));
            // The reply must begin with this prefix, spelled exactly as it is written here.
            Assert.StartsWith("FourceUpgradeMSI:", answer);
        }
    }
}
