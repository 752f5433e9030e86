/*
 * Chooses the on-premise helper from the product name. The name is passed in when the type is
 * created by reflection, and every helper made here gets the OnPremise platform.
 */
using Melrilix.Pfx.NGDeploy.Shared.Helper;

namespace Melrilix.Pfx.NGDeploy.Client.Common.AdditionalProductUpdateProcessHelper
{
    public class OnPremiseProductUpdateProcessHelperCreator : ProductUpdateProcessHelperCreator
    {
        public OnPremiseProductUpdateProcessHelperCreator(string productName)
        {
            this.ProductName = productName;

            LogHelper.LogHelperInstance.WriteTraceLog(string.Format("{0} is instantiated", GetType().ToString()));
            LogHelper.LogHelperInstance.WriteTraceLog(string.Format("{0} - Constructor", GetType().ToString()), string.Format("ProductName is set to: {0}", this.ProductName));
        }

        public override ProductUpdateProcessHelper CreateProductUpdateProcessHelper()
        {
            ProductUpdateProcessHelper productUpdateProcessHelper = null;

            // An exact, case-sensitive match on "DataMigrationClient". Any other name, including
            // null, falls through to the generic helper.
            if (ProductName == "DataMigrationClient")
            {
                productUpdateProcessHelper = new DataMigrationUpdateProcessHelper(DeploymentPlatform.OnPremise);
            }
            else
            {
                productUpdateProcessHelper = new GenericProductUpdateProcessHelper(DeploymentPlatform.OnPremise);
            }
            
            return productUpdateProcessHelper;
        }
    }
}
