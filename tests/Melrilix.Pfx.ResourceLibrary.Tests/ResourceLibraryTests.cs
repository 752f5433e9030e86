/*
 * Tests the resource accessor classes and BrandingMessages. The accessor test checks that each
 * class reads texts from its own resource assembly. Each branding test runs the library in a new
 * application domain with a temporary config file. That file carries OPInstall and, optionally,
 * ProductCultureName, so static state and configuration start clean for every case. ReadBranding
 * runs inside that domain and returns its findings through the domain's data slots, and the tests
 * then compare those findings.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using Melrilix.Pfx.ResourceLibrary;
using Xunit;

namespace Melrilix.Pfx.ResourceLibrary.Tests
{
    public class ResourceAccessorTests
    {
        [Fact]
        public void EachClassReadsItsOwnResourceAssembly()
        {
            // Texts given by the accessors' comments; the key itself where the comments give none.
            Assert.Equal("Access Groups.", FAMCommonMessages.AccessgroupsLink);
            Assert.Equal("CommandLineNotFound", FAMCommonMessages.CommandLineNotFound);
            Assert.Equal("AllCommands", CommonMessages.AllCommands);
            Assert.Equal("&All/selected::", CommonUIStrings._AllSelected);
        }
    }

    public class BrandingMessagesTests
    {
        // Each case starts the library afresh in its own application domain, reading its own config file;
        // productCulture null leaves the setting out, explicitCulture is set on BrandingMessages.Culture first.
        static object[] Start(string opInstall, string productCulture, string explicitCulture = null)
        {
            string file = Path.GetTempFileName();
            // The values go into single-quoted attributes as given, so they must not contain a
            // quote.
            File.WriteAllText(file, "<configuration><appSettings><add key='OPInstall' value='" + opInstall + "'/>"
                + (productCulture == null ? "" : "<add key='ProductCultureName' value='" + productCulture + "'/>") + "</appSettings></configuration>");
            // ApplicationBase is this test's directory, so the new domain loads the same
            // assemblies. ConfigurationFile points the domain at the temporary file.
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = file };
            AppDomain domain = AppDomain.CreateDomain("branding", null, setup);
            try
            {
                // A null slot makes ReadBranding leave BrandingMessages.Culture unset.
                domain.SetData("explicit", explicitCulture);
                // The callback stores its object array in the domain's result slot, which is read
                // back on the next line.
                domain.DoCallBack(ReadBranding);
                return (object[])domain.GetData("result");
            }
            finally
            {
                // Unloading throws away the domain and every static it set before the temporary
                // file is deleted.
                AppDomain.Unload(domain);
                File.Delete(file);
            }
        }

        // Reads one text twice, and tells which cultures' resources the lookups loaded.
        static void ReadBranding()
        {
            string explicitCulture = (string)AppDomain.CurrentDomain.GetData("explicit");
            if (explicitCulture != null)
                BrandingMessages.Culture = new CultureInfo(explicitCulture);
            string text = BrandingMessages.QAT_Dashboard + BrandingMessages.QAT_Dashboard;
            ResourceManager manager = BrandingMessages.ResourceManager;
            // With createIfNotExists false, GetResourceSet returns only a set that an earlier
            // lookup already loaded. This shows which cultures were used without loading any.
            Func<string, bool> loaded = name => manager.GetResourceSet(new CultureInfo(name), false, false) != null;
            // The slots are ordered as text, base name, fr-FR loaded, then de-DE loaded. The tests
            // index and skip by these positions.
            AppDomain.CurrentDomain.SetData("result", new object[] { text, manager.BaseName, loaded("fr-FR"), loaded("de-DE") });
        }

        [Fact]
        public void OPInstallSwitchesToTheOPBrandingResources()
        {
            object[] op = Start("true", "en-US");
            Assert.Equal("QAT_DashboardQAT_Dashboard", op[0]);
            Assert.Equal("Melrilix.Pfx.BrandingCommonResources.BrandingResourcesOP", op[1]);
            object[] saas = Start("false", "en-US");
            Assert.Equal("Melrilix.Pfx.BrandingCommonResources.BrandingResources", saas[1]);
        }

        [Fact]
        public void ProductCultureNameAppliesFromTheFirstLookupUnlessCultureIsSet()
        {
            // Skip(2) keeps the two loaded flags. With ProductCultureName fr-FR only the French
            // set is loaded. Setting Culture to de-DE first loads only the German set.
            Assert.Equal(new object[] { true, false }, Start("false", "fr-FR").Skip(2));
            Assert.Equal(new object[] { false, true }, Start("false", "fr-FR", "de-DE").Skip(2));
            // A host without the setting reads its texts in the UI culture.
            Assert.Equal(new object[] { "QAT_DashboardQAT_Dashboard", false, false }, Start("false", null).Where((v, i) => i != 1));
        }
    }
}
