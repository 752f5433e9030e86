/*
 * Picks and runs the update helper for one product. `Execute` reads the platform and finds the
 * product's metadata entry. It builds the creator's type name from the namespace, the platform
 * name and a suffix, creates it by reflection with the product name, gets a helper from it and
 * runs that helper's `Execute`. When that succeeds, the helper's answer on whether a regular
 * update is needed is copied into a property. There is no catch here, so failures in lookup or
 * reflection reach the caller.
 */
using Melrilix.Pfx.NGDeploy.Client.Common.AdditionalProductUpdateProcessHelper;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using System;
using System.Linq;
using System.Xml.Linq;

namespace Melrilix.Pfx.NGDeploy.Client.Common.Helper
{
    public class AdditionalProductUpdateProcessor
    {
        class Fields
        {
            public const string PRODUCTUPDATEPROCESSHELPERCREATOR = "ProductUpdateProcessHelperCreator";
            public const string DOT = ".";
        }

        #region Attributes
        ProductUpdateProcessHelperCreator productUpdateProcessHelperCreator;
        ProductUpdateProcessHelper productUpdateProcessHelper;
        #endregion

        #region Properties
        public Guid ProductGuid { get; set; }
        public string PatchFile { get; set; }
        
        /// <summary>
        /// Set only when `Execute` succeeds. It otherwise keeps its previous value, which is false
        /// on a new instance.
        /// </summary>
        public bool DoesProductNeedRegularUpdate { get; set; }
        #endregion

        public AdditionalProductUpdateProcessor(Guid productGuid, string patchFile)
        {
            this.ProductGuid = productGuid;
            this.PatchFile = patchFile;
        }

        public bool Execute()
        {
            string methodName = "Execute";
            bool success = false;
            try
            {
                DeploymentPlatform deploymentPlatform = IUInfo.DeploymentPlatform;
                
                XElement installSourceInfo = XElement.Load(IUManagerFields.INSTALLSOURCEINFOXML);

                // `First` throws when no entry has `ProductGuid`, and the exception leaves
                // `Execute`.
                XElement currentProductMetadata = installSourceInfo
                                    .Elements("ProductMetaDataList")
                                     .Elements("ProductMetaData")
                                     .Where(productMetaData => (Guid)productMetaData.Element("ProductGuid") == ProductGuid)
                                     .First();

                // For the OnPremise platform this gives
                // "Melrilix.Pfx.NGDeploy.Client.Common.AdditionalProductUpdateProcessHelper.OnPremiseProductUpdateProcessHelperCreator",
                // so each platform enum name must match a creator class prefix.
                string creatorType = string.Format("{0}{1}{2}{3}",
                                                    ProductUpdateProcessHelperCreator.NAMESPACE,
                                                    Fields.DOT,
                                                    deploymentPlatform.ToString(),
                                                    Fields.PRODUCTUPDATEPROCESSHELPERCREATOR);
                
                LogHelper.LogHelperInstance.WriteTraceLog(string.Format("{0} - {1}", GetType().ToString(), methodName),
                                                        string.Format("platformProductUpdateProcessHelperCreator is set to: {0}", creatorType));

                // `Type.GetType` with a name that has no assembly searches only the calling
                // assembly and mscorlib; it returns null if not found, and `CreateInstance` then
                // throws. The product name goes to the creator's single string constructor.
                productUpdateProcessHelperCreator = (ProductUpdateProcessHelperCreator)(Activator.CreateInstance(Type.GetType(creatorType), currentProductMetadata.Element("ProductName").Value));

                productUpdateProcessHelper = productUpdateProcessHelperCreator.CreateProductUpdateProcessHelper();
                success = productUpdateProcessHelper.Execute(ProductGuid, PatchFile);
            }
            finally
            {
                // This runs even when an exception is in flight. In that case `success` is still
                // false, nothing is done and the exception continues to the caller.
                if (success)
                {
                    if (productUpdateProcessHelper != null)
                    {
                        DoesProductNeedRegularUpdate = productUpdateProcessHelper.DoesProductNeedRegularUpdate();
                    }
                    else
                    {
                        throw new ApplicationException(string.Format("EXCEPTION in {0} : ",string.Format("{0} - {1}", GetType().ToString(), methodName)));
                    }
                }
            }

            return success;
        }
    }
}
