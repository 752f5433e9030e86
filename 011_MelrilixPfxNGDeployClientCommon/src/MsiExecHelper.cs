/*
 * Runs Windows Installer (msiexec) and patch-side helper executables to install, uninstall and
 * repair products and patches, and reports each result as a boolean, sometimes with a
 * semicolon-delimited error message. InstallPatch is the main path. It reads
 * AdditionalPayloadProcessingMetadata.xml next to the patch and runs the PREINSTALL executables
 * and folder operations. It then applies the .msp silently and runs POSTINSTALL, plus
 * product-level steps for the last patch, and rolls back recorded executables when a step fails.
 * The six-argument UninstallPatch replays rollback and install contexts from the same metadata and
 * then asks a named-pipe WCF service to restart listed services. Static fields carry the install
 * location and a plugin flag from InstallPatch into the helpers it calls. Every XML step reloads
 * the metadata file from disk.
 */
using Melrilix.Pfx.NGDeploy.Client.Common.Helper;
using Melrilix.Pfx.NGDeploy.Shared;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NGDeploy.Shared.Helper.Msi;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.XPath;

namespace Melrilix.Pfx.NGDeploy.Client.Common
{
    /// <summary>
    /// Instances hold per-call state (ProductGuid and the rollback list). The install location and
    /// the plugin flag are static, so InstallPatch calls on different instances share and overwrite
    /// those two values.
    /// </summary>
    public class MsiExecHelper
    {
        /// <summary>
        /// InstallPatch sets this on every call. ExecuteAdditionalOperation reads it only when
        /// Windows Installer reports no InstallLocation for the product. Because it is static, the
        /// most recent InstallPatch call on any instance decides the fallback.
        /// </summary>
        private static string _productInstallLocation = string.Empty;
            
        #region Public Methods

        // When kbsync is updated using msi windows installer, it initiates a different msiexec process which is exposed to Integration. 
        //Hence need to expose it to Staging so that APF.BP will run control is handed back to Staging
        public static bool rebootRequired = false;
        /// <summary>
        /// Assigned from InstallPatch's productGuid argument. When a failed POSTINSTALL step
        /// uninstalls the patch, ExecuteAdditionalPayload uses this field, not its own productGuid
        /// parameter. On an instance where InstallPatch has not run, it is Guid.Empty.
        /// </summary>
        private Guid ProductGuid = Guid.Empty;
        /// <summary>
        /// Holds the executables that ran successfully and are marked IsRollbackRequired in the
        /// current context. ExecuteAdditionalPayload and ExecuteRestartServices replace it with a
        /// new list on each call, so it never spans two contexts.
        /// </summary>
        private List<XmlNode> xmlRollbackRequiredList = new List<XmlNode>();
        /// <summary>
        /// Read from appSettings once, when the type is first used. RestartService uses it as the
        /// named-pipe endpoint address.
        /// </summary>
        private static readonly string UpdateWcfServiceEndpointAddress = System.Configuration.ConfigurationManager.AppSettings["IUUpdateServiceURL"];
        /// <summary>
        /// Copied from InstallPatch's last argument. When false, ExecuteAdditionalPayloadArtifact
        /// skips the one executable name it tests first and reports that entry as succeeded.
        /// </summary>
        private static bool updateOfficeFrameworkPlugin = false;
        public MsiExecHelper()
        {
            // Each instance makes sure the log folder exists before an msiexec /L*v command writes
            // into it. CreateDirectory also creates missing parent folders, such as the temp
            // folder on the system drive.
            if (!Directory.Exists(Fields._logFolderPath))
            {
                Directory.CreateDirectory(Fields._logFolderPath);
            }
        }

        // Windows Installer exit codes defined here!
        // For a complete list visit: http://msdn.microsoft.com/en-us/library/windows/desktop/aa368542(v=vs.85).aspx
        public enum MsiExitCodes
        {
            /// <summary>
            /// Only Success, FatalInstallFailureError and RebootRequiredSuccessError are compared
            /// against in this class. The other members are not referenced here.
            /// </summary>
            Success = 0,
            InvalidDataError = 13,
            InvalidParameterError = 87,
            CallNotImplementedError = 120,
            ApplicationHelpBlockedError = 1259,
            InstallServiceFailureError = 1601,
            UserExitError = 1602,
            FatalInstallFailureError = 1603,
            InstallSuspendedError = 1604,
            UnknownProductError = 1605,
            UnknownFeatureError = 1606,
            UnknownComponentError = 1607,
            UnknownPropertyError = 1608,
            InvalidHandleStateError = 1609,
            BadConfigurationError = 1610,
            IndexAbsentError = 1611,
            InstallSourceAbsentError = 1612,
            WrongInstallPackageVersionError = 1613,
            ProductUninstalledError = 1614,
            BadQuerySyntaxError = 1615,
            InvalidFieldError = 1616,
            InstallInProgressError = 1618,
            InstallPackageOpenError = 1619,
            InstallPackageInvalidError = 1620,
            InstallUIError = 1621,
            InstallLogError = 1622,
            InstallLanguageUnsupportedError = 1623,
            InstallTransformError = 1624,
            InstallPackageRejectedError = 1625,
            FunctionNotCalledError = 1626,
            FunctionFailedError = 1627,
            InvalidTableError = 1628,
            DatatypeMismatchError = 1629,
            UnsupportedTypeError = 1630,
            CreateFailedError = 1631,
            InstallTempUnwritableError = 1632,
            InstallPlatformUnsupportedError = 1633,
            InstallNotusedError = 1634,
            PatchPackageOpenFailedError = 1635,
            PatchPackageInvalidError = 1636,
            PatchPackageUnsupportedError = 1637,
            ProductVersionError = 1638,
            InvalidCommandLineError = 1639,
            RemoteInstallDisallowedError = 1640,
            RebootSuccessInitiatedError = 1641,
            PatchTargetNotFoundError = 1642,
            PatchPackageRejectedError = 1643,
            InstallTransformRejectedError = 1644,
            /// <summary>
            /// InstallPatch, ExecuteAdditionalPayloadArtifact and the six-argument UninstallPatch
            /// treat this as success. The other uninstall and repair methods accept only Success,
            /// so they return false for it.
            /// </summary>
            RebootRequiredSuccessError = 3010
        }

        /// <summary>
        /// Method to execute msiexec.exe file with specified arguments
        /// </summary>
        /// <param name="args">msiexec command line Arguments</param>
        /// <returns>exitcode</returns>
        private int RunProcessCommand(string args)
        {
            // Every patch install and uninstall goes through here. It starts msiexec by name
            // through the shell and blocks the calling thread until the process exits. Unlike
            // ExecuteUninstallRepairCommand, it sets no runas verb and catches nothing, so an
            // exception from Start reaches the caller.
            Process proc = new Process();
            string path = "MsiExec.exe";

            // ProcessStartInfo passes args as one command-line string. The quotes callers put
            // around patch and log paths are what keep paths containing spaces together.
            proc.StartInfo = new ProcessStartInfo(path, args);
            proc.StartInfo.CreateNoWindow = true;
            proc.StartInfo.UseShellExecute = true;

            proc.Start();
            // The loop body is empty. It polls WaitForExit in one-second slices until the process
            // ends, which has the same result as a single untimed wait.
            do { }
            while (!proc.WaitForExit(1000));
            int exitcode = proc.ExitCode;
            LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.RunProcessCommand", string.Format("EXECUTED MSP AND THE EXIT CODE IS {0}", exitcode.ToString()));

            return exitcode;
        }

