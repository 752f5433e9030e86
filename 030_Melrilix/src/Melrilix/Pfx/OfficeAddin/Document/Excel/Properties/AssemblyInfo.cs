using Melrilix.Pfx.OfficeAddin;
using Melrilix.Pfx.OfficeAddin.Document.Excel;
using Melrilix.Pfx.OfficeAddin.Types;

// The add-in host loads the module class this attribute names, under the Office versions listed.
[assembly: PfxOfficeModule(typeof(DocumentPfxOfficeModule), AppType.Excel)]
[assembly: SupportedOfficeVersions(OfficeVersion.Office2007)]
[assembly: SupportedOfficeVersions(OfficeVersion.Office2010)]
[assembly: SupportedOfficeVersions(OfficeVersion.Office2013)]
