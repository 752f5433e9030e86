using System;
using System.Configuration;
using System.Globalization;
using System.IO;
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
        // Each case starts the library afresh in its own application domain, reading its own config file.
        static object[] Start(string opInstall, string productCulture)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<configuration><appSettings><add key='OPInstall' value='" + opInstall
                + "'/><add key='ProductCultureName' value='" + productCulture + "'/></appSettings></configuration>");
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = file };
            AppDomain domain = AppDomain.CreateDomain("branding", null, setup);
            try
            {
                domain.DoCallBack(ReadBranding);
                return (object[])domain.GetData("result");
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(file);
            }
        }

        static void ReadBranding()
        {
            string text = BrandingMessages.QAT_Dashboard;
            ResourceManager manager = BrandingMessages.ResourceManager;
            CultureInfo product = new CultureInfo(ConfigurationManager.AppSettings["ProductCultureName"]);
            AppDomain.CurrentDomain.SetData("result", new object[] { text, manager.BaseName, manager.GetResourceSet(product, false, false) != null });
        }

        [Fact]
        public void OPInstallSwitchesToTheOPBrandingResources()
        {
            object[] op = Start("true", "en-US");
            Assert.Equal("QAT_Dashboard", op[0]);
            Assert.Equal("Melrilix.Pfx.BrandingCommonResources.BrandingResourcesOP", op[1]);
            object[] saas = Start("false", "en-US");
            Assert.Equal("QAT_Dashboard", saas[0]);
            Assert.Equal("Melrilix.Pfx.BrandingCommonResources.BrandingResources", saas[1]);
        }

        [Fact]
        public void ProductCultureNameAppliesFromTheFirstLookup()
        {
            // The first text read already looked its resources up in the product culture.
            Assert.True((bool)Start("false", "fr-FR")[2]);
        }
    }
}
