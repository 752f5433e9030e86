// The add-in as Office's add-in runtime starts it, save the framework's own start: AddinServices.Intialize reads the
// add-in config beside the host and then starts WPF, which Mono lacks, so here the config is read the same way alone.
using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using Melrilix.Pfx.OfficeAddin.Core;
using Melrilix.Pfx.OfficeAddin.Core.Library;
using Melrilix.Pfx.OfficeAddin.Types;
using Microsoft.Office.Tools;

namespace Melrilix.Pfx.OfficeAddin.Tests
{
    public class AddIn : PfxOfficeAddIn
    {
        public AddIn(AppType appType, Factory factory, object application) : base(appType, factory, application) { }

        public static void ReadAddinConfig()
        {
            var map = new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Melrilix.Pfx.OfficeAddin.config") };
            typeof(AddinServices).GetField("AddinConfig", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).Sections["addinconfig"]);
        }

        public override void Initialize()
        {
            ReadAddinConfig();
            LoadModules();
        }
    }
}
