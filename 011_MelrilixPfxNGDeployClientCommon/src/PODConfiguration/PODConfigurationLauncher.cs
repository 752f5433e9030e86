using System;
using System.Collections.Generic;
using System.IO;
using Melrilix.Pfx.NGDeploy.Shared.Helper;

namespace Melrilix.Pfx.NGDeploy.Client.Common.PODConfiguration
{
    /// <summary>
    /// Points the installed products' config files at a pod: the pod token ({Env_ID}) and, when
    /// the pod changes, any other available pod name are replaced with the new pod's name.
    /// </summary>
    public static class PODConfigurationLauncher
    {
        /// <summary>
        /// Rewrites each existing file of the list; files restored by a repair hold only the token.
        /// Returns false when a file cannot be rewritten.
        /// </summary>
        public static bool UpdatePod(List<string> filePathList, string token, string newValue, AvailablePodsData availablePods, bool isRepair)
        {
            try
            {
                foreach (string filePath in filePathList)
                {
                    if (!File.Exists(filePath))
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog("PODConfigurationLauncher.UpdatePod", "File not found : " + filePath);
                        continue;
                    }
                    string text = File.ReadAllText(filePath);
                    string updated = text.Replace(token, newValue);
                    if (!isRepair && availablePods != null && availablePods.AvailablePodList != null)
                    {
                        foreach (AvailablePod pod in availablePods.AvailablePodList)
                        {
                            if (!string.IsNullOrEmpty(pod.PodName) && pod.PodName != newValue)
                            {
                                updated = updated.Replace(pod.PodName, newValue);
                            }
                        }
                    }
                    if (updated != text)
                    {
                        File.WriteAllText(filePath, updated);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("PODConfigurationLauncher.UpdatePod", ex);
                return false;
            }
        }
    }
}
