/*
 * Factory base for product update helpers. Subclasses are named by platform plus
 * "ProductUpdateProcessHelperCreator", and `NAMESPACE` forms the start of that type name for
 * reflection.
 */
namespace Melrilix.Pfx.NGDeploy.Client.Common.AdditionalProductUpdateProcessHelper
{
    public abstract class ProductUpdateProcessHelperCreator
    {
        public const string NAMESPACE = "Melrilix.Pfx.NGDeploy.Client.Common.AdditionalProductUpdateProcessHelper";

        public abstract ProductUpdateProcessHelper CreateProductUpdateProcessHelper();

        public string ProductName { get; set; }
    }
}
