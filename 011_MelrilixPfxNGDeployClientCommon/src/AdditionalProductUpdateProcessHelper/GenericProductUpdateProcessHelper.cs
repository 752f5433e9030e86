/*
 * Default helper for products with no special handling: every hook returns true. When run through
 * the base `Execute`, only the proxy override config copy does real work, and the other recorded
 * results are all true.
 */
using Melrilix.Pfx.NGDeploy.Shared.Helper;

namespace Melrilix.Pfx.NGDeploy.Client.Common.AdditionalProductUpdateProcessHelper
{
    public class GenericProductUpdateProcessHelper : ProductUpdateProcessHelper
    {
        public GenericProductUpdateProcessHelper (DeploymentPlatform DeploymentPlatform)
        {
            this.DeploymentPlatform = DeploymentPlatform;

            LogHelper.LogHelperInstance.WriteTraceLog(string.Format("{0} is instantiated", GetType().ToString()));
            LogHelper.LogHelperInstance.WriteTraceLog(string.Format("{0} - Constructor", GetType().ToString()), string.Format("DeploymentPlatform is set to: {0}", this.DeploymentPlatform));
        }

        /// <summary>
        /// No payload metadata is changed, so no `AdditionalPayloadProcessingMetadata.xml` is
        /// needed for these products.
        /// </summary>
        protected override bool ProcessAdditionalPayloadMetada()
        {
            return true;
        }

        protected override bool PerformPostUpdateProcess()
        {
            return true;
        }

        /// <summary>
        /// Returns true whatever results are recorded.
        /// </summary>
        public override bool Rollback()
        {
            foreach (var productUpdateActionResult in ProductUpdateActionResults)
            { }

            return true;
        }

        protected override bool PerformNonMSPUpdate()
        {
            return true;
        }
    }
}