        /// <summary>
        /// Method to install the MSP patch on a CSC machine
        /// </summary>
        /// <param name="args"></param>
        /// <returns>exitcode</returns>
        /// <historyLog>
        /// 17-01-2014 - fixed the code to handle flag for clean up
        /// </historyLog>
        private int InstallMSP(string args)
        {
            int exitcode;
            int counter = 0;

            // Example: a first run that returns 3010 records a pending reboot and returns 3010. A
            // first run that returns 1603 is rerun once, and whatever the second run returns is
            // passed back.
            exitcode = RunProcessCommand(args);

            if (exitcode == (int)MsiExitCodes.RebootRequiredSuccessError)
            {
                RebootInfo rebootInfo = null;
                // The reboot flag is written to isolated storage so it outlives this process. An
                // existing RebootInfo is reused so its other values are kept; a new one is created
                // only when none can be read.
                rebootInfo = RebootInfo.ReadRebootInfoFromIsolatedStorage();
                if (rebootInfo == null)
                    rebootInfo = new RebootInfo();

                rebootInfo.PromptReboot = true;
                RebootInfo.WriteRebootInfoToIsolatedStorage(rebootInfo);
            }

            // counter starts at 0 on every call, so a FatalInstallFailureError always leads to
            // exactly one rerun. The rerun's code skips the reboot-info step above, so a 3010 from
            // the second run is not recorded there.
            if (exitcode == (int)MsiExitCodes.FatalInstallFailureError)
            {
                counter++;
                if (counter == 1)
                {
                    //Retry issue MSP file installed. Run again. If it REALLY failed this time, 
                    //so be it and accept the error message that is returned.
                    exitcode = RunProcessCommand(args);
                }
            }
            return exitcode;
        }

        /// <summary>
        /// Method to Install Patch
        /// </summary>
        /// <returns></returns>
        /// <param name="patchPath"></param>
        /// <param name="productGuid"></param>
        public bool InstallPatch(string patchPath, Guid productGuid, bool isLastPatch, string productInstallLocation, ref string errorMessage, bool updateOfficeframeworkPlugin)
        {
            string methodName = "InstallPatch";
            // Both static values are set first because ExecuteAdditionalPayloadArtifact and
            // ExecuteAdditionalOperation read them while the payload steps run.
            updateOfficeFrameworkPlugin = updateOfficeframeworkPlugin;
            bool isInstallPatchSuccess = false;
            _productInstallLocation = productInstallLocation;
            // This step only logs which configured applications are running; it does not stop the
            // install. It runs outside the try block, so an exception from it, such as one caused
            // by a missing setting, reaches this method's caller instead of becoming a false
            // result.
            CheckForApplicationRunning();
            // Terminates running processes that match the configured name prefixes before any
            // payload or msiexec step starts. Like the check above, it runs outside the try block.
            KillMELRILIXProcessesInUse();

            int exitcode = 0;
            ProductGuid = productGuid;
            // The metadata file, the helper executables and the .msp are all looked up in the
            // patch file's own directory.
            string patchDirectoryPath = Path.GetDirectoryName(patchPath);
            string patchFileName = Path.GetFileName(patchPath);

            string additionalProcessMetadataFilePath = Path.Combine(patchDirectoryPath, "AdditionalPayloadProcessingMetadata.xml");

            try
            {
                // When the metadata file is absent, nothing is installed. The else branch only
                // logs, isInstallPatchSuccess stays false, and the method returns false.
                if (File.Exists(additionalProcessMetadataFilePath))
                {
                    // create an AdditionalProductUpdateProcessor to read the additional update xml file
                    AdditionalProductUpdateProcessor processor = new AdditionalProductUpdateProcessor(productGuid, patchPath);

                    // "Execute" the processor to figure out if this product will require an update at all
                    if (processor.Execute() && processor.DoesProductNeedRegularUpdate)
                    {
                        // The steps run in this order: PREINSTALL payload, msiexec patch,
                        // POSTINSTALL payload, then PRODUCTLEVELINSTALL for the last patch only. A
                        // false from any step skips the later ones, and the method returns false.
                        if (ExecuteAdditionalPayload(patchDirectoryPath, Fields.PREINSTALL_COMMAND, productGuid, ref errorMessage))
                        {
                            // The timestamp uses a 12-hour clock with an AM/PM suffix, giving
                            // names like InstallPatch-<patch
                            // file>-<year-month-day_hour-minute-second-PM>.log.
                            string logFile = Path.Combine(Fields._logFolderPath, String.Format("InstallPatch-{0}-{1:yyyy-MM-dd_hh-mm-ss-tt}.log", patchFileName, DateTime.Now));

                            // Applies the .msp silently (/qn) with a verbose log and no automatic
                            // restart. REINSTALL=ALL with REINSTALLMODE=omus reinstalls every
                            // feature and replaces missing or older files. It also rewrites
                            // machine and user registry entries and reinstalls shortcuts.
                            string args = "/p \"" + patchPath + "\" /norestart REINSTALL=ALL REINSTALLMODE=omus   /qn /L*v \"" + logFile + "\"";

                            exitcode = InstallMSP(args);

                            if (exitcode == (int)MsiExitCodes.Success || exitcode == (int)MsiExitCodes.RebootRequiredSuccessError)
                            {
                                if (exitcode == (int)MsiExitCodes.RebootRequiredSuccessError)
                                {
                                    // Written at machine scope, so it is kept in the registry and
                                    // visible to processes started later. This is separate from
                                    // the RebootInfo flag that InstallMSP stored.
                                    System.Environment.SetEnvironmentVariable("MELRILIX-REBOOT-REQUIRED", "true", EnvironmentVariableTarget.Machine);
                                }

                                // If POSTINSTALL fails, ExecuteAdditionalPayload first rolls back
                                // its own recorded executables and uninstalls the just-applied
                                // patch, then returns false here.
                                if (ExecuteAdditionalPayload(patchDirectoryPath, Fields.POSTINSTALL_COMMAND, productGuid, ref errorMessage))
                                {
                                    //Run Product Level Install COmmand 
                                    if (isLastPatch)
                                    {
                                        if (ExecuteAdditionalPayload(patchDirectoryPath, Fields.PRODUCT_LEVEL_INSTALL_COMMAND, productGuid, ref errorMessage))
                                        {
                                            LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.InstallPatch", "Successfully installed patch <patchPath>: " + patchPath);
                                            isInstallPatchSuccess = true;
                                        }
                                        else {
                                            isInstallPatchSuccess = false;
                                        }
                                    }
                                    else
                                    {
                                        LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.InstallPatch", "Successfully installed patch <patchPath>: " + patchPath);
                                        isInstallPatchSuccess = true;
                                    }
                                }
                                else
                                {
                                    isInstallPatchSuccess = false;
                                }

                                // A reboot-required exit code counts as success only when the
                                // post-install and product-level steps above succeeded. errorMessage
                                // is then overwritten with the install error text and code 3010,
                                // so callers get true together with a non-empty message.
                                if (exitcode == (int)MsiExitCodes.RebootRequiredSuccessError && isInstallPatchSuccess)
                                {
                                    isInstallPatchSuccess = true;
                                    errorMessage = "InstallError;An error occurred during the install of the update - error code:;"
                                         + exitcode.ToString();
                                }
                            }
                            else
                            {
                                // After a failed msiexec run, the PREINSTALLROLLBACK context from
                                // the metadata runs and its result is ignored. errorMessage is
                                // then overwritten with the install error. Example: code 1603
                                // gives InstallError;An error occurred during the install of the
                                // update - error code:;1603.
                                ExecuteAdditionalPayload(patchDirectoryPath, Fields.PREINSTALL_ROLLBACK_COMMAND, productGuid, ref errorMessage);
                                errorMessage = "InstallError;An error occurred during the install of the update - error code:;"
                                       + exitcode.ToString();
                                isInstallPatchSuccess = false;
                            }
                        }
                        else
                        {
                            isInstallPatchSuccess = false;
                        }
                    }
                    else if (!processor.DoesProductNeedRegularUpdate)
                    {
                        // no regular process needed. mark as success and exit
                        LogHelper.LogHelperInstance.WriteTraceLog(string.Format("{0} - {1}", GetType().ToString(),
                           methodName), string.Format("Product does not need a regular MSP Update"));
                        isInstallPatchSuccess = true;
                    }
                    else
                    {
                        // something bad happened...
                        throw new ApplicationException(string.Format("EXCEPTION in {0} : AdditionalProductUpdateProcessor EXECUTE Failed", methodName));
                    }
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("InstallPatch", "Additional Payload XML file does not exist. Executing Pre-Install batch files.");
                }
            }
            catch (Exception ex)
            {
                // Any exception from the steps above ends here as a false result. That includes
                // XML load errors inside ExecuteAdditionalPayload and the processor failure thrown
                // above. errorMessage keeps whatever a step last wrote.
                LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.InstallPatch", "InstallPatch failed. " + ex.Message);
                isInstallPatchSuccess = false;
            }
            return isInstallPatchSuccess;
        }

