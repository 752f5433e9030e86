/*
 * Chooses the SaaS helper from the product name passed in when the type is created by reflection;
 * every helper made here gets the SaaS platform.
 */
using Melrilix.Pfx.NGDeploy.Shared.Helper;

namespace Melrilix.Pfx.NGDeploy.Client.Common.AdditionalProductUpdateProcessHelper
{
    public class SaaSProductUpdateProcessHelperCreator : ProductUpdateProcessHelperCreator
    {
        public SaaSProductUpdateProcessHelperCreator(string productName)
        {
            this.ProductName = productName;

            LogHelper.LogHelperInstance.WriteTraceLog(string.Format("{0} is instantiated", GetType().ToString()));
            LogHelper.LogHelperInstance.WriteTraceLog(string.Format("{0} - Constructor", GetType().ToString()), string.Format("ProductName is set to: {0}", this.ProductName));
        }
        public override ProductUpdateProcessHelper CreateProductUpdateProcessHelper()
        {
            ProductUpdateProcessHelper productUpdateProcessHelper = null;

            // Matches "DataMigration" exactly and case-sensitively. The on-premise creator matches
            // "DataMigrationClient" instead, so each platform expects its own product name.
            if (ProductName == "DataMigration")
            {
                productUpdateProcessHelper = new DataMigrationUpdateProcessHelper(DeploymentPlatform.SaaS);
            }
            else
            {
                productUpdateProcessHelper = new GenericProductUpdateProcessHelper(DeploymentPlatform.SaaS);
            }

            return productUpdateProcessHelper;
        }
    }
}
