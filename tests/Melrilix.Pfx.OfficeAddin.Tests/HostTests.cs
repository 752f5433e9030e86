/*
 * Checks the add-in host end to end, using this assembly's test module. It covers which modules
 * the add-in config loads for an Office version, and how AddIn.Initialize starts them and passes
 * on logons and Office's ribbon request. It also covers how UserActivityTracker writes tracked
 * steps to a log file. The tests set static state such as Main.AuthenticationService and
 * Main.TrackerTempFolder, so the class shares the "Add-in framework" collection and never runs
 * alongside the other classes in it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Melrilix.Pfx.OfficeAddin.Core.Library;
using Melrilix.Pfx.OfficeAddin.Core.Library.Authentication;
using Melrilix.Pfx.OfficeAddin.Tracker;
using Melrilix.Pfx.OfficeAddin.Types;
using Xunit;

namespace Melrilix.Pfx.OfficeAddin.Tests
{
    [Collection("Add-in framework")]
    public class HostTests
    {
        [Fact]
        public void ModulesLoadFromTheConfigForTheirOfficeVersionsOnly()
        {
            // Loads the addinconfig section from Melrilix.Pfx.OfficeAddin.config, beside the test
            // binaries, into AddinServices, where LoadAddins reads it.
            AddIn.ReadAddinConfig();

            // The result is keyed by each module's Key, here "Document".
            var modules = AddinServices.LoadAddins(AppType.Excel, OfficeVersion.Office2013);
            Assert.Equal(new[] { "Document" }, modules.Keys);
            Assert.IsType<ModuleRibbon>(modules["Document"].GetRibbon());
            // Configured for 2007, but the module's assembly supports 2010 and 2013 only.
            Assert.Empty(AddinServices.LoadAddins(AppType.Excel, OfficeVersion.Office2007));
            // Outlook gets no module for 2013.
            Assert.Empty(AddinServices.LoadAddins(AppType.Outlook, OfficeVersion.Office2013));
        }

        [Fact]
        public void TheAddInStartsItsModulesHandsThemTheirLogonAndAnswersOfficesRibbonRequest()
        {
            var service = new AuthenticationService();
            // The add-in and its module read the static service, so it is set before Initialize.
            Main.AuthenticationService = service;
            // "15.0.4420" maps to Office2013 (see RibbonTests), which picks the markup that adds
            // tabDocument below.
            var office = new Office { Version = "15.0.4420" };
            var factory = new VstoFactory();
            var addIn = new AddIn(AppType.Excel, factory, office);
            addIn.Initialize();
            // DocumentModule.OnAddinStartUp stores the module in Started, so a value here proves
            // the module was started.
            var module = DocumentModule.Started;
            Assert.Same(office, module.ApplicationObject);
            Assert.Same(factory, module.AppFactory);

            // The logon of the modules that need no suite sign-in is not this module's; the suite's is (sign-in stops at the
            // integrator licence here, so the test raises it as PsiAuthenticate does).
            service.EnsureApplicationIntialized(false);
            Assert.Equal(0, module.LogonsCompleted);
            // The event's backing delegate is read by reflection, so the test can raise it as the
            // service would.
            var logonCompleted = (EventHandler<AuthenticationEventArgs>)typeof(AuthenticationService).GetField("LogonCompleted", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(service);
            // Raising the suite logon reaches the module's OnLogonCompleted exactly once.
            logonCompleted(service, new AuthenticationEventArgs { LogonType = LogonType.AuthenticatedModules });
            Assert.Equal(1, module.LogonsCompleted);

            // Office's ribbon request: the core ribbon over the module's ribbon, in the Office 2013 markup.
            var ribbon = XDocument.Parse(addIn.CreateRibbonExtensibilityObject().GetCustomUI("Microsoft.Excel.Workbook"));
            Assert.Contains(ribbon.Descendants(), e => (string)e.Attribute("id") == "tabDocument");
        }

        [Fact]
        public void TrackedStepsGoToALogFileWhileTrackingIsOn()
        {
            // A fresh folder per run, so the file checks see only this test's output. The finally
            // block removes it.
            Main.TrackerTempFolder = Path.Combine(Path.GetTempPath(), "tracker-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Main.TrackerTempFolder);
            try
            {
                // A session with no steps leaves nothing to send. (Sending the steps reads WMI and drives Outlook: Windows only.)
                UserActivityTracker<HostTests>.AddTrackingInfo("before");
                UserActivityTracker<HostTests>.StartTracking(new TrackDetail { ApplicationType = AppType.Excel, ApplicationVersion = "15.0", AddinDisplayName = "Document" });
                UserActivityTracker<HostTests>.StopTracking("support@example.com", "Steps", "<p>steps</p>", true);
                Assert.False(UserActivityTracker<HostTests>.IsTracking);
                Assert.Empty(Directory.GetFiles(Main.TrackerTempFolder));

                UserActivityTracker<HostTests>.StartTracking(new TrackDetail { ApplicationType = AppType.Excel, ApplicationVersion = "15.0", AddinDisplayName = "Document" });
                UserActivityTracker<HostTests>.AddTrackingInfo("Open from Document");
                UserActivityTracker<HostTests>.AddTrackingInfo("Save failed", false);
                UserActivityTracker<HostTests>.AddTrackingException(new InvalidOperationException("no session"));
                // Once steps are added while tracking is on, exactly one log file exists; Single
                // fails otherwise.
                string log = Directory.GetFiles(Main.TrackerTempFolder).Single();
                // The file name carries the application type and the add-in display name.
                Assert.Contains("Tracked Steps - Excel - Document", log);
                string[] lines = File.ReadAllLines(log);
                // The first line names the application. The last three lines are the steps in the
                // order added, with the exception logged by its message.
                Assert.StartsWith("Application : [Excel]", lines[0]);
                Assert.EndsWith(" : Open from Document", lines[lines.Length - 3]);
                Assert.EndsWith(" : Save failed", lines[lines.Length - 2]);
                Assert.EndsWith(" : no session", lines[lines.Length - 1]);
            }
            finally
            {
                Directory.Delete(Main.TrackerTempFolder, true);
            }
        }
    }
}
