/*
 * Runs after setup has copied the add-in files, using the folder passed in the PFXTargetDir
 * parameter. It loads the shell's XML configuration and works out an authentication server address
 * from its service endpoints. It appends two appSettings entries and saves the result as the
 * configuration of four add-in assemblies, then points the updater service's settings at that
 * folder and at the update server URL. It also copies a PDF plug-in into the reader's plug_ins
 * folder, found through the registry, and starts the updater service. Uninstall deletes those four
 * copies and the plug-in, then clears the cached credentials.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Configuration.Install;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Xml.Linq;
using Melrilix.Pfx.OfficeAddin.Core.Library.Authentication;
using Microsoft.Win32;

namespace OfficeAddinFrameworkInstaller
{
    /// <summary>
    /// Installer class to update the smart client configuration file
    /// </summary>
    [RunInstaller(true)]
    public class FrameworkConfigurationInstaller : Installer
    {
        #region Constructor

        public FrameworkConfigurationInstaller()
        {
            InitializeComponent();
        }

        #endregion

        #region Install/Uninstall

        /// <summary>
        /// On install add the required configuration setting to the framework's configuration
        /// file.
        /// </summary>
        /// <param name="savedState"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        protected override void OnAfterInstall(IDictionary savedState)
        {
            base.OnAfterInstall(savedState);
            try
            {
                // Every other path in this method is built from this folder, so the shell
                // configuration must already be in the same folder as the add-in.
                string smartClientFolder = Context.Parameters["PFXTargetDir"];

                string smartClientConfigPath = Path.Combine(smartClientFolder, "MELRILIX.CommonUIFramework.Shell.exe.config");

                if (!File.Exists(smartClientConfigPath))
                {
                    throw new InstallException("Smart client configuration file not found in the installed folder. Ensure whether you installing the office addin to the same folder as smart client folder");
                }

                // Only this in-memory document is changed, and it is saved under other names, so
                // the shell's own configuration file on disk is left as it was.
                XDocument scConfiguration = XDocument.Load(smartClientConfigPath);
                string ssoUrl = string.Empty;
                foreach (var endPoint in scConfiguration.Root.Element("system.serviceModel").Element("client").Elements("endpoint"))
                {
                    var name = endPoint.Attribute("name");
                    if (name != null && name.Value == "SSOClient")
                    {
                        Uri ssoURL = new Uri(endPoint.Attribute("address").Value);
                        ssoUrl = ssoURL.GetLeftPart(UriPartial.Authority);
                    }
                }

                // The update server URL is read from the shell configuration before anything is
                // added to it. It is null when no entry has that key, and an add element without a
                // key or value attribute throws, which the outer catch wraps.
                var updateServerURL = scConfiguration.Root.Element("appSettings").Elements("add")
                    .Where(e => e.Attribute("key").Value == "PfxOfficeAddInUpdateServerUrl")
                    .Select(e => e.Attribute("value").Value)
                    .FirstOrDefault();


                // When no endpoint is named SSOClient, the authority of the first endpoint is used
                // instead. First() throws when the client section has no endpoints.
                if (string.IsNullOrEmpty(ssoUrl))
                {
                    var endPoint = scConfiguration.Root.Element("system.serviceModel").Element("client").Elements("endpoint").First();
                    Uri ssoURL = new Uri(endPoint.Attribute("address").Value);
                    ssoUrl = ssoURL.GetLeftPart(UriPartial.Authority);
                }

                // Both entries are appended to whatever appSettings the shell already has, so each
                // add-in configuration holds the shell's settings plus these two keys.
                scConfiguration.Root.Element("appSettings").Add(
                    new XElement("add",
                        new XAttribute("key", "TpiAuthenticationServer"),
                        new XAttribute("value", ssoUrl)));

                scConfiguration.Root.Element("appSettings").Add(
                    new XElement("add",
                        new XAttribute("key", "InstalationType"),
                        new XAttribute("value", "1")));

                // The same document, including the two added keys, is written out four times, once
                // per Office application add-in assembly. OnBeforeUninstall deletes these same
                // four file names.
                scConfiguration.Save(Path.Combine(smartClientFolder, "Melrilix.Pfx.OfficeAddin.Core.Excel.dll.config"));
                scConfiguration.Save(Path.Combine(smartClientFolder, "Melrilix.Pfx.OfficeAddin.Core.Outlook.dll.config"));
                scConfiguration.Save(Path.Combine(smartClientFolder, "Melrilix.Pfx.OfficeAddin.Core.PowerPoint.dll.config"));
                scConfiguration.Save(Path.Combine(smartClientFolder, "Melrilix.Pfx.OfficeAddin.Core.Word.dll.config"));

                string updateServiceConfigPath = Path.Combine(smartClientFolder, "Melrilix.Pfx.OfficeAddin.PluginUpdaterService.exe.config");

                // The updater service configuration is optional; without it the service settings
                // are skipped and the install continues.
                if (File.Exists(updateServiceConfigPath))
                {
                    var exeConfigurationFileMap = new ExeConfigurationFileMap
                    {
                        ExeConfigFilename = updateServiceConfigPath
                    };


                    // The System.Configuration API is used for appSettings: "7zLocation" is
                    // overwritten if present and added otherwise, so it always ends up pointing at
                    // the install folder.
                    var serviceConfiguration = ConfigurationManager.OpenMappedExeConfiguration(exeConfigurationFileMap, ConfigurationUserLevel.None);
                    if (serviceConfiguration.AppSettings.Settings.AllKeys.Contains<string>("7zLocation"))
                    {
                        serviceConfiguration.AppSettings.Settings["7zLocation"].Value = smartClientFolder;
                    }
                    else
                    {
                        serviceConfiguration.AppSettings.Settings.Add("7zLocation", smartClientFolder);
                    }

                    serviceConfiguration.Save();

                    
                    // The file is reloaded only after serviceConfiguration.Save(). Loading it
                    // earlier and saving it afterwards would overwrite the "7zLocation" change.
                    XDocument updateServerConfig = XDocument.Load(updateServiceConfigPath);
                    if (updateServerURL != null)
                    {
                        // Only the first setting element under the updater's Settings section is
                        // changed, and only when the shell configuration had an update server URL.
                        // A missing element in this chain throws and fails the install.
                        updateServerConfig.Root.Element("applicationSettings")
                            .Element("Melrilix.Pfx.OfficeAddin.PluginUpdaterService.Properties.Settings")
                            .Element("setting")
                            .Element("value").Value = updateServerURL;
                    }
                    
                    updateServerConfig.Save(updateServiceConfigPath);
                }

                // A missing Acrobat registration or plug-ins folder throws from
                // GetAdobePluginsFolder. This inner catch swallows that, and any copy error, so
                // the rest of the install goes on.
                try
                {
                    string acrobatPlugin = @"Melrilix.Pfx.Document.AcrobatPlugin.api";
                    string acrobatPluginLocation = Path.Combine(GetAdobePluginsFolder(), acrobatPlugin);
                    string newAcrobatPlugin = Path.Combine(smartClientFolder, acrobatPlugin);
                    // The overwrite flag replaces a plug-in already in the plug_ins folder.
                    File.Copy(newAcrobatPlugin, acrobatPluginLocation, true);
                }
                catch
                {
                    // This is throw when PDF plugin is not installed on system.
                }

                try
                {
                    ServiceController updaterService = null;
                    string serviceName = "PluginUpdaterService";
                    updaterService = new ServiceController(serviceName);

                    // Start is requested only from the Stopped state; a running or pending service
                    // is left alone, and the call does not wait for it to reach Running.
                    if (updaterService.Status == ServiceControllerStatus.Stopped)
                    {
                        updaterService.Start();
                    }
                }
                catch
                {
                    // If service is not installed or cannot be started.
                }
            }
            catch (Exception exception)
            {
                // Every failure not swallowed above reaches setup as a single InstallException,
                // with the original exception kept as the inner exception.
                throw new InstallException("An error occured while adding configuration for Office Plugin Framework", exception);
            }
        }

        /// <summary>
        /// Before uninstall delete the configuration file 
        /// </summary>
        /// <param name="savedState"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        protected override void OnBeforeUninstall(IDictionary savedState)
        {
            // Unlike install, there is no outer try here, so an invalid or missing PFXTargetDir
            // throws out of uninstall. File.Delete does not throw when a file is simply absent.
            base.OnBeforeUninstall(savedState);

            string smartClientFolder = Context.Parameters["PFXTargetDir"];

            File.Delete(Path.Combine(smartClientFolder, "Melrilix.Pfx.OfficeAddin.Core.Excel.dll.config"));
            File.Delete(Path.Combine(smartClientFolder, "Melrilix.Pfx.OfficeAddin.Core.Outlook.dll.config"));
            File.Delete(Path.Combine(smartClientFolder, "Melrilix.Pfx.OfficeAddin.Core.PowerPoint.dll.config"));
            File.Delete(Path.Combine(smartClientFolder, "Melrilix.Pfx.OfficeAddin.Core.Word.dll.config"));


            try
            {
                string acrobatPlugin = @"Melrilix.Pfx.Document.AcrobatPlugin.api";
                string acrobatPluginLocation = Path.Combine(GetAdobePluginsFolder(), acrobatPlugin);

                if (File.Exists(acrobatPluginLocation))
                {
                    File.Delete(acrobatPluginLocation);
                }
            }
            catch
            {
                // This is throw when PDF plugin is not installed on system.
            }

            try
            {
                // Credential clearing is done last and its failure is ignored, so it cannot stop
                // the uninstall.
                OfficeAddinCredentialCache.ClearCredentialCache();
            }
            catch
            {
                // If credentails cache is not deleted correctly.
            }
        }

        /// <summary>
        /// Returns the plug_ins folder of the first Acrobat version, in descending number order,
        /// whose InstallPath folder exists. Throws ApplicationException when Acrobat is not
        /// registered or no candidate matches.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes")]
        private string GetAdobePluginsFolder()
        {
            RegistryKey key;
            string acroVersion;
            List<string> acrobatVersions = new List<string>();
            double dVer;

            // An empty suffix opens the root product key, whose subkey names are the installed
            // version numbers.
            key = GetAdobeKey(string.Empty);
            if (key == null)
            {
                throw new ApplicationException("Adobe Acrobat is not installed in this workstation.");
            }

            foreach (string subKeyName in key.GetSubKeyNames())
            {
                dVer = 0;
                // A name such as "11.0" parses to 11 and is kept. A name that is not a number
                // leaves dVer at 0 and is skipped, and so is "0".
                Double.TryParse(subKeyName, out dVer);
                if (dVer != 0)
                {
                    acrobatVersions.Add(subKeyName);
                }
            }

            // Newest first by number, so "11.0" is tried before "9.0".
            acrobatVersions = acrobatVersions.OrderByDescending(v => Double.Parse(v)).ToList();

            foreach (string version in acrobatVersions)
            {
                // The leading backslash is needed because GetAdobeKey appends this text directly
                // to its base path.
                key = GetAdobeKey(@"\" + version);
                if (key != null)
                {
                    RegistryKey installKey = GetAdobeKey(@"\" + version + @"\InstallPath");
                    if (installKey != null)
                    {
                        // GetValue(string.Empty) reads the key's default value, which holds the
                        // install folder.
                        object install = installKey.GetValue(string.Empty);
                        if (install != null)
                        {
                            string folder = Path.Combine(install.ToString(), @"plug_ins");
                            if (Directory.Exists(folder))
                            {
                                acroVersion = folder;
                                return acroVersion;
                            }
                        }
                    }
                }
            }

            throw new ApplicationException("Adobe Acrobat is not installed in this workstation.");
        }

        /// <summary>
        /// Returns the opened subkey, or null when the path does not exist, since OpenSubKey
        /// returns null for a missing key. On a 64-bit system it opens the 64-bit view and goes
        /// explicitly through Wow6432Node, where 32-bit applications are registered; on a 32-bit
        /// system it uses the plain SOFTWARE path.
        /// </summary>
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


        #endregion

        #region IDisposable Method

        /// <summary>
        /// Disposes the designer container created in InitializeComponent before the base Installer
        /// is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion


        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

    }
}
