using Melrilix.Pfx.OfficeAddin;
using Melrilix.Pfx.OfficeAddin.Document.Outlook;
using Melrilix.Pfx.OfficeAddin.Types;

// The add-in host loads the module class this attribute names, under the Office versions its ribbon markup covers.
[assembly: PfxOfficeModule(typeof(DocumentOutlookPfxOfficeModule), AppType.Outlook)]
[assembly: SupportedOfficeVersions(OfficeVersion.Office2007)]
[assembly: SupportedOfficeVersions(OfficeVersion.Office2010)]
[assembly: SupportedOfficeVersions(OfficeVersion.Office2013)]
