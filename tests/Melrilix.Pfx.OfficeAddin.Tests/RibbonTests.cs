/*
 * Checks CorePfxOfficeRibbon through HostRibbon, which can force the Office version. It covers how
 * module ribbons merge into the core Pfx Suite tab for each version, and how callbacks are routed
 * by a control's tag to the module or answered by the core. It also checks how a module's licence
 * sets its controls' enabled state. It ends with the OfficeVersion helpers that match version
 * names and map Office build strings to versions.
 */
using System.Linq;
using System.Xml.Linq;
using Melrilix.Pfx.OfficeAddin.Core.Library.Authentication;
using Melrilix.Pfx.OfficeAddin.Types;
using Microsoft.Office.Core;
using Xunit;

namespace Melrilix.Pfx.OfficeAddin.Tests
{
    [Collection("Add-in framework")]
    public class RibbonTests
    {
        /// <summary>
        /// The tag of the core ribbon's own controls; callbacks carrying it are answered by the
        /// core.
        /// </summary>
        const string Core = "{868679AA-D164-4547-A116-46B873A8791A}";

        static XElement Tab(XDocument ribbon, string id)
        {
            // Single fails the test when the tab is missing or appears twice.
            return ribbon.Descendants().Single(e => e.Name.LocalName == "tab" && (string)e.Attribute("id") == id);
        }

        [Fact]
        public void GetCustomUIMergesTheModuleRibbonsFor2010And2013()
        {
            // Forcing Office2010 picks the module's Office2010 markup, which holds only the group.
            var ribbon2010 = XDocument.Parse(((IRibbonExtensibility)new HostRibbon(OfficeVersion.Office2010, new ModuleRibbon())).GetCustomUI("Microsoft.Excel.Workbook"));
            var core = Tab(ribbon2010, "rtabCorePfxSuite");
            // The module's group joins the core tab by its label, between configuration and the help group, and the label is dropped.
            Assert.Equal(new[] { "rtabCorePfxSuiteCommon", "grpDocument", "rgroupCorePfxSuiteHelp" }, core.Elements().Select(e => (string)e.Attribute("id")));
            Assert.Null(core.Attribute("label"));
            // The 2010 markup has no tabDocument, so none may appear.
            Assert.Null(ribbon2010.Descendants().FirstOrDefault(e => (string)e.Attribute("id") == "tabDocument"));

            var ribbon2013 = XDocument.Parse(((IRibbonExtensibility)new HostRibbon(OfficeVersion.Office2013, new ModuleRibbon())).GetCustomUI("Microsoft.Excel.Workbook"));
            // Index 1 is just after rtabCorePfxSuiteCommon. 2013 also keeps the module's own tab
            // with its label.
            Assert.Equal("grpDocument", (string)Tab(ribbon2013, "rtabCorePfxSuite").Elements().ElementAt(1).Attribute("id"));
            Assert.Equal("Document", (string)Tab(ribbon2013, "tabDocument").Attribute("label"));
        }

        [Fact]
        public void TheDefaultVersionTakesTheBaseRibbonAndAnUnknownWindowNone()
        {
            // A null version falls back to base.GetSupportedMainRibbonVersion.
            var ribbon = (IRibbonExtensibility)new HostRibbon(null, new ModuleRibbon());
            // A ribbon id outside the module's Excel ribbons gets an empty string.
            Assert.Equal(string.Empty, ribbon.GetCustomUI("Microsoft.Visio.Drawing"));
            var merged = XDocument.Parse(ribbon.GetCustomUI("Microsoft.Excel.Workbook"));
            // The 2006 namespace shows the OfficeBase markup was used.
            Assert.Equal("http://schemas.microsoft.com/office/2006/01/customui", merged.Root.Name.NamespaceName);
            Assert.Contains(Tab(merged, "rtabCorePfxSuite").Elements(), e => (string)e.Attribute("id") == "grpDocument");
        }

        [Fact]
        public void CallbacksGoToTheModuleByTagAndCoreControlsAnswerThemselves()
        {
            // With SuiteSignIn false, IsSuiteAuthenticationRequired is false.
            var module = new ModuleRibbon { SuiteSignIn = false };
            Main.AuthenticationService = new AuthenticationService();
            LogonType? logon = null;
            Main.AuthenticationService.LogonCompleted += (s, e) => logon = e.LogonType;
            var ribbon = new HostRibbon(OfficeVersion.Office2010, module);

            // The module's Guid tag sends the callback to ModuleRibbon.GetLabel, which gives
            // "module:" followed by the id.
            Assert.Equal("module:btnOpen", ribbon.GetLabel(new Control("btnOpen", ModuleRibbon.Guid)));
            Assert.Equal("Configuration", ribbon.GetLabel(new Control("btnCoreConfiguration", Core)));
            // A module that needs no suite sign-in acts at once, once the licence passes.
            ribbon.OnAction(new Control("btnOpen", ModuleRibbon.Guid));
            Assert.Equal(new[] { "btnOpen" }, module.Actions);
            // The action also raised LogonCompleted with NonAuthenticatedModules.
            Assert.Equal(LogonType.NonAuthenticatedModules, logon);

            Assert.True(ribbon.GetVisible(new Control("rtabCorePfxSuite", Core)));
            // HideCoreRibbon turns the core tab's visibility off.
            ribbon.HideCoreRibbon();
            Assert.False(ribbon.GetVisible(new Control("rtabCorePfxSuite", Core)));
            // A tag that no ribbon owns is not found in the lookup, which throws.
            Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => ribbon.GetLabel(new Control("btnOpen", "{unknown}")));
        }

        [Fact]
        public void AnUnlicensedModuleIsDisabledOnceItsLicenceIsKnown()
        {
            var module = new ModuleRibbon { Licensed = false };
            var ribbon = new HostRibbon(OfficeVersion.Office2010, module);
            // While the licence is unresolved, the control stays enabled even though Licensed is
            // false. Once Resolved is true, the licence result applies.
            Assert.True(ribbon.GetEnabled(new Control("btnOpen", ModuleRibbon.Guid)));
            module.Resolved = true;
            Assert.False(ribbon.GetEnabled(new Control("btnOpen", ModuleRibbon.Guid)));
        }

        [Fact]
        public void OfficeVersionsAreSupportedByAnyOfTheirNames()
        {
            // Office2007 counts as supported by "OfficeBase", and OfficeCommonVersion2 by a list
            // naming 2010 and 2013. Office2010 is not matched by "Office2007,".
            Assert.True(OfficeVersion.Office2007.HasSupport("OfficeBase"));
            Assert.True(OfficeVersion.OfficeCommonVersion2.HasSupport("Office2010, office2013"));
            Assert.False(OfficeVersion.Office2010.HasSupport("Office2007,"));
            // GetMarjorVersion maps a build string to a version: "15.0.4420" gives Office2013, and
            // "16.0" gives Office2010 as this test expects.
            Assert.Equal(OfficeVersion.Office2013, "15.0.4420".GetMarjorVersion());
            Assert.Equal(OfficeVersion.Office2010, "16.0".GetMarjorVersion());
        }
    }
}
