using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Melrilix.Document.Ui.Resources;
using Melrilix.Pfx.OfficeAddin.PluginUpdaterService.OfficePluginProxy;
using System.Diagnostics.CodeAnalysis;

namespace Melrilix.Pfx.OfficeAddin.PluginUpdaterService
{
	using OfficeAddin = Melrilix.Document.Ui.Resources.OfficeAddin;

	public class MsOfficeUpdater : IPluginUpdater
	{
		public string PluginsFolder
		{
			get { return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location); }
		}

		private string officeConfigFile = "Melrilix.Pfx.OfficeAddin.config";

		[SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes")]
		public XElement GetPluginConfig()
		{
			XElement officeConfig = null;

			string executeDir = PluginsFolder;
			if (!File.Exists(Path.Combine(executeDir, officeConfigFile))) { throw new ApplicationException(OfficeAddin.UpdateService_Msg_OfficeAddinConfigFilenotExist); }

			XDocument xmlDoc = XDocument.Load(Path.Combine(executeDir, officeConfigFile));
			if (xmlDoc.Element("configuration") != null && xmlDoc.Element("configuration").Element("addinconfig") != null)
			{
				XElement addinConfig = xmlDoc.Element("configuration").Element("addinconfig");
				XElement framewrok = (addinConfig.Element("framework") == null) ? new XElement("framework") : addinConfig.Element("framework");
				XElement word = (addinConfig.Element("word") == null) ? new XElement("word") : addinConfig.Element("word");
				XElement excel = (addinConfig.Element("excel") == null) ? new XElement("excel") : addinConfig.Element("excel");
				XElement outlook = (addinConfig.Element("outlook") == null) ? new XElement("outlook") : addinConfig.Element("outlook");
				XElement powerpoint = (addinConfig.Element("powerpoint") == null) ? new XElement("powerpoint") : addinConfig.Element("powerpoint");

				officeConfig = new XElement("Products",
				framewrok.Elements().Select(addin => GetAddInInfo(addin, "framework", executeDir)).Union(
				word.Elements().Select(addin => GetAddInInfo(addin, "word", executeDir)).Union(
				excel.Elements().Select(addin => GetAddInInfo(addin, "excel", executeDir))).Union(
				outlook.Elements().Select(addin => GetAddInInfo(addin, "outlook", executeDir))).Union(
				powerpoint.Elements().Select(addin => GetAddInInfo(addin, "powerpoint", executeDir)))).OrderBy(e => e.Attribute("Key").Value));
			}

			return officeConfig;
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		[SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo")]
		[SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes")]
		public string RemovePlugin(string productKey, string appType)
		{
			try
			{
				var configFilename = Path.Combine(PluginsFolder, officeConfigFile);
				if (!File.Exists(configFilename)){throw new ApplicationException(OfficeAddin.UpdateService_Msg_OfficeAddinConfigFilenotExist);}

				var xmlDoc = XDocument.Load(configFilename);
				var configuration = xmlDoc.Element("configuration") == null ? new XElement("configuration") : xmlDoc.Element("configuration");
				var addinConfig = configuration.Element("addinconfig") == null ? new XElement("addinconfig") : configuration.Element("addinconfig");
				var addinElem = addinConfig.Element(appType.ToLower());
				if (addinElem == null || addinElem.Elements().Count() == 0)
				{
				    //Addin install not found in the file.
				    return string.Empty;
				}
				
				//Remove the Addin
				addinElem.Elements().Where(e => e.Attribute("key").Value == productKey).Remove();
				
				xmlDoc.Save(configFilename);
			}
			catch (Exception ex)
			{
				return ex.Message;
			}

			return string.Empty;
		}

		private XElement GetAddInInfo(XElement addin, string appType, string filePath)
		{
			if(appType.Equals("framework", StringComparison.CurrentCultureIgnoreCase))
			{
				appType = "word";
			}

			string assemblyLoc = Path.Combine(filePath, addin.Attribute("assembly").Value.ToString());
			FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(assemblyLoc);
			string appVersion = fileVersionInfo.FileVersion;
			XElement productElm = new XElement("Product", new XAttribute("Key", addin.Attribute("key").Value),
						new XElement("AppType", new XAttribute("Type", appType), 
														new XAttribute(appType +"version", appVersion),
														new XAttribute("installeddate", new FileInfo(Path.Combine(filePath, addin.Attribute("assembly").Value.ToString())).LastWriteTime),
														 new XElement("SupportedVersions", addin.Attribute("supportedversion").Value.Split(',').Select(str => new XElement("SupportedVersion", str)))));

			return productElm;
		}

		[SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo")]
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
		[SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes")]
		[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
		public XElement UpdatePlugin(Guid productGuid, string appType, string supportedVersion, bool isOpInstall)
		{
			XElement retElm = null;
			string executeDir = Path.Combine(PluginsFolder, officeConfigFile);

            OfficePlugIn objOfficePlugIn = new OfficePlugIn();
            string productInfotxt = objOfficePlugIn.GetProductByProductGuid_V2(productGuid, IPCService.GetNextgenVersion());
			XDocument response = XDocument.Parse(productInfotxt);
			if (response.Element("Products") != null && response.Element("Products").Elements("Product") != null && response.Element("Products").Elements("Product").Count() > 0)
			{
				var selectedProds = response.Element("Products").Elements("Product").Where(e => e.Element("AppType").Value == appType);
				if (selectedProds != null && selectedProds.Elements().Count() > 0)
				{
					foreach (XElement prod in selectedProds)
					{
						XElement addinElm = GetAddinConfigElement(prod);

						string assemblyLoc = Path.Combine(PluginsFolder, addinElm.Attribute("assembly").Value.ToString());
						FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(assemblyLoc);
						string appVersion = fileVersionInfo.FileVersion;

						retElm = new XElement("AppInstalled", new XAttribute("InstalledDate", new FileInfo(assemblyLoc).LastWriteTime), new XAttribute("InstalledVersion", appVersion));

						if (!File.Exists(executeDir)){throw new ApplicationException(OfficeAddin.UpdateService_Msg_OfficeAddinConfigFilenotExist);}

						//Read the config file for add-ins
						XDocument xmlDoc = XDocument.Load(executeDir);
						XElement configuration = (xmlDoc.Element("configuration") == null) ? new XElement("configuration") : xmlDoc.Element("configuration");
						XElement addinConfig = (configuration.Element("addinconfig") == null) ? new XElement("addinconfig") : configuration.Element("addinconfig");
						XElement addinElem = (addinConfig.Element(appType.ToLower()) == null) ? new XElement(appType.ToLower()) : addinConfig.Element(appType.ToLower());

						InjectAddinInfo(addinElem, addinElm);

						if (addinElem.Parent == null ){addinConfig.Add(addinElem);}
						if (addinConfig.Parent == null){configuration.Add(addinConfig);}

						xmlDoc.Save(executeDir);
					}
				}
			}

			return retElm;
		}

		private XElement GetAddinConfigElement(XElement prod)
		{
			XElement addinElm = new XElement("addin", new XAttribute("key", prod.Element("Key").Value), new XAttribute("assembly", prod.Element("Assembly").Value), new XAttribute("supportedversion", prod.Element("SupportedVersion").Value));

			return addinElm;
		}

		private void InjectAddinInfo(XElement addinElem, XElement addin)
		{
			if (addinElem.Elements().Count() > 0)
			{
				var selectedAddin = addinElem.Elements().Where(e => e.Attribute("key").Value == addin.Attribute("key").Value);
				if (selectedAddin.Count() > 0){selectedAddin.Remove();}
			}
			addinElem.Add(addin);
		}
	}
}
