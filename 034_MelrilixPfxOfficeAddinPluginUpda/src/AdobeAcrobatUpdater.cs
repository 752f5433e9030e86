using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Linq;
using Melrilix.Pfx.OfficeAddin.PluginUpdaterService.OfficePluginProxy;
using System.Diagnostics;
using System.Runtime.InteropServices;

using Microsoft.Win32;
using System.Diagnostics.CodeAnalysis;
using Melrilix.Document.Ui.Resources;
using System.Globalization;

namespace Melrilix.Pfx.OfficeAddin.PluginUpdaterService
{
    using OfficeAddin = Melrilix.Document.Ui.Resources.OfficeAddin;

    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
    public class AdobeAcrobatUpdater : IPluginUpdater
    {
        [Obsolete("Use the PluginsFolder property instead.")]
        private string pluginsFolder;

        private string pluginFileName = "Melrilix.Pfx.Document.AcrobatPlugin.api";
        private string configFileName = "Melrilix.Pfx.Document.AcrobatPlugin.config";

        public string PluginsFolder
        {
            get
            {
                if (pluginsFolder == null)
                {
                    pluginsFolder = GetPluginsFolder();
                }

                return pluginsFolder;
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes")]
        public XElement GetPluginConfig()
        {
            using (RegistryKey adobeVersionKey = GetAdobeKey(string.Empty))
            {
                if (adobeVersionKey == null)
                {
                    return null;
                }

                List<string> versions = new List<string>();

                foreach (string version in adobeVersionKey.GetSubKeyNames())
                {
                    double versionValue = 0;
                    double.TryParse(version, NumberStyles.Any, CultureInfo.InvariantCulture, out versionValue);
                    if (versionValue != 0)
                    {
                        versions.Add(version);
                    }
                }

                versions = versions.OrderByDescending(v => double.Parse(v, NumberStyles.Any, CultureInfo.InvariantCulture)).ToList();

                foreach (string version in versions)
                {
                    RegistryKey versionKey = GetAdobeKey("\\" + version);
                    if (versionKey != null)
                    {
                        RegistryKey installPathKey = GetAdobeKey("\\" + version + "\\InstallPath");
                        if (installPathKey != null)
                        {
                            object installPath = installPathKey.GetValue(string.Empty);
                            if (installPath != null)
                            {
                                string pluginsPath = Path.Combine(installPath.ToString(), "plug_ins");
                                if (Directory.Exists(pluginsPath))
                                {
                                    string pluginFilePath = Path.Combine(pluginsPath, pluginFileName);
                                    if (File.Exists(pluginFilePath))
                                    {
                                        FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(pluginFilePath);
                                        string appVersion = fileVersionInfo.FileVersion ?? "0.0";
                                        var installedDate = new FileInfo(pluginFilePath).LastWriteTime;
                                        return new XElement("Products",
                                            new XElement("Product", new XAttribute("Key", "Document"), new XElement("AppType",
                                                                                                                    new XAttribute("Type", OfficePluginProxy.AppType.AdobeAcrobat.ToString()),
                                                                                                                    new XAttribute("adobeacrobatversion", appVersion),
                                                                                                                    new XAttribute("installeddate", installedDate),
                                                                                                                    new XElement("SupportedVersions", new XElement("SupportedVersion",
                                                                                                                                                                        OfficePluginProxy.SupportedVersion.AdobeAcrobat.ToString())))),
                                            new XElement("Product", new XAttribute("Key", "DocumentOP"), new XElement("AppType",
                                                                                                                        new XAttribute("Type", OfficePluginProxy.AppType.AdobeAcrobat.ToString()),
                                                                                                                        new XAttribute("adobeacrobatversion", appVersion),
                                                                                                                        new XAttribute("installeddate", installedDate),
                                                                                                                        new XElement("SupportedVersions", new XElement("SupportedVersion",
                                                                                                                                                                        OfficePluginProxy.SupportedVersion.AdobeAcrobat.ToString())))),
                                            new XElement("Product", new XAttribute("Key", "CanadianMELRILIXDocument"), new XElement("AppType",
                                                                                                                        new XAttribute("Type", OfficePluginProxy.AppType.AdobeAcrobat.ToString()),
                                                                                                                        new XAttribute("adobeacrobatversion", appVersion),
                                                                                                                        new XAttribute("installeddate", installedDate),
                                                                                                                        new XElement("SupportedVersions", new XElement("SupportedVersion",
                                                                                                                                                                        OfficePluginProxy.SupportedVersion.AdobeAcrobat.ToString())))));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes")]
        public string RemovePlugin(string productKey, string appType)
        {
            try
            {
                string pluginFilePath = Path.Combine(PluginsFolder, pluginFileName);
                if (!File.Exists(pluginFilePath))
                {
                    return string.Empty;
                }

                if (CheckFileInUse(pluginFilePath))
                {
                    return OfficeAddin.UpdateService_Msg_CloseAdobeAppAndUnInstall;
                }

                File.Delete(pluginFilePath);

                DeleteConfigFile();
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

            return string.Empty;
        }

        private bool CheckFileInUse(string filePath)
        {
            // check if file is in use
            try
            {
                using (File.Open(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                }

                var processes = Process.GetProcessesByName("acrobat");
                if (processes != null && processes.Count() > 0)
                {
                    return true;
                }
            }
            catch (IOException)
            {
                return true;
            }

            return false;
        }

        [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes")]
        private string GetPluginsFolder()
        {
            RegistryKey adobeVersionKey = GetAdobeKey(string.Empty);
            if (adobeVersionKey == null)
            {
                throw new ApplicationException(OfficeAddin.UpdateService_Msg_AcrobatNotInstalledThisWorkstation);
            }

            List<string> versions = new List<string>();

            foreach (string version in adobeVersionKey.GetSubKeyNames())
            {
                double versionValue = 0;
                double.TryParse(version, NumberStyles.Any, CultureInfo.InvariantCulture, out versionValue);
                if (versionValue != 0)
                {
                    versions.Add(version);
                }
            }

            versions = versions.OrderByDescending(v => double.Parse(v, NumberStyles.Any, CultureInfo.InvariantCulture)).ToList();

            foreach (string version in versions)
            {
                RegistryKey versionKey = GetAdobeKey("\\" + version);
                if (versionKey != null)
                {
                    RegistryKey installPathKey = GetAdobeKey("\\" + version + "\\InstallPath");
                    if (installPathKey != null)
                    {
                        object installPath = installPathKey.GetValue(string.Empty);
                        if (installPath != null)
                        {
                            string pluginsPath = Path.Combine(installPath.ToString(), "plug_ins");
                            if (Directory.Exists(pluginsPath))
                            {
                                return pluginsPath;
                            }
                        }
                    }
                }
            }

            throw new ApplicationException(OfficeAddin.UpdateService_Msg_AcrobatNotInstalledThisWorkstation);
        }

        public XElement UpdatePlugin(Guid productGuid, string appType, string supportedVersion, bool isOpInstall)
        {
            string assemblyLoc = Path.Combine(PluginsFolder, pluginFileName);
            FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(assemblyLoc);
            string appVersion = fileVersionInfo.FileVersion;

            try
            {
                CopyConfigFile(isOpInstall);
            }
            catch
            {
            }

            XElement retElm = new XElement("AppInstalled", new XAttribute("InstalledDate", new FileInfo(assemblyLoc).LastWriteTime), new XAttribute("InstalledVersion", appVersion));

            return retElm;
        }

        private void CopyConfigFile(bool isOpInstall)
        {
            string configFilePath = Path.Combine(PluginsFolder, configFileName);
            string configFileContent = "<?xml version=\"1.0\" encoding=\"utf-8\"?><document><opinstall>{0}</opinstall></document>";

            DeleteConfigFile();

            if (File.Exists(configFilePath))
            {
                return;
            }

            using (StreamWriter writer = File.CreateText(configFilePath))
            {
                writer.Write(string.Format(CultureInfo.CurrentCulture, configFileContent, isOpInstall.ToString(CultureInfo.CurrentCulture)));
            }
        }

        private void DeleteConfigFile()
        {
            string configFilePath = Path.Combine(PluginsFolder, configFileName);
            if (File.Exists(configFilePath))
            {
                try
                {
                    File.Delete(configFilePath);
                }
                catch
                {
                }
            }
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
        private RegistryKey GetAdobeKey(string subKey)
        {
            if (subKey == null)
            {
                return null;
            }

            RegistryKey key = null;
            if (Environment.Is64BitOperatingSystem)
            {
                key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);

                key = key.OpenSubKey(@"SOFTWARE\Wow6432Node\Adobe\Adobe Acrobat" + subKey);
            }
            else
            {
                key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);

                key = key.OpenSubKey(@"SOFTWARE\Adobe\Adobe Acrobat" + subKey);
            }

            return key;
        }
    }
}
