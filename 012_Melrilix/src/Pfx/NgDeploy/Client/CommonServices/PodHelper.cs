using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Common.Helper;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.LaunchDarkly;
using System;
using System.Collections.Generic;
using System.Configuration;
using static System.Environment;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    /// <summary>
    /// helper to read tyk config and helps to work on pod endpoints
    /// </summary>
    public class PodHelper
    {
       

        private static string podz001 = "z001";

        /// <summary>
        /// instance of the pod helper
        /// </summary>
        public static PodHelper PodHelperInstance
        {
            get
            {
                if (podHelper == null)
                {
                    podHelper = new PodHelper();
                }
                return podHelper;
            }
        }
        private string getClientCoreEndPoint;
        /// <summary>
        /// clientcoreendpoint
        /// </summary>
        public string GetClientCoreEndPoint
        {
            get { return getClientCoreEndPoint; }
            private set { getClientCoreEndPoint = value; }
        }


        private string getServerMaintenanceEndPoint;
        /// <summary>
        /// servermaintenanceendpoint
        /// </summary>
        public string GetServerMaintenanceEndPoint
        {
            get { return getServerMaintenanceEndPoint; }
            private set { getServerMaintenanceEndPoint = value; }
        }


        private string getFileStreamingEndPoint;

        /// <summary>
        /// filestreamingendpoint
        /// </summary>
        public string GetFileStreamingEndPoint
        {

            get { return getFileStreamingEndPoint; }
            private set { getFileStreamingEndPoint = value; }
        }


        private string podName;

        /// <summary>
        /// podname
        /// </summary>
        public string PODName
        {
            get { return podName; }
            private set { podName = value; }
        }

        /// <summary>
        /// pod token
        /// </summary>
        public string PODToken
        {
            get { return PodToken; }
        }

        /// <summary>
        /// check if Tyk feature is enabled
        /// </summary>
        /// <returns></returns>
        public static bool IsTykFeatureEnabled()
        {
            // The LaunchDarkly flag takes priority; the IsTykFeatureEnabled setting only counts
            // when it parses as true.
            if (LaunchDarklyClientProvider.GetFlagValue())
                return true;
            bool isEnabled;
            return bool.TryParse(System.Configuration.ConfigurationManager.AppSettings["IsTykFeatureEnabled"], out isEnabled) && isEnabled;
        }

        private static string typPodName = "tyk001";
        private static PodHelper podHelper;
        /// <summary>
        /// This placeholder in the configured URLs is replaced by the pod name.
        /// </summary>
        private string PodToken = "{Env_ID}";

        private PodHelper()
        {

        }


        /// <summary>
        /// Set endpoint: either with env string replacement or with Environment RFD config /
        /// </summary>
        /// <param name="accountNumber"></param>
        /// <param name="currentPod"></param>
        /// <returns></returns>
        public bool SetEndpoint(string accountNumber, string currentPod = "")
        {
            bool returnValue = false;

            var rawClientCoreUrl = System.Configuration.ConfigurationManager.AppSettings["ClientCoreUrl"].ToString();
            var rawServerMaintenanceUrl = System.Configuration.ConfigurationManager.AppSettings["ServerMaintenanceUrl"].ToString();
            var rawFileStreamingUrl = System.Configuration.ConfigurationManager.AppSettings["FileStreamingUrl"].ToString();
            var isLocalInstall = System.Configuration.ConfigurationManager.AppSettings["IsLocalInstall"].ToString();
            var isTykFeatureEnabled = IsTykFeatureEnabled();
            LogHelper.LogHelperInstance.WriteTraceLog("isTykFeatureEnabled", isTykFeatureEnabled.ToString()); 
            //On request of Support team for Debugging 
            if (isLocalInstall == "true")
            {
                GetClientCoreEndPoint = rawClientCoreUrl;
                GetFileStreamingEndPoint = rawFileStreamingUrl;
                GetServerMaintenanceEndPoint = rawServerMaintenanceUrl;
                return returnValue;
            }

            PODName = GetPODName(accountNumber, currentPod);

            // Only pod z001 with the feature on uses the embedded table, looked up with currentPod
            // or "tyk001" when none is given; any key missing from the table falls back to token
            // replacement.
            if (isTykFeatureEnabled && PODName.Equals(podz001))
            {
                LogHelper.LogHelperInstance.WriteTraceLog("Tyk Feature Enabled ", isTykFeatureEnabled.ToString());
                currentPod = String.IsNullOrWhiteSpace(currentPod) ? typPodName : currentPod;
                    var urlValues = ReadAllValuesForEnv(GetEnvironmentKey(currentPod));

                GetClientCoreEndPoint = urlValues.ContainsKey("ClientCoreUrl") ? urlValues["ClientCoreUrl"] : rawClientCoreUrl.Replace(PodToken, PODName);
                GetFileStreamingEndPoint = urlValues.ContainsKey("FileStreamingUrl") ? urlValues["FileStreamingUrl"] : rawFileStreamingUrl.Replace(PodToken, PODName);
                GetServerMaintenanceEndPoint = urlValues.ContainsKey("ServerMaintenanceUrl") ? urlValues["ServerMaintenanceUrl"] : rawServerMaintenanceUrl.Replace(PodToken, PODName);


            }
            else
            {
                GetClientCoreEndPoint = rawClientCoreUrl.Replace(PodToken, PODName);
                GetFileStreamingEndPoint = rawFileStreamingUrl.Replace(PodToken, PODName);
                GetServerMaintenanceEndPoint = rawServerMaintenanceUrl.Replace(PodToken, PODName);
            }

            return returnValue;
        }


        /// <summary>
        /// The machine-level MELRILIX_INSTALL_ENVIRONMENTKEY variable wins; otherwise a non-blank
        /// pod name gives "prod", and a blank one gives "local".
        /// </summary>
        public static string GetEnvironmentKey(string podName)
        {
            //get environment
            string environment = GetEnvironmentVariable("MELRILIX_INSTALL_ENVIRONMENTKEY", EnvironmentVariableTarget.Machine);
            LogHelper.LogHelperInstance.WriteTraceLog("environment found", environment);
            if (!String.IsNullOrWhiteSpace(environment))
            {
                //we have an environment from RFD
                return environment;
            }
            else
            {
                if (!String.IsNullOrWhiteSpace(podName))
                {
                    //no RFD but a overwriting pod name is given return prod
                    return "prod";
                }
                else
                {
                    //local machine
                    return "local";
                }
            }
        }

        /// <summary>
        /// Reads all &lt;Key&gt; nodes from an embedded XML file and returns
        /// a dictionary of {KeyName -> EnvValue} for the requested environment.
        /// </summary>
        /// <param name="envName">Environment name (i.e. "prod" | "stage"|"dev"|"Local")</param>
        /// <returns>Dictionary mapping Key name to the value for the selected environment</returns>
        public static Dictionary<string, string> ReadAllValuesForEnv(string envName = "prod")
        {
            // Env names are compared case-sensitively in the XPath, even though the result keys
            // ignore case.
            if (string.IsNullOrWhiteSpace(envName))
                throw new ArgumentException("envName cannot be null or empty.", nameof(envName));

            // load xml document containing all tyk basepath details
            var xmlDocument = LoadXmlDocument("Melrilix.Pfx.NgDeploy.Client.CommonServices.tykconfigAgent.xml");
            LogHelper.LogHelperInstance.WriteTraceLog("Read tyk file allvaluesforenv:", envName);



            // setup Key:ValueEnv dictionary with @KeyName:@EnvValue AND case switched - this way case does not matter
            var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            LogHelper.LogHelperInstance.WriteTraceLog("read tyk file allvaluesforenv after", result.Keys.ToString());
            var keyNodes = xmlDocument.SelectNodes("/Config/Keys/Key");
            if (keyNodes == null)
                return result;

            foreach (XmlNode key in keyNodes)
            {
                var nameAttribute = key.Attributes?["name"];

                // check if we have Keys with Key.name attribute AND Key values are set for @envName
                if (nameAttribute != null &&
                    !string.IsNullOrWhiteSpace(nameAttribute.Value))
                {
                    var keyName = nameAttribute.Value.Trim();

                    // Find the Value for the specific environment
                    string selector = $"Env[@name='{envName}']";
                    var valueNode = key.SelectSingleNode(selector);
                    
                    if (valueNode != null)
                    {
                        var valueStr = valueNode.InnerText.Trim();
                        // Always write through the indexer so duplicates overwrite
                        result[keyName] = valueStr;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// load xml embedded resource
        /// </summary>
        /// <param name="resourceName">name to be loaded</param>
        /// <param name="assembly">assembly holding the resource; the executing assembly when null</param>
        /// <returns></returns>
        static XmlDocument LoadXmlDocument(string resourceName, Assembly assembly = null)
        {
            assembly = assembly ?? Assembly.GetExecutingAssembly();
            using (var stream = assembly.GetManifestResourceStream(resourceName))
            {
                // A null stream means the resource name does not match the assembly's manifest
                // name.
                if (stream == null)
                {
                    throw new FileNotFoundException(
                        $"Embedded resource not found: {resourceName}{Environment.NewLine}" +
                        $"Tip: Check Build Action = Embedded Resource and verify the name via GetManifestResourceNames().");
                }

                var xmlDocumentObj = new XmlDocument
                {
                    // Defensive: block external DTD/entity resolution (mitigates XXE)
                    XmlResolver = null
                };

                // Safe because we only read from the embedded resource stream
                xmlDocumentObj.Load(stream);
                LogHelper.LogHelperInstance.WriteTraceLog("read tyk file return doc", xmlDocumentObj.InnerXml.ToString());

                return xmlDocumentObj;
            }
        }


        /// <summary>
        /// read pod name
        /// </summary>
        /// <param name="accountNumber"></param>
        /// <param name="currentPod"></param>
        /// <returns></returns>
        private string GetPODName(string accountNumber, string currentPod)
        {
            // Any failure is logged and an empty pod name is returned, so the URLs then get the
            // token replaced with an empty string.
            string retVal = string.Empty;
            try
            {
                if (SystemTrayHelper.SystemTrayHelperInstance.DownloadMode)
                {
                    LogHelper.LogHelperInstance.WriteTraceLog("PodHelper GetPODName DownloadMode ", accountNumber);
                    // In download mode the account number itself is used as the pod name, except
                    // for "ibm", which gives an empty name.
                    if (accountNumber != "ibm")
                    {
                        retVal = accountNumber;
                        LogHelper.LogHelperInstance.WriteTraceLog("PodHelper GetPODName DownloadMode pod name ", PODName);
                    }
                }
                else
                    retVal = IUInfo.GetPodName(accountNumber, currentPod);
                LogHelper.LogHelperInstance.WriteTraceLog("PodHelper GetPODName Pod name ", retVal);
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("PodHelper GetPODName exception ", ex);
            }
            return retVal;
        }

        /// <summary>
        /// Injection code to inject endpoint values
        /// </summary>
        /// <param name="xmlFile"></param>
        /// <param name="nodepath"></param>
        /// <param name="nodevalue"></param>
        /// <returns></returns>
        public static bool InjectBootStrapperFile(string xmlFile, string nodepath, string nodevalue)
        {
            XmlDocument bootstrapperDoc = new XmlDocument();
            bootstrapperDoc.XmlResolver = null;
            bootstrapperDoc.Load(xmlFile);
            XmlNode root = bootstrapperDoc.DocumentElement;
            if (root != null)
            {
                XmlNode pollOptions = root.SelectSingleNode(nodepath);
                if (pollOptions != null && pollOptions is XmlElement)
                {
                    XmlElement configServiceUrl = (XmlElement)pollOptions;
                    if (configServiceUrl != null)
                    {
                        configServiceUrl.InnerText = nodevalue;
                    }
                }

            }
            bootstrapperDoc.Save(xmlFile);
            return true;
        }


    }
}
