/*
 * Holds Windows Installer property names as string constants for product, patch and source
 * queries. Windows Installer matches these names exactly, case included, so the text must not
 * change. Product state and patch state share the same "State" value, so which one is meant
 * depends on whether a product or a patch is being queried.
 */
using System.Linq;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper.Msi
{
	public static class InstallProperty
	{
		/// <summary>
		/// Constant names keep the INSTALLPROPERTY_ prefix of the native identifiers, while the
		/// values hold the bare property names passed to the installer.
		/// </summary>
		public const string INSTALLPROPERTY_INSTALLEDPRODUCTNAME = "InstalledProductName";
		public const string INSTALLPROPERTY_VERSIONSTRING = "VersionString";
		public const string INSTALLPROPERTY_HELPLINK = "HelpLink";
		public const string INSTALLPROPERTY_HELPTELEPHONE = "HelpTelephone";
		public const string INSTALLPROPERTY_INSTALLLOCATION = "InstallLocation";
		public const string INSTALLPROPERTY_INSTALLSOURCE = "InstallSource";
		public const string INSTALLPROPERTY_INSTALLDATE = "InstallDate";
		public const string INSTALLPROPERTY_PUBLISHER = "Publisher";
		public const string INSTALLPROPERTY_LOCALPACKAGE = "LocalPackage";
		public const string INSTALLPROPERTY_URLINFOABOUT = "URLInfoAbout";
		public const string INSTALLPROPERTY_URLUPDATEINFO = "URLUpdateInfo";
		public const string INSTALLPROPERTY_VERSIONMINOR = "VersionMinor";
		public const string INSTALLPROPERTY_VERSIONMAJOR = "VersionMajor";
		public const string INSTALLPROPERTY_PRODUCTID = "ProductID";
		public const string INSTALLPROPERTY_REGCOMPANY = "RegCompany";
		public const string INSTALLPROPERTY_REGOWNER = "RegOwner";

		// Product-specific properties
		public const string INSTALLPROPERTY_PRODUCTSTATE = "State";
		public const string INSTALLPROPERTY_UNINSTALLABLE = "Uninstallable";

		// Patch-specific properties
		public const string INSTALLPROPERTY_PATCHSTATE = "State";
		public const string INSTALLPROPERTY_PATCHTYPE = "PatchType";

		// Advertised product-specific properties for installation from .ZAP files
		public const string INSTALLPROPERTY_LUAENABLED = "LUAEnabled";
		public const string INSTALLPROPERTY_DISPLAYNAME = "DisplayName";
		public const string INSTALLPROPERTY_MOREINFOURL = "MoreInfoURL";

		// Available process wide and per-user patch properties for installation
		public const string INSTALLPROPERTY_LASTUSEDSOURCE = "LastUsedSource";
		public const string INSTALLPROPERTY_LASTUSEDTYPE = "LastUsedType";
		public const string INSTALLPROPERTY_MEDIAPACKAGEPATH = "MediaPackagePath";
		public const string INSTALLPROPERTY_DISKPROMPT = "DiskPrompt";
	}
}
