/*
 * Base for product-specific update steps. `Execute` stores the patch file and GUID, finds this
 * product's metadata entry in the install source XML, then runs the steps in a fixed order:
 * payload metadata, proxy override config, and then non-MSP update and post-update process only
 * when `IsItNonMSPUpdate` is true. Each step's result goes into a dictionary keyed by action, and
 * a step that already has an entry is skipped. A repeated `Execute` on the same instance therefore
 * reruns only steps that threw before being recorded. Any exception is logged and turned into a
 * false result.
 */
using Melrilix.Pfx.NGDeploy.Client.Common.ProxyResource;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Melrilix.Pfx.NGDeploy.Client.Common.AdditionalProductUpdateProcessHelper
{
    public abstract class ProductUpdateProcessHelper
    {
        /// <summary>
        /// Set by `Execute` before any subclass hook runs; the hooks read the product's version and
        /// other data from it.
        /// </summary>
        protected XElement currentProductMetadata;

        protected enum ProductUpdateAction
        {
            ConfigureAdditionalPayloadMetada,
            InstallProxyOverrideConfig,
            PerformNonMSPUpdate,
            PerformPostUpdateProcess
        }

        protected ProductUpdateProcessHelper()
        {
            // One dictionary per instance, kept across `Execute` calls. This is what lets later
            // calls skip finished steps.
            this.ProductUpdateActionResults = new Dictionary<ProductUpdateAction, bool>();
        }

        protected string PatchFile { get; set; }
        protected Guid ProductGuid { get; set; }
        protected DeploymentPlatform DeploymentPlatform { get; set; }

        /// <summary>
        /// Only valid after `Execute` has set `PatchFile`. For example, "C:\p\x.msp" gives
        /// "C:\p\AdditionalPayloadProcessingMetadata.xml".
        /// </summary>
        protected string AdditionalPayloadMetadatFilePath
        {
            get
            {
                return Path.Combine(Path.GetDirectoryName(PatchFile), "AdditionalPayloadProcessingMetadata.xml");
            }
        }

        protected Dictionary<ProductUpdateAction, bool> ProductUpdateActionResults { get; set; }

        protected class Fields
        {
            public const string DOUBLEQUOTE = "\"";
            public const string DELIMITER = ";";
            public const string BLANKSPACE = " ";
            public const string ADDITIONALPAYLOADMETADATAXML = "AdditionalPayloadProcessingMetadata.xml";
            public const string ROLLBACK2005 = "ROLLBACK2005";
            public const string ROLLBACK2008 = "ROLLBACK2008";
            public const string ROLLBACK2014 = "ROLLBACK2014";
            /// <summary>
            /// Expands `%SystemDrive%`, so with "C:" the log folder below becomes
            /// "C:\temp\IUManager".
            /// </summary>
            static public string windowsDirectory = Environment.ExpandEnvironmentVariables("%SystemDrive%");
            static public string _logFolderPath = windowsDirectory + "\\temp\\IUManager";
        }

        /// <summary>
        /// This is for posible future extension where by the product needs (or not) to be updated throug the normal way.
        /// If for example a new version of DM contains a new bug fix for one of the other products. DM could use this method to indicate to the upper tier deployment framework that is also need to be updated
        /// </summary>
        public virtual bool DoesProductNeedRegularUpdate()
        {
            return true;
        }

        /// <summary>
        /// Defaults to false, so `Execute` skips the last two steps unless a subclass overrides
        /// this.
        /// </summary>
        protected virtual bool IsItNonMSPUpdate()
        {
            return false;
        }

        /// <summary>
        /// `GenerateProxyOverrideConfig` maps each source config file to its destination paths. The
        /// source is copied, with overwrite, to each destination whose directory exists. A
        /// destination is passed over silently when its directory or the source file is missing. An
        /// empty map only logs.
        /// </summary>
        protected virtual bool InstallProxyOverrideConfig()
        {
            string methodName = "InstallProxyOverrideConfig";

            Dictionary<string, List<string>> proxyConfig = ProxyOverrideHelper.GenerateProxyOverrideConfig(ProductGuid);

            if (proxyConfig.Count >= 1)
            {
                foreach (var configFile in proxyConfig)
                {
                    foreach (var destinationPath in configFile.Value)
                    {
                        FileInfo proxyConfigDestination = new FileInfo(destinationPath);
                        if (proxyConfigDestination.Directory.Exists && File.Exists(configFile.Key))
                        {
                            File.Copy(configFile.Key, destinationPath, overwrite: true);
                        }
                    }
                }

                LogHelper.LogHelperInstance.WriteTraceLog(string.Format("{0} - {1}",GetType().ToString(), methodName), string.Format( "ProxyOverride Config installed."));
            }
            else if(proxyConfig.Count == 0)
            {
                LogHelper.LogHelperInstance.WriteTraceLog(string.Format("{0} - {1}", GetType().ToString(), methodName), string.Format("ProxyOverride Config already exists. So no action performed"));
            }
            else
            {
                //Scenario should never happen.
                throw new ApplicationException(string.Format("ProxyOverride Config Count should always be One", ProductGuid.ToString()));
            }
            
            return true;
        }

        /// <summary>
        /// Returns false instead of throwing, so callers learn only whether all steps ran, not
        /// which one failed.
        /// </summary>
        public bool Execute(Guid productGuid, string patchFile)
        {
            string methodName = "Execute";

            PatchFile = patchFile;
            ProductGuid = productGuid;

            bool success = false;

            try
            {
                XElement installSourceInfo = XElement.Load(IUManagerFields.INSTALLSOURCEINFOXML);

                // `First` throws when no entry has this GUID, and that exception ends in the catch
                // below. Casting an element to `Guid` parses its text.
                currentProductMetadata = installSourceInfo
                                    .Elements("ProductMetaDataList")
                                     .Elements("ProductMetaData")
                                     .Where(productMetaData => (Guid)productMetaData.Element("ProductGuid") == ProductGuid)
                                     .First();

                if (currentProductMetadata != null)
                {
                    // Skipped when the dictionary already has this action, so a step that
                    // succeeded on an earlier call is not repeated.
                    if (!ProductUpdateActionResults.ContainsKey(ProductUpdateAction.ConfigureAdditionalPayloadMetada))
                    {
                        ProductUpdateActionResults.Add(ProductUpdateAction.ConfigureAdditionalPayloadMetada, ProcessAdditionalPayloadMetada());
                    }

                    /// Copy Proxy config file
                    if (!ProductUpdateActionResults.ContainsKey(ProductUpdateAction.InstallProxyOverrideConfig))
                    {
                        ProductUpdateActionResults.Add(ProductUpdateAction.InstallProxyOverrideConfig, InstallProxyOverrideConfig());
                    }

                    // The post-update step runs only on this branch and always after the non-MSP
                    // update.
                    if (IsItNonMSPUpdate())
                    {
                        if (!ProductUpdateActionResults.ContainsKey(ProductUpdateAction.PerformNonMSPUpdate))
                        {
                            ProductUpdateActionResults.Add(ProductUpdateAction.PerformNonMSPUpdate, PerformNonMSPUpdate());
                        }

                        if (!ProductUpdateActionResults.ContainsKey(ProductUpdateAction.PerformPostUpdateProcess))
                        {
                            ProductUpdateActionResults.Add(ProductUpdateAction.PerformPostUpdateProcess, PerformPostUpdateProcess());
                        }
                    }
                }
                else
                {
                    throw new ApplicationException(string.Format("Product Metadata for {0} is missing", ProductGuid.ToString()));
                }
           
                success = true;
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog(string.Format("{0} - {1}", GetType().ToString(), methodName), ex);
                success = false;
            }

            return success;
        }

        protected abstract bool ProcessAdditionalPayloadMetada();
        protected abstract bool PerformNonMSPUpdate();
        protected abstract bool PerformPostUpdateProcess();

        public abstract bool Rollback();
    }
}
