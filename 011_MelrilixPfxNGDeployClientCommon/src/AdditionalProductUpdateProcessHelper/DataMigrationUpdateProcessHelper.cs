/*
 * Sets the rollback arguments for a data migration update before it is patched. It reads the
 * installed product version from the metadata that the base `Execute` has already selected, and
 * picks a threshold version by platform. It then loads the XML file next to the patch file and
 * finds the `PRODUCTLEVELROLLBACK` executable entry for the update exe. That entry's `Arguments`
 * is set to the DB update exe plus a ROLLBACK2005 or ROLLBACK2008 tag, and the file is saved
 * again. Every other hook returns true without acting.
 */
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using System;
using System.Linq;
using System.Xml.Linq;

namespace Melrilix.Pfx.NGDeploy.Client.Common.AdditionalProductUpdateProcessHelper
{
    public class DataMigrationUpdateProcessHelper : ProductUpdateProcessHelper
    {
        public static readonly string DATAMIGRATIONUPDATEEXE = "Melrilix.Pfx.DataMigration.Update.exe";
        public static readonly string DATAMIGRATIONDBUPDATEEXE = "Melrilix.Pfx.DataMigration.DBUpdate.exe";
        /// <summary>
        /// Threshold for SaaS: a current version at or below it gets ROLLBACK2005. For example,
        /// 1.1.12233.0 compares equal and gets ROLLBACK2005, while 1.1.12234.0 gets ROLLBACK2008.
        /// </summary>
        public static readonly Version Rel2012_10_DM_SaaS_Version = new Version("1.1.12233.0");
        /// <summary>
        /// Threshold for on-premise, used for every platform other than SaaS.
        /// </summary>
        public static readonly Version Rel2012_10_DM_OP_Version = new Version("1.1.1106.0");

        /// <summary>
        /// The platform stored here chooses which threshold `ProcessAdditionalPayloadMetada`
        /// compares against.
        /// </summary>
        public DataMigrationUpdateProcessHelper(DeploymentPlatform DeploymentPlatform)
        {
            this.DeploymentPlatform = DeploymentPlatform;

            LogHelper.LogHelperInstance.WriteTraceLog(string.Format("{0} is instantiated", GetType().ToString()));
            LogHelper.LogHelperInstance.WriteTraceLog(string.Format("{0} - Constructor", GetType().ToString()), string.Format("DeploymentPlatform is set to: {0}", this.DeploymentPlatform));
        }

        /// <summary>
        /// Needs `currentProductMetadata`, so it only works when called from the base `Execute`. A
        /// missing `ProductVersion` element, a bad version string or a missing file throws here,
        /// and the base `Execute` catches it and reports false.
        /// </summary>
        protected override bool ProcessAdditionalPayloadMetada()
        {
            string methodcName = "ProcessAdditionalPayloadMetada";

            Version currentProductVersion = new Version(currentProductMetadata.Element("ProductVersion").Value);
            Version Rel2012_10_DM_Version = (DeploymentPlatform == DeploymentPlatform.SaaS)
                                            ? Rel2012_10_DM_SaaS_Version
                                            : Rel2012_10_DM_OP_Version;

            if (System.IO.File.Exists(AdditionalPayloadMetadatFilePath))
            {
                XElement additionalPayloadMetadata = XElement.Load(AdditionalPayloadMetadatFilePath);

                // `First` throws when no executable has the matching Name. A matching element
                // without a Name attribute throws while filtering.
                XElement DMProductLevelRollBack = additionalPayloadMetadata.Descendants("PRODUCTLEVELROLLBACK")
                                                            .Elements("Executable")
                                                            .Where(executable => executable.Attribute("Name").Value == DATAMIGRATIONUPDATEEXE)
                                                            .First();

                // `CompareTo` <= 0 means the version is equal to or older than the threshold.
                if (currentProductVersion.CompareTo(Rel2012_10_DM_Version) <= 0)
                {
                    // The value becomes "Melrilix.Pfx.DataMigration.DBUpdate.exe;ROLLBACK2005".
                    // `SetElementValue` replaces an existing `Arguments` child or adds one.
                    DMProductLevelRollBack.SetElementValue("Arguments", string.Format("{0}{1}{2}", DATAMIGRATIONDBUPDATEEXE, Fields.DELIMITER, Fields.ROLLBACK2005));

                    LogHelper.LogHelperInstance.WriteTraceLog(string.Format("{0} - {1}", GetType().ToString(), methodcName),
                        string.Format("{0} Arguments is set to {1}", DATAMIGRATIONUPDATEEXE, string.Format("{0}{1}{2}", DATAMIGRATIONDBUPDATEEXE, Fields.DELIMITER, Fields.ROLLBACK2005)));
                }
                else
                {
                    DMProductLevelRollBack.SetElementValue("Arguments", string.Format("{0}{1}{2}", DATAMIGRATIONDBUPDATEEXE, Fields.DELIMITER, Fields.ROLLBACK2008));

                    LogHelper.LogHelperInstance.WriteTraceLog(string.Format("{0} - {1}", GetType().ToString(), methodcName),
                        string.Format("{0} Arguments is set to {1}", DATAMIGRATIONUPDATEEXE, string.Format("{0}{1}{2}", DATAMIGRATIONDBUPDATEEXE, Fields.DELIMITER, Fields.ROLLBACK2008)));
                }

                // Overwrites the metadata file in place, so the change is seen by whatever reads
                // the file next to the patch afterwards.
                additionalPayloadMetadata.Save(AdditionalPayloadMetadatFilePath);
            }
            else
            {
                throw new ApplicationException(string.Format("EXCEPTION in {0} : {1} does not exit.", methodcName, AdditionalPayloadMetadatFilePath));
            }

            return true;
        }

        protected override bool PerformPostUpdateProcess()
        {
            return true;
        }

        /// <summary>
        /// Returns true whatever results are recorded in `ProductUpdateActionResults`.
        /// </summary>
        public override bool Rollback()
        {
            foreach (var productUpdateActionResult in ProductUpdateActionResults)
            {
            }

            return true;
        }

        protected override bool PerformNonMSPUpdate()
        {
            return true;
        }


    }
}
