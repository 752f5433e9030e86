using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Security.Policy;
using System.Threading;
using System.Xml.Serialization;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NGDeploy.Shared.HotfixInterface;
using Xunit;

namespace Melrilix.Pfx.NGDeploy.Client.Service.Update.Tests
{
    // Hotfixes run by the service through 024's HotFixManager and the real plug-ins. The manager keeps
    // its metadata in the machine isolated store of the hotfix interface assembly, which is the one the
    // service loads from its own folder: that store is written here before the first hotfix call, so
    // the shared seed file (%ProgramData%\IsolatedStorage\ELDETEC\Hotfix\HotfixInfo.xml) is never read.
    [Collection(RunningUpdateService.Port)]
    public sealed class HotfixThroughServiceTests : IClassFixture<RunningUpdateService>
    {
        readonly RunningUpdateService running;

        public HotfixThroughServiceTests(RunningUpdateService running)
        {
            this.running = running;
        }

        IsolatedStorageFile ServiceStore()
        {
            var evidence = new Evidence();
            evidence.AddHost(new Url(new Uri(Path.Combine(running.Root, "service", typeof(Utility).Assembly.GetName().Name + ".dll")).AbsoluteUri));
            return IsolatedStorageFile.GetStore(IsolatedStorageScope.Machine | IsolatedStorageScope.Assembly, null, null, evidence, typeof(Url));
        }

        static Hotfix Fix(string name, Type plugin) => new Hotfix
        {
            Name = name,
            TypeInfo = new TypeInfo { AssemblyName = plugin.Assembly.GetName().Name, Path = plugin.Assembly.Location },
            InputArguments = new Arguments { SystemComponentInfo = new OSInfo() }
        };

        HotfixInfo Stored()
        {
            using (var store = ServiceStore())
            using (var file = new IsolatedStorageFileStream("HotfixInfo.xml", FileMode.Open, FileAccess.Read, FileShare.ReadWrite, store))
                return (HotfixInfo)new XmlSerializer(typeof(HotfixInfo)).Deserialize(file);
        }

        bool Executed(string name)
        {
            try { return Stored().MandatoryHotfixes.Single(h => h.Name == name).IsExecuted; }
            catch (InvalidOperationException) { return false; }
        }

        [Fact]
        public void AHotfixMadeEligibleThroughTheServiceIsLoadedAndRunByIt()
        {
            var info = new HotfixInfo { HotfixVersion = 1 };
            info.MandatoryHotfixes.Add(Fix("Binary", typeof(BinaryHotfix.BinaryHotfix)));
            info.MandatoryHotfixes.Add(Fix("VSTO", typeof(VSTOHotfix.VSTOHotfix)));
            using (var store = ServiceStore())
            using (var file = new IsolatedStorageFileStream("HotfixInfo.xml", FileMode.Create, FileAccess.Write, store))
                new XmlSerializer(typeof(HotfixInfo)).Serialize(file, info);
            try
            {
                Assert.True(running.Client.SaveHotfixInfo(new List<SaveHotfixInfo> { new SaveHotfixInfo { EligibleHotfixName = "Binary", PropertyToBeSaved = "IsEligible", ValueToBeSaved = "true" } }));
                running.Client.ExecuteHotfix();

                // The service runs it on a timer after the call returns, rewriting the file as it goes.
                for (int i = 0; i < 100 && !Executed("Binary"); i++)
                    Thread.Sleep(200);
                var stored = Stored().MandatoryHotfixes;
                Assert.True(stored.Single(h => h.Name == "Binary").IsExecuted);
                Assert.False(stored.Single(h => h.Name == "VSTO").IsExecuted);
            }
            finally
            {
                using (var store = ServiceStore())
                    store.Remove();
            }
        }
    }
}