        /// <summary>
        /// Runs one context (for example PREINSTALL) of the metadata file. For each Executable
        /// under /Product/&lt;context&gt;, it runs the folder operations, then the executable with
        /// its Arguments, and records the executable for rollback when marked. Returns true when
        /// the context element is missing or all executables succeed. On failure it runs the
        /// matching rollback executables and returns false.
        /// </summary>
        private bool ExecuteAdditionalPayload(string patchDirectoryPath, string installContext, Guid productGuid, ref string errorMessage)
        {
            XmlDocument additionalProcesessingXmlDocument = new XmlDocument();
            string additionalProcessMetadataFilePath = Path.Combine(patchDirectoryPath, "AdditionalPayloadProcessingMetadata.xml");
            // The file is read twice: as an XPathDocument for the IsRollbackRequired lookups and
            // as an XmlDocument for node selection and argument edits. The XmlDocument is never
            // saved, so the [Culture] edits below exist only for this call.
            XPathDocument additionalProcesessingXPathDocument = new XPathDocument(additionalProcessMetadataFilePath);
            XPathNavigator additionalProcessingXPathNavigator = additionalProcesessingXPathDocument.CreateNavigator();
            additionalProcesessingXmlDocument.Load(additionalProcessMetadataFilePath);

            XmlElement root = additionalProcesessingXmlDocument.DocumentElement;

            // installContext is inserted into the XPath as is, so element names must match the
            // constants exactly, including case. For example, POSTUNINSTALL_ROLLBACK_COMMAND
            // selects /Product/PostUninstallRollback.
            XmlNode productConfigInstallContext = root.SelectSingleNode("/Product/" + installContext);
            LogHelper.LogHelperInstance.WriteAuditLog("ExecuteAdditionalPayload", "Current Context: " + installContext);
            if (productConfigInstallContext != null)
            {
                XmlNodeList xmlExecutableNodeList = root.SelectNodes(@"/Product/" + installContext + "/Executable");
                XmlNodeList xmlOperationNodeList = root.SelectNodes(@"/Product/" + installContext + "/AdditionalOperation/Operation");

                // Starting a fresh list here means a failure in this context cannot roll back
                // executables recorded by an earlier context.
                xmlRollbackRequiredList = new List<XmlNode>();

                if (xmlExecutableNodeList != null)
                {
                    bool successFlag = true;
                    LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.ExecuteAdditionalPayload: " + installContext, "Number of Executables found: " + xmlExecutableNodeList.Count.ToString());
                    // Operations are inside this loop, so they run once per executable. With two
                    // Executable elements and three Operation elements, the operations run six
                    // times; with no Executable elements, they do not run at all.
                    foreach (XmlNode xmlExecutableNode in xmlExecutableNodeList)
                    {
                        StringBuilder argumentsToPass = new StringBuilder(string.Empty);
                        if (xmlExecutableNode.HasChildNodes)
                        {
                            
                            //Code added to get the culture name from config file and pass it as an argument through the Upgrade installer cmd
                            XmlNodeList argumentsNodeList = xmlExecutableNode.SelectNodes("Arguments");
                            if (argumentsNodeList != null)
                            {
                                foreach (XmlNode argumentNode in argumentsNodeList)
                                {
                                    // A [Culture] token is resolved from the client agent
                                    // configuration. For en-CA, the whole argument text becomes
                                    // the culture name. For any other value, only the token is
                                    // replaced: /lang:[Culture] with fr-FR becomes /lang:fr-FR.
                                    if (!string.IsNullOrEmpty(argumentNode.InnerText) && argumentNode.InnerText.Contains("[Culture]"))
                                    {
                                        string cultureName = this.ReadCultureFromClientAgentConfig();
                                        if (cultureName == "en-CA")
                                        {
                                            argumentNode.InnerText = cultureName;
                                        }
                                        else
                                        {
                                            //for Canada and other languages
                                            argumentNode.InnerText = argumentNode.InnerText.Replace("[Culture]", cultureName);
                                        }

                                    }

                                    // Each argument is prefixed with a space, so two Arguments
                                    // elements a and b produce " a b". The leading space becomes
                                    // part of the process argument string.
                                    argumentsToPass.AppendFormat("{0}{1}", " ", argumentNode.InnerText);
                                }
                            }
                        }

                        if (xmlOperationNodeList != null)
                        {
                            foreach (XmlNode xmlOperationNode in xmlOperationNodeList)
                            {
                                // Each Operation needs Name, Destination, OperationType and
                                // OperationContext attributes. If one is missing, the indexer
                                // returns null and the .Value access throws, and the exception
                                // leaves this method.
                                if (ExecuteAdditionalOperation(patchDirectoryPath, xmlOperationNode.Attributes["Name"].Value, xmlOperationNode.Attributes["Destination"].Value, xmlOperationNode.Attributes["OperationType"].Value, xmlOperationNode.Attributes["OperationContext"].Value, productGuid))
                                {
                                    successFlag = true;
                                }
                                else
                                {
                                    // An operation failure stops the remaining operations for this
                                    // executable, but the executable itself still runs below.
                                    successFlag = false;
                                    LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.ExecuteAdditionalPayload: " + installContext, installContext + " executable " + patchDirectoryPath + @"\" + xmlExecutableNode.Attributes["Name"].Value + " failed installing in " + installContext + " Patch process. " + errorMessage);
                                    break;
                                }
                            }
                        }

                        // The executable runs from the patch directory. On success it is recorded
                        // for rollback only when its IsRollbackRequired child says true. A failure
                        // ends the loop, so later executables do not run.
                        if (ExecuteAdditionalPayloadArtifact(patchDirectoryPath, xmlExecutableNode.Attributes["Name"].Value, argumentsToPass.ToString(), ref errorMessage))
                        {
                            if (IsRollbackRequired(xmlExecutableNode, installContext, additionalProcessingXPathNavigator))
                            {
                                xmlRollbackRequiredList.Add(xmlExecutableNode);
                                LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.ExecuteAdditionalPayload: " + installContext, installContext + " executable " + patchDirectoryPath + @"\" + xmlExecutableNode.Attributes["Name"].Value + " successfully installed in " + installContext + " Patch process. Rollback action required.");
                            }
                            else
                            {
                                LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.ExecuteAdditionalPayload: " + installContext, installContext + " executable " + patchDirectoryPath + @"\" + xmlExecutableNode.Attributes["Name"].Value + " successfully installed in " + installContext + " Patch process. No Rollback action required.");
                            }
                        }
                        else
                        {
                            successFlag = false;
                            LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.ExecuteAdditionalPayload: " + installContext, installContext + " executable " + patchDirectoryPath + @"\" + xmlExecutableNode.Attributes["Name"].Value + " failed installing in " + installContext + " Patch process. " + errorMessage);
                            break;
                        }
                    }
                    if (successFlag == false)
                    {
                        // Rollback runs the recorded executables in the order they were added, not
                        // reversed. Their outcomes reach only the log and errorMessage.
                        foreach (XmlNode rollbackxmlExecutableNode in xmlRollbackRequiredList)
                        {
                            ExecuteRollback(rollbackxmlExecutableNode, additionalProcessingXPathNavigator, installContext, patchDirectoryPath, ref errorMessage);
                        }
                        // Only the POSTINSTALL context, compared ignoring case, also uninstalls
                        // the patch. The patch GUID comes from the .msp found in the patch
                        // directory, and the product comes from the ProductGuid field.
                        if (installContext.Equals("POSTINSTALL", StringComparison.InvariantCultureIgnoreCase))
                        {
                            Guid patchGuid = GetPatchGuid(patchDirectoryPath);
                            UninstallPatch(patchGuid, ProductGuid);
                        }


                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Uses the same metadata lookup as ExecuteAdditionalPayload, but only the context's
        /// Service elements are acted on; the Executable and Operation lists are selected and never
        /// run. Returns true when the context is missing or lists no services.
        /// </summary>
        private bool ExecuteRestartServices(string patchDirectoryPath, string installContext, Guid productGuid, ref string errorMessage)
        {
            XmlDocument additionalProcesessingXmlDocument = new XmlDocument();
            string additionalProcessMetadataFilePath = Path.Combine(patchDirectoryPath, "AdditionalPayloadProcessingMetadata.xml");
            XPathDocument additionalProcesessingXPathDocument = new XPathDocument(additionalProcessMetadataFilePath);
            XPathNavigator additionalProcessingXPathNavigator = additionalProcesessingXPathDocument.CreateNavigator();
            additionalProcesessingXmlDocument.Load(additionalProcessMetadataFilePath);

            XmlElement root = additionalProcesessingXmlDocument.DocumentElement;

            XmlNode productConfigInstallContext = root.SelectSingleNode("/Product/" + installContext);
            LogHelper.LogHelperInstance.WriteAuditLog("ExecuteAdditionalPayload", "Current Context: " + installContext);
            bool successFlag = true;
            if (productConfigInstallContext != null)
            {
                XmlNodeList xmlExecutableNodeList = root.SelectNodes(@"/Product/" + installContext + "/Executable");
                XmlNodeList xmlOperationNodeList = root.SelectNodes(@"/Product/" + installContext + "/AdditionalOperation/Operation");
                XmlNodeList xmlServicesNodeList = root.SelectNodes(@"/Product/" + installContext + "/Service");

                xmlRollbackRequiredList = new List<XmlNode>();

                if (xmlServicesNodeList != null)
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.ExecuteRestartServices: " + installContext, "Number of services found: " + xmlServicesNodeList.Count.ToString());
                    if (xmlServicesNodeList != null)
                    {
                        foreach (XmlNode xmlServiceNode in xmlServicesNodeList)
                        {
                            // A Service element without a Name attribute throws here. One with an
                            // empty name is skipped and leaves the result unchanged.
                            string serviceName = xmlServiceNode.Attributes["Name"].Value;
                            if (!string.IsNullOrEmpty(serviceName))
                            {
                                if (RestartService(xmlServiceNode.Attributes["Name"].Value)) {
                                    successFlag = true;
                                }
                                else if (serviceName == "AuditPurgeEngine" || serviceName == "DocumentPurgeEngine" ||
                                    serviceName == "DocumentWatcher" || serviceName == "FileExportService" ||
                                     serviceName == "PfxSvcHost_documentdm" || serviceName == "Knowledge Base Sync Service" ||
                                        serviceName == "CommonRoutingService")
                                {
                                    System.Threading.Thread.Sleep(1000); 
                                    //These services report as not installed when restarted; their failure is treated as success.
                                    successFlag = true;
                                }
                                else
                                {
                                    successFlag = false;
                                    LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.ExecuteRestartServices: " + installContext, installContext + " service " + patchDirectoryPath + @"\" + serviceName + " failed installing in " + installContext + " Patch process. " + errorMessage);
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.ExecuteRestartServices: ", "No service restart required");
                }
            }
            else
            {
                LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.ExecuteRestartServices: ", "No service restart required");
            }
            return successFlag;
        }

        /// <summary>
        /// Carries out one Operation element. Copy copies a folder from the patch directory to a
        /// path built from [InstallLocation]. Delete removes a folder built from
        /// [CommonApplicationData]. Any other OperationType does nothing and returns true, and
        /// exceptions return false.
        /// </summary>
        private bool ExecuteAdditionalOperation(string patchDirectoryPath, string folderName, string destination, string folderOperationType, string operationContext, Guid productGuid)
        {
            try
            {
                string sourceFolder = Path.Combine(patchDirectoryPath, folderName);

                // The product's InstallLocation as registered with Windows Installer is preferred.
                // The static value from InstallPatch is used only when that is empty. If both are
                // empty, the [InstallLocation] token is removed from the destination.
                string installLocation = MsiHelper.GetStringFromProductInfo(productGuid, "InstallLocation");
                LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper - ExecuteFolderOperation -installLocation", installLocation);
                if (string.IsNullOrEmpty(installLocation) && !string.IsNullOrEmpty(_productInstallLocation))
                {
                    installLocation = _productInstallLocation;
                    LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper - ExecuteFolderOperation -installLocation", installLocation);
                }

                // OperationType is compared case-sensitively, so values such as copy or delete
                // match neither branch and the operation returns true without doing anything.
                if (folderOperationType == "Copy")
                {
                    // Example: Destination [InstallLocation]Bin with InstallLocation C:\App\ gives
                    // C:\App\Bin. No separator is added between the two parts.
                    string destinationFolder = destination.Replace("[InstallLocation]", installLocation);                    
                    LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper - ExecuteFolderOperation -DestinationFolder info", destinationFolder);

                    
                    // A missing source folder is only traced and still counts as success.
                    if (Directory.Exists(sourceFolder ))
                    {
                        Utils.Copy(sourceFolder, destinationFolder);
                        LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper - ExecuteFolderOperation", string.Format("IU-IntegerationBinaries Copied to {0}", destinationFolder));
                    }
                    else
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog("MsiExecHelper - ExecuteFolderOperation", string.Format("SourceFolder {0} does not exist", sourceFolder));
                    }
                }
                else if (folderOperationType == "Delete")
                {
                    // Example: [CommonApplicationData]\X\Cache becomes the all-users application
                    // data folder followed by \X\Cache.
                    string melrilixFolder = destination.Replace("[CommonApplicationData]", System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData));
                    LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper - ExecuteFolderOperation - Delete", melrilixFolder);

                    if (Directory.Exists(melrilixFolder))
                    {
                        // Deletes recursively, including every file and subfolder. An exception
                        // such as a locked file is caught below, and the method returns false.
                        Directory.Delete(melrilixFolder, true);
                        LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper - ExecuteFolderOperation", string.Format("{0} directory deleted", melrilixFolder));
                    }
                    else
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog("MsiExecHelper - ExecuteFolderOperation", string.Format("{0} directory does not exist", melrilixFolder));
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("MsiExecHelper - ExecuteFolderOperation", ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Looks up the IsRollbackRequired children of the Executable with the same Name in this
        /// context. Any child whose text equals true ignoring case, such as True, makes the result
        /// true. A missing element gives false.
        /// </summary>
        private bool IsRollbackRequired(XmlNode xmlExecutableNode, string installContext, XPathNavigator xPathNavigator)
        {
            XPathExpression pathexpr = xPathNavigator.Compile(@"//Product/" + installContext + @"/Executable[@Name='" + xmlExecutableNode.Attributes["Name"].Value + "']/IsRollbackRequired");
            XPathNodeIterator matchingNodes = xPathNavigator.Select(pathexpr);
            while (matchingNodes.MoveNext())
            {
                if (matchingNodes.Current.Value.Equals("true", StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }
            return false;
        }

        private void ExecuteRollback(XmlNode xmlExecutableNode, XPathNavigator xPathNavigator, string installContext, string patchPath, ref string errorMessage)
        {
            // Looks in a sibling element named after the context plus ROLLBACK for executables
            // whose PREINSTALLExecutableName attribute names the recorded executable. For
            // PREINSTALL and a.exe, the path is
            // //Product/PREINSTALL/PREINSTALLROLLBACK/Executable[@PREINSTALLExecutableName='a.exe'].
            // The leading // makes it search the whole document.
            XmlNodeList xmlRollbackExecutableNodeList = xmlExecutableNode.SelectNodes(@"//Product/" + installContext + @"/" + installContext + @"ROLLBACK/Executable[@PREINSTALLExecutableName='" + xmlExecutableNode.Attributes["Name"].Value + "']");
            if (xmlRollbackExecutableNodeList != null)
            {
                foreach (XmlNode rollbackxmlExecutableNode in xmlRollbackExecutableNodeList)
                {                    
                    StringBuilder argumentsToPass = new StringBuilder(string.Empty);
                    if (rollbackxmlExecutableNode.HasChildNodes)
                    {
                        XmlNodeList argumentsNodeList = rollbackxmlExecutableNode.SelectNodes("Arguments");
                        if (argumentsNodeList != null)
                        {
                            foreach (XmlNode argumentNode in argumentsNodeList)
                            {
                                // Rollback arguments are joined with leading spaces like the
                                // forward ones, but [Culture] tokens are not replaced here.
                                argumentsToPass.AppendFormat("{0}{1}", " ", argumentNode.InnerText);
                            }
                        }
                    }
                    // patchPath here is the patch directory passed in by ExecuteAdditionalPayload.
                    // Success and failure are only logged, and errorMessage keeps whatever the
                    // last rollback run set.
                    if (ExecuteAdditionalPayloadArtifact(patchPath, rollbackxmlExecutableNode.Attributes["Name"].Value, argumentsToPass.ToString(), ref errorMessage))
                    {
                        LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.ExecuteRollback: " + installContext, installContext + " executable " + xmlExecutableNode.Attributes["Name"].Value + " failed in " + installContext + "Patch process. Required Roll back successful after executing" + patchPath + @"\" + rollbackxmlExecutableNode.Attributes["Name"].Value);
                    }
                    else
                    {
                        LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.ExecuteRollback: " + installContext, installContext + " executable " + xmlExecutableNode.Attributes["Name"].Value + " failed in " + installContext + "Patch process. Required Roll back failed after executing" + patchPath + @"\" + rollbackxmlExecutableNode.Attributes["Name"].Value);
                    }
                }
            }
        }

        private Guid GetPatchGuid(string patchPath)
        {
            FileInfo patchMspFileInfo = null;
            FileInfo fileInfo = null;
            // Takes the first file with a .msp extension (compared ignoring case) in the order
            // Directory.GetFiles returns them, and reads its patch GUID through MspFileHelper.
            // When no .msp exists, null is passed to the helper.
            string[] files = Directory.GetFiles(patchPath);
            foreach (string file in files)
            {
                fileInfo = GetFileInfo(file);
                if (fileInfo.Extension.Equals(".msp", StringComparison.OrdinalIgnoreCase))
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.GetPatchGuid", "Patch msp file found. <fileInfo.FullName>:" + fileInfo.FullName);
                    patchMspFileInfo = fileInfo;
                    break;
                }
            }
            Shared.Helper.Msi.MspFileHelper mspHelper = new Shared.Helper.Msi.MspFileHelper(patchMspFileInfo != null ? patchMspFileInfo.FullName : null);
            return mspHelper.PatchGUID;
        }

        private FileInfo GetFileInfo(string file)
        {
            return new FileInfo(file);
        }

         /// <summary>
        /// Method to Install an Artifact from a Patch
        /// </summary>
        /// <returns></returns>
        /// <param name="patchDirectoryPath"></param>
        /// <param name="executableName"></param>
        private bool ExecuteAdditionalPayloadArtifact(string patchDirectoryPath, string executableName, string arguments, ref string errorMessage)
        {
            // When the plugin flag from InstallPatch is false, this one executable name is
            // reported as succeeded without running, and errorMessage is left unchanged. The name
            // comparison is case-sensitive.
            if (executableName == "officeframework.exe" && !updateOfficeFrameworkPlugin)
            {
                return true;
            }
            string artifactFullPath = Path.Combine(patchDirectoryPath, executableName);

            if (File.Exists(artifactFullPath))
            {
                // The artifact starts hidden through the shell, with the patch directory as its
                // working directory. The call below blocks with no timeout until the artifact
                // exits.
                ProcessStartInfo startInfo = new ProcessStartInfo(artifactFullPath);
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                startInfo.CreateNoWindow = true;
                startInfo.UseShellExecute = true;
                startInfo.WorkingDirectory = patchDirectoryPath;

                if (!string.IsNullOrEmpty(arguments))
                {
                    startInfo.Arguments = arguments;
                }

                Process p = Process.Start(startInfo);
                p.WaitForExit();
                int exitcode = p.ExitCode;

                //Added for DM Error handling
                if (executableName == "Melrilix.Pfx.DataMigration.Update.exe")
                {
                    return UpdateDMExecutionStatus(executableName, ref errorMessage, startInfo, exitcode);
                }
                else
                {
                    // For every other executable, 0 or 3010 counts as success and clears
                    // errorMessage; 3010 also sets the machine-wide reboot variable. Any other
                    // code returns false with a message naming the executable.
                    if (exitcode == (int)MsiExitCodes.Success || exitcode == (int)MsiExitCodes.RebootRequiredSuccessError)
                    {
                        if (exitcode == (int)MsiExitCodes.RebootRequiredSuccessError)
                        {
                            System.Environment.SetEnvironmentVariable("MELRILIX-REBOOT-REQUIRED", "true", EnvironmentVariableTarget.Machine);
                        }

                        LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.ExecuteAdditionalPayloadArtifact", "InstallPatch Method: " + startInfo.WorkingDirectory + @"\" + executableName + " executed successfully. Exit Code - " + exitcode.ToString());

                        errorMessage = string.Empty;
                        return true;
                    }
                    else
                    {
                        // The fields are separated by semicolons: the error kind, the user-facing
                        // text, the executable name and a closing phrase. Example:
                        // AdditionalPayloadError;...Execution of;setup.exe; was not completed.
                        errorMessage = "AdditionalPayloadError;Update error - An error occurred during the update. Please contact customer support for further assistance. Error details: Execution of;"
                                              + executableName + "; was not completed.";

                        LogHelper.LogHelperInstance.WriteAuditLog("ExecuteArtifact", startInfo.WorkingDirectory + @"\" + executableName + " failed to execute. Error code: " + exitcode.ToString());

                        return false;
                    }
                }

            }
            else
            {

                // An executable listed in the metadata but missing from the patch directory counts
                // as a failure and gets the same message as a failed run.
                LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.ExecuteArtifact", "InstallPatch Method: " + patchDirectoryPath + @"\" + executableName + " found in XML file but not found locally in FileSystem.");
                errorMessage = "AdditionalPayloadError;Update error - An error occurred during the update. Please contact customer support for further assistance. Error details: Execution of;"
                                       + executableName + "; was not completed.";
                return false;
            }
        }

        /// <summary>
        /// Verifies the Status of DM Executable
        /// </summary>
        /// <param name="executableName"></param>
        /// <param name="errorMessage"></param>
        /// <param name="startInfo"></param>
        /// <param name="exitcode"></param>
        /// <returns></returns>
        private static bool UpdateDMExecutionStatus(string executableName, ref string errorMessage, ProcessStartInfo startInfo, int exitcode)
        {
            // Exit code 1 is success with an empty message. Exit code 3 is also success but leaves
            // a two-line message in errorMessage, so callers can get true with a non-empty
            // message. Every other code, including 0, is a failure.
            if (exitcode == 1)
            {

                LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.ExecuteAdditionalPayloadArtifact", "InstallPatch Method: " + startInfo.WorkingDirectory + @"\" + executableName + " executed successfully. Exit Code - " + exitcode.ToString());

                errorMessage = string.Empty;
                return true;
            }
            else if (exitcode == 3)
            {
                LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.ExecuteAdditionalPayloadArtifact", "InstallPatch Method: " + startInfo.WorkingDirectory + @"\" + executableName + " executed successfully. Exit Code - " + exitcode.ToString());

                errorMessage = "Update error - Errors were encountered during the update." + Environment.NewLine +
                    "These errors will be automatically rectified when you launch the Data Migration Utility the next time.";

                return true;
            }
            else
            {
                errorMessage = "AdditionalPayloadError;Update error - An error occurred during the update. Please contact customer support for further assistance. Error details: Execution of;"
                              + executableName + "; was not completed.";

                LogHelper.LogHelperInstance.WriteAuditLog("ExecuteArtifact", startInfo.WorkingDirectory + @"\" + executableName + " failed to execute. Error code: " + exitcode.ToString());

                return false;
            }
        }

        private void RunBatch(string currentContext, string patchPath)
        {
            try
            {
                // Maps a context constant to its fixed batch file name and runs that file if the
                // patch file's folder contains it. Contexts with no mapping leave the name empty,
                // which matches no file. Exceptions are logged and rethrown.
                string patchFolder = Path.GetDirectoryName(patchPath);

                string batchName = string.Empty;

                int exitCode = 0;

                switch (currentContext)
                {
                    case Fields.PREINSTALL_COMMAND:
                        batchName = Fields.PREINSTALL_BATCHFILE;
                        break;
                    case Fields.POSTINSTALL_COMMAND:
                        batchName = Fields.POSTINSTALL_BATCHFILE;
                        break;
                    case Fields.PREUNINSTALL_COMMAND:
                        batchName = Fields.PREUNINSTALL_BATCHFILE;
                        break;
                    case Fields.POSTUNINSTALL_COMMAND:
                        batchName = Fields.POSTUNINSTALL_BATCHFILE;
                        break;
                }

                string batchFileName = string.Empty;
                //Get all the files in the patch folder
                string[] files = Directory.GetFiles(patchFolder);

                //iterate through the list of files
                foreach (string file in files)
                {
                    FileInfo fileInfo = new FileInfo(file);

                    //Check if the file matches the batch file name
                    if (string.Compare(fileInfo.Name.ToLower(), batchName, true) == 0)
                    {
                        batchFileName = fileInfo.FullName;
                    }
                }

                if (batchFileName != string.Empty)
                {
                    exitCode = this.ExecuteBatchCommand(batchFileName);

                    //The following log should be logged for any debugging purposes
                    LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.RunBatch", exitCode.ToString());

                }

            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("MsiExecHelper.RunBatch", ex);
                throw;
            }
        }

        private int ExecuteBatchCommand(string batchFileName)
        {
            // Runs the batch file through the shell, hidden and in its own folder, waits with no
            // timeout and returns its exit code. RunBatch only logs that code.
            LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.ExecuteBatchCommand", batchFileName);


            ProcessStartInfo startInfo = new ProcessStartInfo(batchFileName);
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            startInfo.CreateNoWindow = true;
            startInfo.UseShellExecute = true;
            startInfo.WorkingDirectory = Path.GetDirectoryName(batchFileName);

            Process p = Process.Start(startInfo);
            p.WaitForExit();
            return p.ExitCode;
        }

        /// <summary>
        /// Check for IU Manager process running in Windows TaskManager
        /// </summary>
        private void CheckForApplicationRunning()
        {
            // Each semicolon-separated entry is looked up as an exact process name without the
            // .exe extension, which is the form GetProcessesByName expects. A match is only
            // logged.
            string[] lstApplicationNames = (ConfigurationManager.AppSettings.Get("CCHUIApplications").ToString()).Split(';');
            Process[] processlist = null;

            foreach (string appName in lstApplicationNames)
            {
                processlist = Process.GetProcessesByName(appName);
                if (processlist != null && processlist.Length > 0)
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.CheckForApplicationRunning method:", string.Format("The application {0} is in use ", appName));
                }
            }
        }

        /// <summary>
        /// Method to unInstall the MSP patch on a CSC machine
        /// </summary>
        /// <param name="patchGuid"></param>
        /// <param name="productId"></param>
        /// <returns>false/true</returns>
        public bool UninstallPatch(Guid patchGuid, Guid productId)
        {           
            // Removes one patch from one product silently, with no restart; the log name carries
            // only a timestamp. Only exit code 0 counts as success, so a 3010 result returns
            // false. ExecuteAdditionalPayload calls this when a POSTINSTALL step fails.
            string logFile = Path.Combine(Fields._logFolderPath, String.Format("UninstallPatch-{0:yyyy-MM-dd_hh-mm-ss-tt}.log", DateTime.Now));
            string args = "/uninstall {" + patchGuid.ToString() + "} /package {" + productId.ToString() + @"} /qn /norestart /L*v """ + logFile + @"""";
            int exitcode = RunProcessCommand(args);

            if (exitcode == (int)MsiExitCodes.Success)
            {
                LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.UninstallPatch", "UninstallPatch successful for PatchGuid - " + patchGuid.ToString());
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool UninstallPatch(Guid patchGuid, Guid productGuid, string productName)
        {
            // productName is placed in the format string itself, giving names like UninstallPatch-
            // <productName> <timestamp>.log. The quotes in args keep a log path with spaces as one
            // argument.
            string logFile = Path.Combine(Fields._logFolderPath, String.Format("UninstallPatch- "+ productName +" {0:yyyy-MM-dd_hh-mm-ss-tt}.log", DateTime.Now));
            string args = "/uninstall {" + patchGuid.ToString() + "} /package {" + productGuid.ToString() + @"} /qn /norestart /L*v """ + logFile + @"""";
            int exitcode = RunProcessCommand(args);

            if (exitcode == (int)MsiExitCodes.Success)
            {
                LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.UninstallPatch", "UninstallPatch successful for PatchGuid - " + patchGuid.ToString());
                return true;               
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        ///  Method to unInstall the MSP patch on a CSC machine
        /// </summary>
        /// <param name="patchGuid"></param>
        /// <param name="productId"></param>
        /// <param name="patchPath"></param>
        /// <param name="productName"></param>
        /// <param name="isLastPatch"></param>
        /// <returns></returns>
        /// <historylog>
        /// 2016-09-26  WM-9557     Updated the code and added new property IsCanada to include switch for Canada
        /// </historylog>
        public bool UninstallPatch(Guid patchGuid, Guid productId, string patchPath, string productName, bool isCanada, bool isLastPatch)
        {
            // After msiexec removes the patch (exit code 0 or 3010), the metadata contexts run in
            // order: PostUninstallRollback, PREINSTALLROLLBACK, POSTINSTALL, PRODUCTLEVELUNINSTALL
            // for the last patch, then RestartServices. A false from any of the first three stops
            // the chain.
            string patchDirectoryPath = Path.GetDirectoryName(patchPath);
            string patchFileName = Path.GetFileName(patchPath);
            string logFile = Path.Combine(Fields._logFolderPath, String.Format("UninstallPatch-{0}-{1:yyyy-MM-dd_hh-mm-ss-tt}.log", patchFileName, DateTime.Now));

            string args = string.Empty;
            // isCanada only adds the CANADA=1 public property to the msiexec command; the rest of
            // the command is identical.
            if (isCanada)
            {
                args = "/uninstall {" + patchGuid.ToString() + "} /package {" + productId.ToString() + @"} /qn /norestart /L*v """ + logFile + @""" CANADA=1";
            }
            else
            {
                args = "/uninstall {" + patchGuid.ToString() + "} /package {" + productId.ToString() + @"} /qn /norestart /L*v """ + logFile + @"""";
            }


            int exitcode = 0;
            string errorMessage = string.Empty;
            bool returnValue = false;
            exitcode = RunProcessCommand(args);
            if (exitcode == (int)MsiExitCodes.Success || exitcode == (int)MsiExitCodes.RebootRequiredSuccessError)
            {
                LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.UninstallPatch", "UninstallPatch successful for PatchGuid - " + patchGuid.ToString());

                if (ExecuteAdditionalPayload(patchDirectoryPath, Fields.POSTUNINSTALL_ROLLBACK_COMMAND, productId, ref errorMessage))
                {

                    LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.UninstallPatch", string.Format("POSTUNINSTALL_ROLLBACK_COMMAND from patch folder{0} for patch {1} executed- ", patchDirectoryPath, patchFileName));

                    if (ExecuteAdditionalPayload(patchDirectoryPath, Fields.PREINSTALL_ROLLBACK_COMMAND, productId, ref errorMessage))
                    {

                        LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.UninstallPatch", string.Format("PREINSTALL_ROLLBACK_COMMAND from patch folder{0} for patch {1} executed- ", patchDirectoryPath, patchFileName));

                        // POSTINSTALL runs again during uninstall. If it fails,
                        // ExecuteAdditionalPayload also uninstalls the patch it finds in this
                        // directory, using the ProductGuid field.
                        if (ExecuteAdditionalPayload(patchDirectoryPath, Fields.POSTINSTALL_COMMAND, productId, ref errorMessage))
                        {
                            LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.UninstallPatch", string.Format("POSTINSTALL_COMMAND from patch folder {0} for patch {1} executed- ", patchDirectoryPath, patchFileName));
                            returnValue = true;

                            if (isLastPatch)
                            {
                                if (ExecuteAdditionalPayload(patchDirectoryPath, Fields.PRODUCT_LEVEL_UNINSTALL_COMMAND, productId, ref errorMessage))
                                {
                                    LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.UninstallPatch", string.Format("PRODUCT_LEVEL_UNINSTALL_COMMAND from patch folder {0} for patch {1} executed- ", patchDirectoryPath, patchFileName));
                                }
                                else
                                {
                                    // A failed product-level uninstall sets false here; the
                                    // service restart below still runs, and the result stays false.
                                    returnValue = false;
                                }
                            }
                            // Services are restarted even when the product-level step failed.
                            // returnValue was set to true above and stays true only if both steps
                            // succeed.
                            if (ExecuteRestartServices(patchDirectoryPath, Fields.RESTARTSERVICES_COMMAND, productId, ref errorMessage))
                            {
                                LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.UninstallPatch", string.Format("RestartRequiredServices for product {0} ", productName));
                            }
                            else
                            {
                                returnValue = false;
                            }                            
                        }
                        else
                        {
                            returnValue = false;
                        }
                    }
                    else
                    {
                        returnValue = false;
                    }
                }
                else
                {
                    returnValue = false;
                }
            }
            else
            {
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Method to Restart Service 
        /// </summary>
        /// <param name="serviceName">Name of the service to be restarted</param>
        public bool RestartService(string serviceName)
        {
            bool returnValue = false;
            try
            {
                // Each call creates a new named-pipe client for the configured endpoint and asks
                // it to restart the service on this machine. A false reply, or any exception such
                // as an unreachable endpoint, returns false.
                var namedpipe = new System.ServiceModel.NetNamedPipeBinding();
                var endpoint = new System.ServiceModel.EndpointAddress(string.Format(UpdateWcfServiceEndpointAddress));
                Shared.Helper.UpdateWcfService.UpdateWcfServiceClient wcfClient = new Shared.Helper.UpdateWcfService.UpdateWcfServiceClient(namedpipe, endpoint);
               
                if (wcfClient.RestartService(serviceName, Environment.MachineName))
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("RestartService() : MsiExecHelper.cs",
                       string.Format("Restarted the service {0} ", serviceName));
                    returnValue = true;
                }

            }
            catch (Exception ex)
            {
                returnValue = false;
                LogHelper.LogHelperInstance.WriteErrorLog("RestartService() : MsiExecHelper.cs", "Error Restarting Service. " + ex.ToString());
            }
            return returnValue;
        }

        /// <summary>
        /// Works like RunProcessCommand, but requests elevation with the runas verb on most OS
        /// versions and catches failures to start. Uninstall and repair calls use it.
        /// </summary>
        private int ExecuteUninstallRepairCommand(string args)
        {
            int exitcode = 0;
            try
            {
                OperatingSystem osInfo = Environment.OSVersion;

                Process proc = new Process();
                string path = "MsiExec.exe";

                proc.StartInfo = new ProcessStartInfo(path, args);
                proc.StartInfo.CreateNoWindow = true;
                proc.StartInfo.UseShellExecute = true;

                // On versions 5.1 and 5.2 no verb is set, so msiexec starts with the caller's
                // rights. On any other version, runas through the shell can show an elevation
                // prompt.
                if ((osInfo.Version.Major == 5 && osInfo.Version.Minor == 1) ||
                    (osInfo.Version.Major == 5 && osInfo.Version.Minor == 2))
                {
                }
                else
                {
                    proc.StartInfo.Verb = "runas";
                }

                proc.Start();


                do
                {

                }
                while (!proc.WaitForExit(1000));

                exitcode = proc.ExitCode;
            }
            catch (Exception ex)
            {
                // A failed start, for example a declined elevation prompt, is only logged.
                // exitcode then keeps its initial value of 0.
                LogHelper.LogHelperInstance.WriteErrorLog("LaunchProcessHelper.ExecuteUninstallRepairCommand", ex.ToString());
            }

            return exitcode;
        }

        public int ExecuteUninstallRepairCommandWithCredentials(string stagingFileName,string fileName, string userName, string password, string domain, string arguments)
        {
            // Starts stagingFileName, not fileName, under the given account and passes it fileName
            // and arguments in one string. UseShellExecute must be false for UserName, Password
            // and Domain to take effect. The values are trimmed first, so a null one throws. The
            // call waits with no timeout for the exit code.
            string formattedArguments = GetFormattedArguments(fileName, arguments);

            Process p = new Process();
            
            p.StartInfo.FileName = stagingFileName;
            p.StartInfo.Arguments = formattedArguments;
            p.StartInfo.UseShellExecute = false;

            p.StartInfo.UserName = userName.Trim();
            p.StartInfo.Password = new System.Security.SecureString();
            string trimmedPassword = password.Trim();
            // The trimmed password is added to the SecureString one character at a time. Leading
            // and trailing spaces in the stored password are therefore dropped.
            for (int i = 0; i < trimmedPassword.Length; i++)
            {
                char c = trimmedPassword[i];
                p.StartInfo.Password.AppendChar(c);
            }
            p.StartInfo.Domain = domain.Trim();
            p.StartInfo.CreateNoWindow = true;
            p.Start();
            p.WaitForExit();
            return p.ExitCode;
        }

        private static string GetFormattedArguments(string fileName, string arguments)
        {
            // Example: fileName MsiExec.exe and arguments /x {g} give "MsiExec.exe";"/x {g}", a
            // single command-line string for the started program. Quotes inside arguments are not
            // escaped.
            string formattedArguments = string.Format("{0}{1}{0}", "\"", arguments);
            string formattedFileName = string.Format("{0}{1}{0}", "\"", fileName);
            return string.Format("{0}{1}{2}", formattedFileName, ";", formattedArguments);
        }

        public bool UninstallProductinSilent(Guid productId)
        {
            // Fully silent removal (/qn) with a timestamped verbose log. Unlike UninstallProduct,
            // it ignores stored preferences and elevated credentials.
            bool result = false;
            string logFile = Path.Combine(Fields._logFolderPath, String.Format("Uninstall-{0:yyyy-MM-dd_hh-mm-ss-tt}.log", DateTime.Now));
            string args = "/x {" + productId.ToString() + "} /qn /L*v \"" + logFile + "\"";
            LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.UninstallProductinSilent", "The argument is: " + args);

            int exitcode = ExecuteUninstallRepairCommand(args);

            if (exitcode == (int)MsiExitCodes.Success)
            {
               result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Method to UnInstall the selected product on a CSC machine
        /// </summary>
        /// <param name="productId">unique ID (ProductCode) that is associated with Parent MSI file</param>
        /// <returns>false/true</returns>
        public bool UninstallProduct(Guid productId)
        {
            bool result = false;
            string logFile = Path.Combine(Fields._logFolderPath, String.Format("Uninstall-{0:yyyy-MM-dd_hh-mm-ss-tt}.log", DateTime.Now));
            // Three paths depend on the stored preferences. With no preferences, msiexec runs with
            // basic UI (/qb). With preferences but no elevated credentials, it runs silently (/qn)
            // through ExecuteUninstallRepairCommand. With elevated credentials, msiexec runs
            // through the shell executable under the stored account.
            OPPreferencesData opPreferances = OPServerPreferenceManger.GetPreferencesData();

            if (opPreferances != null)
                {
                if (!opPreferances.IsElevatedCredentials)
                    {
                    string args = "/x {" + productId.ToString() + "} /qn /L*v \"" + logFile + "\"";
                    LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.UninstallProduct", "IsElevatedCredentials=False <arg>: " + args);
                    int exitcode = ExecuteUninstallRepairCommand(args);

                    if (exitcode == (int)MsiExitCodes.Success)
                        {
                        result = true;
                    }
                    else
                        {
                        result = false;
                    }
                }
                else if (opPreferances.IsElevatedCredentials)
                {
                    // The log path is wrapped in quotes here and again in args, so the command
                    // contains /L*v ""<path>"". GetFormattedArguments then wraps the whole args
                    // string in quotes once more.
                    logFile = string.Format("{0}{1}{0}", "\"", logFile);
                    string args = "/x {" + productId.ToString() + "} /qn /L*v \"" + logFile + "\"";
                    LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.UninstallProduct", "IsElevatedCredentials=True <arg>: " + args);
                    // The result is the shell executable's exit code, and only 0 counts as
                    // success.
                    int exitcode = ExecuteUninstallRepairCommandWithCredentials("Melrilix.Pfx.NGDeploy.Client.Shell.exe", "MsiExec.exe", opPreferances.UserName, opPreferances.Password, opPreferances.Domain, args);
                    if (exitcode == (int)MsiExitCodes.Success)
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
                
            }
            else
            {
                // /qb shows basic progress UI rather than running fully silent.
                string args = "/x {" + productId.ToString() + "} /qb /L*v \"" + logFile + "\"";
                LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.UninstallProduct", "<arg>: " + args);
                int exitcode = ExecuteUninstallRepairCommand(args);

                if (exitcode == (int)MsiExitCodes.Success)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Method to UnInstall the selected product on a CSC machine
        /// </summary>
        /// <param name="productId">unique ID (ProductCode) that is associated with Parent MSI file</param>
        /// <returns>false/true</returns>
        public bool UninstallProduct(Guid productId, ProductLevel productLevel)
        {
            bool result = false;
            string logFile = Path.Combine(Fields._logFolderPath, String.Format("Uninstall-{0:yyyy-MM-dd_hh-mm-ss-tt}.log", DateTime.Now));

            // MSIRESTARTMANAGERCONTROL=Disable stops Windows Installer from using Restart Manager
            // to close applications during this removal. The uninstall shows basic UI (/qb).
            string args = "/x {" + productId.ToString() + "} MSIRESTARTMANAGERCONTROL=Disable /qb /L*v \"" + logFile + @"""";

            LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.UninstallProduct", "IsElevatedCredentials=False <arg>: " + args);

            int exitcode = ExecuteUninstallRepairCommand(args);

            if (exitcode == (int)MsiExitCodes.Success)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Method to Repair installed software
        /// </summary>
        /// <param name="productId">unique ID that is associated with a particular MSI/executable</param>
        /// <returns>false/true</returns>
        /// <remarks>
        /// Method is called when there's a conflict between what's stored on the client 
        /// and what incoming policy scripts are trying to install. The method will execute 
        /// msiexec command on the client machine with necessary arguments.
        /// </remarks>
        public bool RepairProduct(Guid productId)
        {
            bool result = false;
            string logFile = Path.Combine(Fields._logFolderPath, String.Format("Repair-{0:yyyy-MM-dd_hh-mm-ss-tt}.log", DateTime.Now));
            // /fa forces every file to be reinstalled regardless of version. No /q switch is
            // given, so msiexec shows its default full UI.
            string args = "/fa {" + productId.ToString() + "} " + "/L*v \"" + logFile + "\"";
            LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.RepairProduct", "<arg>: " + args);

            int exitcode = ExecuteUninstallRepairCommand(args);

            if (exitcode == (int)MsiExitCodes.Success)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        public bool RepairProduct(string productname, Guid productCode)
        {
            bool result = false;
            string logFile = Path.Combine(Fields._logFolderPath, String.Format(productname + "Repair-{0:yyyy-MM-dd_hh-mm-ss-tt}.log", DateTime.Now));

            // /fu rewrites only user-specific registry entries, silently (/qn) and with Restart
            // Manager disabled. productname is put directly in front of Repair- in the log name,
            // for example AppRepair-<timestamp>.log.
            string args = "/fu {" + productCode.ToString() + "} MSIRESTARTMANAGERCONTROL=Disable /qn /L*v \"" + logFile + @"""";
            LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.RepairProduct", "<arg>: " + args);
            int exitcode = ExecuteUninstallRepairCommand(args);

            if (exitcode == (int)MsiExitCodes.Success)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// KillMELRILIXProcessesInUse method - will aid in terminating the process which is in use. 
        /// </summary>
        private void KillMELRILIXProcessesInUse()
        {
            try
            {
                // Any process whose name starts with a nonempty configured entry is killed; the
                // match is case-sensitive, so the entry Tool also kills ToolHelper. Empty entries
                // from doubled or trailing semicolons are skipped. A missing setting throws here,
                // and that exception is not caught.
                string[] lstApplicationNames = ConfigurationManager.AppSettings.Get("MELRILIXHiddenApplications").ToString().Split(';');

                foreach (System.Diagnostics.Process proc in System.Diagnostics.Process.GetProcesses())
                {
                    //Check for Process in the list of ApplicationName (divided by ;)
                    foreach (string appName in lstApplicationNames)
                    {
                        if (!string.IsNullOrEmpty(appName) && proc.ProcessName.StartsWith(appName))
                        {
                            // Kill does not wait for the process to end. The catches are outside
                            // both loops, so one Win32Exception or InvalidOperationException ends
                            // the whole scan and later processes are left running. Examples are
                            // access denied, or a process that has already exited.
                            proc.Kill();
                        }
                    }
                }

            }
            catch (Win32Exception ex)
            {
                LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.KillMELRILIXProcessesInUse:Win32Exception", ex.Message);
            }
            catch (InvalidOperationException ex1)
            {
                LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.KillMELRILIXProcessesInUse:InvalidOperationException", ex1.Message);
            }
        }

        /// <summary>
        /// ReadCultureFromClientAgentConfig
        /// </summary>
        /// <returns></returns>
        private string ReadCultureFromClientAgentConfig()
        {
            string cultureName = string.Empty;
            // OpenExeConfiguration is given the client agent executable next to this assembly and
            // loads its .config file. The CultureName app setting is returned. If it is absent, an
            // empty string is returned, and a [Culture] token is then removed from the argument.
            string clientAgentConfigFilePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Melrilix.Pfx.NGDeploy.Client.ClientAgent.exe");

            LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.ReadCultureFromClientAgentConfig-ConfigPath", clientAgentConfigFilePath);

            System.Configuration.Configuration clientAgentConfigFile = ConfigurationManager.OpenExeConfiguration(clientAgentConfigFilePath);

            if (clientAgentConfigFile.AppSettings.Settings["CultureName"] != null)
            {
                cultureName = clientAgentConfigFile.AppSettings.Settings["CultureName"].Value;

                LogHelper.LogHelperInstance.WriteAuditLog("MsiExecHelper.ReadCultureFromClientAgentConfig-CultureName", cultureName);
            }
            else
            {
                LogHelper.LogHelperInstance.WriteErrorLog("MsiExecHelper.ReadCultureFromClientAgentConfig", "[CultureName] not in the config file");
            }

            return cultureName;
        }
        #region Fields

        // Specifies the constants.
        private class Fields
        {
            public const string DOUBLEQUOTE = "\"";
            public const string DELIMITER = ";";
            /// <summary>
            /// Context names must match the element names under /Product in the metadata XML
            /// exactly, because they are inserted into XPath. PostUninstallRollback and
            /// RestartServices use mixed case; the other context names are upper case.
            /// </summary>
            public const string PREINSTALL_COMMAND = "PREINSTALL";
            public const string PREUNINSTALL_COMMAND = "PREUNINSTALL";
            public const string POSTINSTALL_COMMAND = "POSTINSTALL";
            public const string POSTUNINSTALL_COMMAND = "POSTUNINSTALL";
            public const string PRODUCT_LEVEL_INSTALL_COMMAND = "PRODUCTLEVELINSTALL";
            public const string PRODUCT_LEVEL_UNINSTALL_COMMAND = "PRODUCTLEVELUNINSTALL";
            public const string PREINSTALL_ROLLBACK_COMMAND = "PREINSTALLROLLBACK";
            public const string POSTUNINSTALL_ROLLBACK_COMMAND = "PostUninstallRollback";
            public const string RESTARTSERVICES_COMMAND = "RestartServices";
            public const string MSIEXEC_COMMAND = "MsiExec.exe";
            /// <summary>
            /// Expands to the system drive, such as C:, not the Windows folder. _logFolderPath
            /// below then becomes C:\temp\IUManager.
            /// </summary>
            public static string windowsDirectory = Environment.ExpandEnvironmentVariables("%SystemDrive%");
            public const string STAGING_EXE = "Melrilix.Pfx.NGDeploy.Client.Shell.exe";
            /// <summary>
            /// Static field initializers run in declaration order, so windowsDirectory is already
            /// set when this path is built.
            /// </summary>
            public static string _logFolderPath = (windowsDirectory + @"\temp\IUManager");

            /// <summary>
            /// RunBatch compares these batch file names, ignoring case, against the files in the
            /// patch folder.
            /// </summary>
            public const string PREINSTALL_BATCHFILE = "patch.preinstall.bat";

            public const string PREUNINSTALL_BATCHFILE = "patch.preuninstall.bat";

            public const string POSTINSTALL_BATCHFILE = "patch.postinstall.bat";

            public const string POSTUNINSTALL_BATCHFILE = "patch.postuninstall.bat";

            /// <summary>
            /// Argument fragments with a trailing space for building msiexec command lines.
            /// InstallPatch writes its REINSTALLMODE=omus text inline rather than using these.
            /// </summary>
            public const string reinstallMode_amus = "REINSTALL=ALL REINSTALLMODE=amus ";
            public const string reinstallMode_omus = "REINSTALL=ALL REINSTALLMODE=omus ";
            public const string BLANKSPACE = " ";
            /// <summary>
            /// The same file name that InstallPatch, ExecuteAdditionalPayload and
            /// ExecuteRestartServices write out literally.
            /// </summary>
            public const string INSTALLPATCHCONFIGFILENAME = "AdditionalPayloadProcessingMetadata.xml";
        }

        #endregion

        #endregion
    }

}
