/*
 * Holds the process-wide pod name and the two OP service endpoint addresses built for it.
 * SetEndpoint looks up the pod for an account, puts it into the URL templates from app settings
 * and stores the results. The file-streaming proxy then reads the stored endpoint each time it
 * builds a client. Until SetEndpoint has run, both endpoints are null.
 */
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Common.Helper;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using System.Configuration;
using System;
using System.ServiceModel;
using Melrilix.Pfx.NGDeploy.Shared.MaintenanceTaskInterface;


namespace Melrilix.Pfx.NgDeploy.Client.OPServerCommon
{
    public class OPPodHelper
    {
        private static OPPodHelper podHelper;        
        private string getSyncServicEndPoint = null;        
        private string getFileStreamingEndPoint = null;        
        private string podName = null;

        /// <summary>
        /// Created on first access and reused after that; there is no reset, so later SetEndpoint
        /// calls overwrite the values on the same instance.
        /// </summary>
        public static OPPodHelper PodHelperInstance
        {
            get
            {
                if (podHelper == null)
                {
                    podHelper = new OPPodHelper();
                }
                return podHelper;
            }
        }

        public string GetSyncServiceEndPoint
        {
            get { return getSyncServicEndPoint; }
            private set { getSyncServicEndPoint = value; }
        }

        public string GetOPFileStreamingEndPoint
        {
            get { return getFileStreamingEndPoint; }
            private set { getFileStreamingEndPoint = value; }
        }

        public string PODName
        {
            get { return podName; }
            private set { podName = value; }
        }

        /// <summary>
        /// Placeholder in both configured URL templates; Replace swaps every occurrence for the pod
        /// name, so a template "svc-{Env_ID}" with pod "p2" becomes "svc-p2".
        /// </summary>
        private string PodToken = "{Env_ID}";

        private OPPodHelper()
        {
             
        }

        /// <summary>
        /// Both app-setting keys must exist, because calling ToString on a missing entry throws.
        /// The flag is never changed, so the result is false in every case.
        /// </summary>
        public bool SetEndpoint(string accountNumber,string currentPod="")
        {
            bool flag = false;
            string syncURL = ConfigurationManager.AppSettings["OPSyncServiceURL"].ToString();
            string fileStreamingURL = ConfigurationManager.AppSettings["OPFileStreamingServiceURL"].ToString();
            LogHelper.LogHelperInstance.WriteTraceLog("PodHelper setpod acc " , accountNumber );
            PODName = GetPODName(accountNumber, currentPod);
            LogHelper.LogHelperInstance.WriteTraceLog("PodHelper setpod name ", PODName);

            GetSyncServiceEndPoint = syncURL.Replace(PodToken, PODName);
            LogHelper.LogHelperInstance.WriteTraceLog("PodHelper setpod GetSyncServiceEndPoint ", GetSyncServiceEndPoint);

            GetOPFileStreamingEndPoint = fileStreamingURL.Replace(PodToken, PODName);
            LogHelper.LogHelperInstance.WriteTraceLog("PodHelper setpod GetSyncServiceEndPoint ", GetOPFileStreamingEndPoint);
            return flag;
        }

        /// <summary>
        /// Any exception from the lookup is logged and swallowed, which leaves an empty name;
        /// Replace then simply removes the token from both URLs.
        /// </summary>
        private string GetPODName(string accountNumber, string currentPod = null)
        {
            string podName = string.Empty;
            try
            {
                podName = IUInfo.GetPodName(accountNumber, currentPod);
                LogHelper.LogHelperInstance.WriteTraceLog("PodHelper GetPODName Pod name ", podName);                
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("PodHelper GetPODName exception ", ex);
            }
            return podName;
        }
    }
}
