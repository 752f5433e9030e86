/*
 * Works out where proxyoverride.config must be copied and returns that plan as a map from one
 * source file to its destination paths; it copies nothing itself. The install folder is the
 * InstallLocation of the first of two fixed product codes that MsiHelper reports as installed. For
 * a SAASClient install type it also reads the available pods and adds each pod's
 * Configuration\<pod>\proxyoverride.config that does not exist yet. When the install folder lacks
 * the file, the source is a copy extracted from an embedded resource into the temp folder.
 * Otherwise the existing install-folder file is the source for the missing pod copies. Any
 * exception is logged and the map is returned as built so far.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows;

using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NGDeploy.Shared.Helper.Msi;

namespace Melrilix.Pfx.NGDeploy.Client.Common.ProxyResource
{
    public class ProxyOverrideHelper
    {
        public static Dictionary<string, List<string>> GenerateProxyOverrideConfig(Guid productCode)
        {
            // The map holds at most one entry: a source path as the key and its destination list
            // as the value.
            Dictionary<string, List<string>> proxyOverrideConfigDic = new Dictionary<string, List<string>>();
            List<string> destFilePathList = new List<string>();
            string installLocation = String.Empty;
            try
            {
                installLocation = FindInstallLocation();
                AvailablePodsData availablePod = null;
                // A missing IUInsatllType setting makes ToString throw here, and the catch then
                // returns an empty map.
                if (ConfigurationManager.AppSettings["IUInsatllType"].ToString() == "SAASClient")
                {
                    availablePod = AvailablePodHelper.ReadAvailablePodsData();
                }
                // An empty install location leaves the map empty, because no destination can be
                // formed.
                if (!String.IsNullOrEmpty(installLocation))
                {
                    string destForConfig = "proxyoverride.config";
                    string destFilePath = System.IO.Path.Combine(installLocation, destForConfig);
                    string podLoc = System.IO.Path.Combine(installLocation, "Configuration");

                    if (!System.IO.File.Exists(destFilePath))
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog("ProxyOverrideHelper-CopyProxyOverrideConfig", string.Format("The File {0} does not exist", destFilePath));
                        // The path joins the temp folder with the full resource name, which is
                        // where this code expects the extracted file. If extraction failed, the
                        // Exists check below leaves the map empty.
                        string sourceFilePath = Path.Combine(GetProxyOverrideConfig("proxyoverride.config"), "Melrilix.Pfx.NGDeploy.Client.Common.ProxyResource.proxyoverride.config");
                        if (!String.IsNullOrEmpty(sourceFilePath) && System.IO.File.Exists(sourceFilePath))
                        {
                            // The install-folder target comes first in the list, followed by any
                            // pod targets that are missing.
                            destFilePathList.Add(destFilePath);
                            if (availablePod != null)
                            {
                                foreach (var pod in availablePod.AvailablePodList)
                                {
                                    string podDest = System.IO.Path.Combine(podLoc, pod.PodName, destForConfig);
                                    if (!System.IO.File.Exists(podDest))
                                    {
                                        destFilePathList.Add(podDest);
                                    }
                                }
                            }
                            proxyOverrideConfigDic.Add(sourceFilePath, destFilePathList);
                        }
                    }
                    else
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog("ProxyOverrideHelper-CopyProxyOverrideConfig", string.Format("The File {0} already exist", destFilePath));
                        // The install-folder file already exists, so only missing pod copies are
                        // needed, and they are copied from that existing file instead of from the
                        // resource.
                        if (availablePod != null)
                        {
                            foreach (var pod in availablePod.AvailablePodList)
                            {
                                string podDest = System.IO.Path.Combine(podLoc, pod.PodName, destForConfig);
                                if (!System.IO.File.Exists(podDest))
                                {
                                    LogHelper.LogHelperInstance.WriteTraceLog("ProxyOverrideHelper-CopyProxyOverrideConfig", string.Format("The proxy overired File {0} is added for pod", podDest));
                                    destFilePathList.Add(podDest);
                                }
                            }
                        }
                        // When every pod copy already exists, or there are no pods, no entry is
                        // added and the map is returned empty.
                        if (destFilePathList.Count > 0)
                        {
                            proxyOverrideConfigDic.Add(destFilePath, destFilePathList);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("ProxyOverrideHelper-CopyProxyOverrideConfig", ex.ToString());
            }
            return proxyOverrideConfigDic;
        }

        /// <summary>
        /// The first product code is checked before the second; the first one installed supplies
        /// InstallLocation. If neither is installed, the result is an empty string.
        /// </summary>
        private static string FindInstallLocation()
        {
            string installLocation = String.Empty;
            Guid client = new Guid("{E9D7C2E6-0D1A-41A6-A0AE-682ACC721690}");
            Guid pks = new Guid("{3945D7A2-5205-4CF8-AB43-2EB72F5980C3}");
            if (MsiHelper.IsProductInstalled(client))
            {
                installLocation = MsiHelper.GetStringFromProductInfo(client, "InstallLocation");
            }
            else if (MsiHelper.IsProductInstalled(pks))
            {
                installLocation = MsiHelper.GetStringFromProductInfo(pks, "InstallLocation");
            }
            return installLocation;
        }

        /// <summary>
        /// Extracts the embedded proxyoverride.config resource into the temp folder and returns
        /// that folder path, even when extraction throws and the error is only logged.
        /// </summary>
        private static string GetProxyOverrideConfig(string configPath)
        {
            string path = System.IO.Path.GetTempPath();
            try
            {
                string[] resources = { "Melrilix.Pfx.NGDeploy.Client.Common.ProxyResource.proxyoverride.config" };
                ResourceHelper.ExtractResources(path, Assembly.GetExecutingAssembly(), resources);
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("ProxyOverrideHelper-GetProxyOverrideConfig", ex);
            }
            return path;
        }
    }
}
