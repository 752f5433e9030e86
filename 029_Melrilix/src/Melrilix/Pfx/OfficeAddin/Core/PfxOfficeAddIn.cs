using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Melrilix.Pfx.OfficeAddin.Core.Library;
using Melrilix.Pfx.OfficeAddin.Types;
using Microsoft.Office.Core;
using Microsoft.Office.Tools;

namespace Melrilix.Pfx.OfficeAddin.Core
{
    /// <summary>
    /// The add-in's start-up class, which Office's add-in runtime creates for the application it loads the add-in
    /// into: it starts the framework, loads the modules configured for that Office version, hands them the host's
    /// objects and their sign-in, and answers Office's ribbon request with the core ribbon over the modules' ribbons.
    /// </summary>
    public class PfxOfficeAddIn : AddInBase
    {
        private readonly AppType _appType;
        private OfficeVersion _version;
        private Dictionary<string, PfxOfficeModule> _modules;

        public PfxOfficeAddIn(AppType appType, Factory factory, object application)
            : base(factory, application)
        {
            _appType = appType;
        }

        public override void Initialize()
        {
            AddinServices.Intialize(_appType);
            LoadModules();
        }

        /// <summary>
        /// Loads the modules for the application's Office version and starts each with the host's objects. A
        /// completed logon goes to the modules it is for: those that need the suite's sign-in
        /// (LogonType.AuthenticatedModules) or those that do not.
        /// </summary>
        protected void LoadModules()
        {
            _version = ((string)Application.GetType().InvokeMember("Version", BindingFlags.GetProperty, null, Application, null)).GetMarjorVersion();
            _modules = AddinServices.LoadAddins(_appType, _version);
            Main.AuthenticationService.LogonCompleted += (sender, e) =>
            {
                foreach (var module in _modules.Values.Where(m => m.IsSuiteAuthenticationRequired == (e.LogonType == LogonType.AuthenticatedModules)))
                {
                    module.OnLogonCompleted();
                }
            };
            foreach (var module in _modules.Values)
            {
                module.AppFactory = Factory;
                module.Intialize(CustomTaskPanes, VstoSmartTags, Application);
            }
        }

        public override void OnShutdown()
        {
            foreach (var module in _modules.Values)
            {
                module.OnAddinShutDown();
            }
        }

        public override IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            // Each module's ribbon once: the core ribbon walks the list again for every ribbon Office asks for.
            return new AddInRibbon(_version, _modules.Values.Select(module => module.GetRibbon()).ToList());
        }

        /// <summary>The core ribbon in the markup of the running Office version.</summary>
        [ComVisible(true)]
        public class AddInRibbon : CorePfxOfficeRibbon
        {
            private readonly OfficeVersion _version;

            public AddInRibbon(OfficeVersion version, IEnumerable<PfxOfficeRibbon> ribbons)
                : base(ribbons)
            {
                _version = version;
            }

            protected override OfficeVersion GetSupportedMainRibbonVersion()
            {
                return _version;
            }
        }
    }
}
