/*
 * Downloads a product's plugin archive, unpacks it into a temporary folder under the entry
 * assembly's directory and copies the files into the plugin folder of the updater chosen for the
 * app type. It then asks that updater to register the plugin, and returns the resulting XML or a
 * message text to the remote caller. If any target file is locked by a running application,
 * nothing is copied and a "close the app" message comes back instead. The class also merges the
 * plugin configurations of the Office and Acrobat updaters into one XML string, and hands removal
 * off to the chosen updater. Only the update path uses executeDir, as the parent of its temporary
 * folders.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using Melrilix.Pfx.OfficeAddin.PluginUpdaterService.Common;
using System.Reflection;
using Melrilix.Pfx.OfficeAddin.PluginUpdaterService.OfficePluginProxy;
using System.Xml.Linq;
using System.Configuration;
using System.Globalization;
using SevenZip;

namespace Melrilix.Pfx.OfficeAddin.PluginUpdaterService
{
    /// <summary>
    /// The remote object of IPC implementation.
    /// </summary>
    internal class IPCService : MarshalByRefObject, IIPCServiceInterface
    {
        /// <summary>Path of location where current assembly.</summary>
        private string executeDir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
        /// <summary>Name of IPC instance.</summary>
        public static string InstanceName = "ConfigManager_{212C4C3F-DE58-49dd-AD4D-33CAF9C9114E}";

        /// <summary>
        /// Gets the release version of next generation.
        /// </summary>
        /// <returns>Release version of next generation.</returns>
        internal static string GetNextgenVersion()
        {
            // A missing setting yields an empty string, so the download call never gets null for
            // the version.
            return ConfigurationManager.AppSettings["HelpAboutReleaseVersion"] ?? string.Empty;
        }

        /// <summary>
        /// Updates the office plug in.
        /// </summary>
        /// <param name="productGuid">The product GUID.</param>
        /// <param name="appType">Type of the app.</param>
        /// <param name="supportedVersion">The supported version.</param>
        /// <param name="isOpInstall">if set to <c>true</c> [is op install].</param>
        /// <returns>Result of install plug in.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public string UpdateOfficePlugIn(Guid productGuid, string appType, string supportedVersion, bool isOpInstall)
        {
            XElement plugins = null;

            // This call sits outside the try below, so an exception from the factory reaches the
            // remote caller instead of becoming a message.
            IPluginUpdater pluginsUpdater = PluginUpdaterFactory.GetPluginUpdater(appType);
            try
            {
                #region Copy files to Plugin Forlder

                // A fresh GUID as the folder name keeps each call's extraction separate from other
                // calls.
                string targePath = Path.Combine(this.executeDir, Guid.NewGuid().ToString());

                bool isAppActived = false;
                string fileFolder = null;

                byte[] inputBinaries = null;

                OfficePlugIn officePlugIn = new OfficePlugIn();
                try
                {
                    // Enum.Parse is case-sensitive, and an unknown name throws ArgumentException,
                    // which the outer catch turns into the returned message.
                    inputBinaries = officePlugIn.Download_V2(
                        productGuid,
                        (AppType)Enum.Parse(typeof(AppType), appType),
                        (SupportedVersion)Enum.Parse(typeof(SupportedVersion), supportedVersion),
                        IPCService.GetNextgenVersion());
                }
                finally
                {
                    // Disposing in finally releases the proxy even when the download throws.
                    if (officePlugIn != null)
                    {
                        officePlugIn.Dispose();
                    }
                }

                // With no download the folder is never created, so the GetFiles call below throws
                // and the outer catch returns that message.
                if (inputBinaries != null)
                {
                    Directory.CreateDirectory(targePath);
                    using (MemoryStream memoryStream = new MemoryStream(inputBinaries))
                    {
                        SevenZipExtractor zip = new SevenZipExtractor(memoryStream);
                        zip.ExtractArchive(targePath);
                    }
                }

                //Get files Binary from ZipFile.
                string[] files = Directory.GetFiles(targePath, "*.*", SearchOption.AllDirectories);
                foreach (string file in files)
                {
                    // The path relative to the temp folder is rebuilt under the plugin folder;
                    // e.g. temp "C:\svc\abc" and file "C:\svc\abc\sub\x.dll" give "\sub\x.dll",
                    // trimmed to "sub\x.dll", then combined with PluginsFolder.
                    fileFolder = Path.Combine(pluginsUpdater.PluginsFolder, file.Substring(targePath.Length).Trim(new char[] { '\\', Path.DirectorySeparatorChar }));

                    if (!string.IsNullOrEmpty(fileFolder))
                    {
                        //if the opener is opened, must close before
                        if (File.Exists(fileFolder))
                        {
                            // Only files that already exist at the target are tested, and the scan
                            // stops at the first locked one.
                            if (this.CheckFileInUse(fileFolder))
                            {
                                isAppActived = true;
                                break;
                            }
                        }
                    }
                }

                //check app is actived before upload
                if (isAppActived)
                {
                    // This path bypasses the copy block's finally, so the temp folder has to be
                    // deleted here before returning.
                    Directory.Delete(targePath, true);
                    // The comparison ignores case, so "adobeacrobat" also selects "Adobe Acrobat";
                    // every other app type is reported as "Office".
                    string appName = appType.Equals(Melrilix.Pfx.OfficeAddin.PluginUpdaterService.OfficePluginProxy.AppType.AdobeAcrobat.ToString(), StringComparison.CurrentCultureIgnoreCase) ? "Adobe Acrobat" : "Office";
                    return string.Format(CultureInfo.CurrentCulture,
                        Document.Ui.Resources.OfficeAddin.UpdateService_Msg_CloasAppBeforeUploadPlugin,
                        appName);
                }
                else
                {
                    try
                    {
                        //move to plugin folder
                        foreach (string file in files)
                        {
                            fileFolder = Path.Combine(pluginsUpdater.PluginsFolder, file.Substring(targePath.Length).Trim(new char[] { '\\', Path.DirectorySeparatorChar }));
                            if (!Directory.Exists(Path.GetDirectoryName(fileFolder)))
                            {
                                Directory.CreateDirectory(Path.GetDirectoryName(fileFolder));
                            }
                            // Existing files are overwritten; if a later copy fails, the files
                            // already copied stay in the plugin folder.
                            File.Copy(file, fileFolder, true);
                        }
                    }
                    catch (Exception exception)
                    {
                        // A copy failure returns the formatted message and skips UpdatePlugin,
                        // while the finally still removes the temp folder.
                        return string.Format(CultureInfo.CurrentCulture,
                               Document.Ui.Resources.OfficeAddin.UpdateService_Msg_errorWhileUpdatingPlugins,
                               exception.Message);
                    }
                    finally
                    {
                        //delete tem folder
                        Directory.Delete(targePath, true);
                    }
                }


                #endregion

                // Registration runs only after every extracted file has been copied.
                plugins = pluginsUpdater.UpdatePlugin(productGuid, appType, supportedVersion, isOpInstall);
            }
            catch (Exception e)
            {
                // Any failure inside the try becomes the returned string, so callers must tell
                // messages from XML themselves.
                return e.Message;
            }

            return plugins.ToString();
        }

        /// <summary>
        /// Check file in use
        /// </summary>
        /// <param name="filePath">File path</param>
        /// <returns>Use result</returns>
        private bool CheckFileInUse(string filePath)
        {
            try
            {
                // Opening with ReadWrite and FileShare.None fails while another process holds the
                // file, and the empty block closes it at once.
                using (File.Open(filePath,
                    FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                { }
            }
            catch (IOException)
            {
                // Only IOException counts as "in use"; other exceptions, such as access denial,
                // propagate to the outer catch of UpdateOfficePlugIn.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the office addin config.
        /// </summary>
        /// <returns>The OfficeAddin Config.</returns>
        [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes")]
        public string GetOfficeAddinConfig()
        {
            // "Products" is the root that gathers grouped entries from both updaters.
            XElement addinSettings = new XElement("Products");
            XElement OfficeAddins = new MsOfficeUpdater().GetPluginConfig();
            if (OfficeAddins != null)
            {
                // Every child element's Key attribute is read, so a child without Key throws a
                // NullReferenceException here.
                var allProds = from addin in OfficeAddins.Elements()
                               select addin.Attribute("Key").Value;
                foreach (var prodName in allProds.Distinct())
                {
                    XElement prodSetting = new XElement("Product", new XAttribute("Key", prodName));
                    // The children of all elements that share a key are merged under one Product;
                    // e.g. two entries with Key "A" give one Product "A" holding both sets of
                    // children.
                    prodSetting.Add(from elem in OfficeAddins.Elements()
                                    where elem.Attribute("Key").Value == prodName
                                    select elem.Elements());
                    addinSettings.Add(prodSetting);
                }
            }
            // Acrobat groups are appended after the Office ones, and Distinct works per source, so
            // a key present in both yields two Product elements.
            OfficeAddins = new AdobeAcrobatUpdater().GetPluginConfig();
            if (OfficeAddins != null)
            {
                var allProds = from addin in OfficeAddins.Elements()
                               select addin.Attribute("Key").Value;
                foreach (var prodName in allProds.Distinct())
                {
                    XElement prodSetting = new XElement("Product", new XAttribute("Key", prodName));
                    prodSetting.Add(from elem in OfficeAddins.Elements()
                                    where elem.Attribute("Key").Value == prodName
                                    select elem.Elements());
                    addinSettings.Add(prodSetting);
                }
            }
            return addinSettings.ToString();
        }

        /// <summary>
        /// Remove office plug in.
        /// </summary>
        /// <param name="productKey">The product guid.</param>
        /// <param name="appType">Type of the app.</param>
        /// <returns>Remove result.</returns>
        public string RemoveOfficePlugIn(string productKey, string appType)
        {
            // The factory picks the updater from the app type string, and that updater alone
            // produces the removal result.
            IPluginUpdater pluginUpdater = PluginUpdaterFactory.GetPluginUpdater(appType);
            return pluginUpdater.RemovePlugin(productKey, appType);
        }
    }
}
