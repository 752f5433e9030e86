// Two test modules as an Office host would load them: the module class is named by the assembly's
// PfxOfficeModule attribute, the Office versions it runs under by SupportedOfficeVersions.
using System.Collections.Generic;
using Melrilix.Pfx.OfficeAddin;
using Melrilix.Pfx.OfficeAddin.Tests;
using Melrilix.Pfx.OfficeAddin.Types;
using Microsoft.Office.Core;

[assembly: PfxOfficeModule(typeof(DocumentModule), AppType.Excel)]
[assembly: SupportedOfficeVersions(OfficeVersion.Office2010)]
[assembly: SupportedOfficeVersions(OfficeVersion.Office2013)]

namespace Melrilix.Pfx.OfficeAddin.Tests
{
    public class DocumentModule : PfxOfficeModule
    {
        public static DocumentModule Started;
        public int LogonsCompleted;
        public override PfxOfficeRibbon GetRibbon() { return new ModuleRibbon(); }
        public override string DisplayName { get { return "Document"; } }
        public override string Key { get { return "Document"; } }
        public override void OnAddinStartUp() { Started = this; }
        public override void OnLogonCompleted() { LogonsCompleted++; }
    }

    /// <summary>What the add-in runtime hands the add-in: Office's application (its version) and the host-item factory.</summary>
    public class Office
    {
        public string Version { get; set; }
    }

    public class VstoFactory : Microsoft.Office.Tools.Factory
    {
    }

    public class ModuleRibbon : PfxOfficeRibbon
    {
        public const string Guid = "{3E1C6F0A-5B7D-4C2E-9A61-0D8F2B4C7E10}";
        const string Ns2010 = "http://schemas.microsoft.com/office/2009/07/customui";
        public readonly List<string> Actions = new List<string>();
        public bool Licensed = true, Resolved, SuiteSignIn = true;

        protected internal override string AddinGuid { get { return Guid; } }
        protected internal override bool IsSuiteAuthenticationRequired { get { return SuiteSignIn; } }
        protected internal override bool HasUserLicenseToProduct() { return Licensed; }
        protected internal override bool IsUserLicenseResolved { get { return Resolved; } }

        // The group joins the core "Pfx Suite" tab; in 2013 the module also brings a tab of its own.
        protected internal override IEnumerable<RibbonDetail> GetRibbons()
        {
            string group = "<group id='grpDocument' label='Document' tag='" + Guid + "'><button id='btnOpen' tag='" + Guid + "' getLabel='GetLabel' onAction='OnAction'/></group>";
            return new[]
            {
                new RibbonDetail { Type = RibbonType.Excel, Version = OfficeVersion.OfficeBase, Xml = "<customUI xmlns='http://schemas.microsoft.com/office/2006/01/customui'><ribbon><tabs><tab id='tabDoc' label='Pfx Suite'>" + group + "</tab></tabs></ribbon></customUI>" },
                new RibbonDetail { Type = RibbonType.Excel, Version = OfficeVersion.Office2010, Xml = "<customUI xmlns='" + Ns2010 + "'><ribbon><tabs><tab id='tabDoc' label='Pfx Suite'>" + group + "</tab></tabs></ribbon></customUI>" },
                new RibbonDetail { Type = RibbonType.Excel, Version = OfficeVersion.OfficeCommonVersion2, Xml = "<customUI xmlns='" + Ns2010 + "'><ribbon><tabs><tab id='tabDoc' label='Pfx Suite'>" + group + "</tab><tab id='tabDocument' label='Document'><group id='grpShare' label='Share'/></tab></tabs></ribbon></customUI>" },
            };
        }

        public override string GetLabel(IRibbonControl control) { return "module:" + control.Id; }
        public override bool GetEnabled(IRibbonControl control) { return true; }
        public override void OnAction(IRibbonControl control) { Actions.Add(control.Id); }
    }

    /// <summary>The core ribbon the add-in host builds over its modules' ribbons.</summary>
    public class HostRibbon : CorePfxOfficeRibbon
    {
        readonly OfficeVersion? version;

        public HostRibbon(OfficeVersion? version, params PfxOfficeRibbon[] modules) : base(modules)
        {
            this.version = version;
        }

        protected override OfficeVersion GetSupportedMainRibbonVersion()
        {
            return version ?? base.GetSupportedMainRibbonVersion();
        }
    }

    /// <summary>What Office hands to a callback: the control's id and tag from the markup.</summary>
    public class Control : IRibbonControl
    {
        public Control(string id, string tag) { Id = id; Tag = tag; }
        public string Id { get; private set; }
        public object Context { get { return null; } }
        public string Tag { get; private set; }
    }
}
