/*
 * Builds install-source metadata for installed Windows Installer products and their patches, then
 * sends it to the update service. CreateInstallSource takes a map of product code to display name
 * and stores it in the static ProductDataResource. It then runs GetInstalledProducts, which
 * rebuilds installDataList.ProductMetaDataList, followed by GetInstalledPatchUpdates, which
 * attaches PatchMetaData to those entries. The order matters because patches are matched by
 * display name to products already in the list. Relative URIs are cut from paths below an
 * "InstallCache" folder. Both fields are static, so every call reads and overwrites the same
 * shared state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Deployment.WindowsInstaller;
using System.Windows;
using System.Linq;
using System.ServiceModel;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Shared.Helper.Msi;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper;
using MELRILIX.CommonUIFramework.Controls;
using UpdateWcfServiceProxy = Melrilix.Pfx.NgDeploy.Client.CommonServices.UpdateWcfServiceProxy;
using System.Text.RegularExpressions;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    public class InstallSourceManager
    {
        private const string versionRegPattren = @"\d+(\.\d+)+";

        /// <summary>
        /// Keys are matched against ProductInstallation.ProductCode and
        /// PatchInstallation.ProductCode by exact, case-sensitive string comparison. They must
        /// therefore be written the way Windows Installer reports codes, as in the braced
        /// upper-case "B" form LoadInstalledProductDetails produces.
        /// </summary>
        static Dictionary<string, string> ProductDataResource = new Dictionary<string, string>();
        public static InstallSourceMetaData installDataList = new InstallSourceMetaData();



        /// <summary>
        /// Load the installed product details.
        /// </summary>
        /// <param name="productInfoList"></param>
        private static void LoadInstalledProductDetails(List<ProductInfo> productInfoList)
        {
            foreach (ProductInfo productInfo in productInfoList)
            {
                // Only products Windows Installer reports as installed are added. Dictionary.Add
                // throws ArgumentException if the same product code appears twice.
                if (MsiHelper.IsProductInstalled(productInfo.ProductCode))
                {
                    ProductDataResource.Add(productInfo.ProductCode.ToString("B").ToUpper(), productInfo.ShortName);
                }
            }
        }

        /// <summary>
        /// Method to create installsource.xml with installed products and its patches
        /// </summary>
        /// <param name="productInfoList"></param>
        public static void CreateInstallSource(Dictionary<string, string> productInfoList)
        {
            string methodName = "InstallSourceManager-CreateInstallSource()";
            try
            {
                // The caller's dictionary itself becomes the shared map, so the readers below see
                // the caller's own object. A null argument throws on Count and ends up in the
                // outer catch.
                ProductDataResource = productInfoList;

                // An empty map skips both readers, so the check below sees whatever list an
                // earlier call left in installDataList.
                if (ProductDataResource.Count > 0)
                {
                    GetInstalledProducts();
                    GetInstalledPatchUpdates();
                }

                if (installDataList != null && installDataList.ProductMetaDataList!=null && installDataList.ProductMetaDataList.Count > 0)
                {
                    try
                    {
                        // The using block disposes the service client once WriteInstallSource
                        // returns or throws.
                        using (UpdateWcfServiceProxy.UpdateWcfServiceClient proxy = new UpdateWcfServiceProxy.UpdateWcfServiceClient())
                        {
                            proxy.WriteInstallSource(installDataList);
                        }
                    }
                    catch (CommunicationException cEx)
                    {
                        // Communication failures are handled here: they are logged, the user is
                        // prompted to restart the update service, and the outer catch is not
                        // reached.
                        LogHelper.LogHelperInstance.WriteErrorLog("InstallSourceManager.CreateInstallSource-CommunicationException", cEx.ToString());
                        IUManagerUpdateHelper.ShowRestartUpdateService();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog(methodName, string.Format("Exception occured : {0}", ex.ToString()));
                string message = "The configuration process could not be completed.  Please contact your administrator.";
                // Any other exception is logged. Only when IUManagerHelper.IsPODChanged is set
                // does the user see the message, the reconfiguration flag get cleared and the
                // application shut down. Otherwise the failure ends after logging.
                if (IUManagerHelper.IsPODChanged)
                {
                    PFXMessageBoxN.Show(message, IUManagerFields.IUM_ApplicationTitle,
                                    PFXMessageBoxButtons.OKCancel,
                                    PFXMessageBoxImage.Information);
                    ReConfigureService.ISReConfigrationIsinProgress = false;
                    IUManagerHelper.ApplicationShutDown();
                }
            }
        }

        private static void GetInstalledProducts()
        {
            string methodName = "InstallSourceManager-GetInstalledProducts()";
            List<ProductInstallation> installedProducts = new List<ProductInstallation>();
            
            if (ProductDataResource != null && ProductDataResource.Count > 0)
            {
                foreach (KeyValuePair<string, string> prod in ProductDataResource)
                {
                    // Queries each product code with UserContexts.All and adds every returned
                    // installation, so one code can contribute more than one entry.
                    var prodInstallation = ProductInstallation.GetProducts(prod.Key, null, Microsoft.Deployment.WindowsInstaller.UserContexts.All);
                if (prodInstallation != null && prodInstallation.Any())
                   
                   foreach (var x in prodInstallation)
                    {
                        installedProducts.Add(x);
                    }
            }

             
            }

            // Keeps only installations whose ProductCode is a key in the map, using the same exact
            // string comparison.
            var productlist = installedProducts.Where(prod => ProductDataResource.Keys.Contains(prod.ProductCode));
            bool isInstalled = true;
            // The list is replaced before the empty check, so finding no products leaves an empty
            // list and CreateInstallSource then skips the send.
            installDataList.ProductMetaDataList = new List<ProductMetaData>();
            if (productlist != null)
            {
                if (productlist.Count() > 0)
                {
                    foreach (var product in productlist)
                    {
                        ProductMetaData productData = new ProductMetaData();
                        // The path and URI fields start as empty strings and stay empty whenever
                        // the install source is unknown.
                        productData.ProductVersion = product.ProductVersion.ToString();
                        productData.LocalPackage = product.LocalPackage;
                        string displayName = string.Empty;
                        ProductDataResource.TryGetValue(product.ProductCode, out displayName);
                        productData.ProductName = displayName;
                        productData.ProductGuid = product.ProductCode;
                        productData.LocalVariableListPath = string.Empty;
                        productData.ServerVariableListPath = string.Empty;
                        productData.SetUpUri = string.Empty;
                        // LocalPackageSize is recorded only when the cached package file actually
                        // exists.
                        if (!string.IsNullOrEmpty(product.LocalPackage) && File.Exists(product.LocalPackage))
                        {
                            FileInfo localProduct = new FileInfo(product.LocalPackage);
                            productData.LocalPackageSize = localProduct.Length;
                        }
                        // Path.Combine runs before the empty-source check below and treats a missing
                        // InstallSource or AdvertisedPackageName as empty.
                        var installSource = Path.Combine(product.InstallSource ?? string.Empty, product.AdvertisedPackageName ?? string.Empty);
                        // VariablesList.xml is expected to sit in the same folder as the product's
                        // package.
                        var localvariableListPath = Path.Combine(product.InstallSource ?? string.Empty, "VariablesList.xml");
                        // With no InstallSource, productData.InstallSource is never set and the
                        // URI and variable-list fields stay empty.
                        if (!string.IsNullOrEmpty(product.InstallSource))
                        {
                            if (Directory.Exists(product.InstallSource))
                            {
                                // Only this branch, where the package file is present, records
                                // OriginalPackageSize.
                                if (File.Exists(installSource))
                                {
                                    FileInfo origProduct = new FileInfo(installSource);
                                    productData.OriginalPackageSize = origProduct.Length;
                                    productData.InstallSource = installSource;
                                    // "InstallCache" is 12 characters, so +13 also skips the
                                    // following separator. Example:
                                    // "C:\Data\InstallCache\ProdA\1.0\ProdA.msi" gives
                                    // "ProdA\1.0\ProdA.msi". Without "InstallCache", LastIndexOf
                                    // returns -1, so the cut starts at index 12. A path shorter
                                    // than 12 characters throws ArgumentOutOfRangeException, which
                                    // CreateInstallSource catches.
                                    productData.SetUpUri = productData.InstallSource.Substring(productData.InstallSource.LastIndexOf("InstallCache") + 13);
                                    productData.LocalVariableListPath = localvariableListPath;
                                    productData.ServerVariableListPath = productData.LocalVariableListPath.Substring(productData.LocalVariableListPath.LastIndexOf("InstallCache") + 13);
                                }
                                else
                                {
                                    // The folder exists but the package file does not, so the
                                    // paths are recorded without OriginalPackageSize.
                                    installSource = Path.Combine(product.InstallSource, product.AdvertisedPackageName ?? string.Empty);
                                    localvariableListPath = Path.Combine(product.InstallSource, "VariablesList.xml");

                                    productData.InstallSource = installSource;
                                    productData.SetUpUri = productData.InstallSource.Substring(productData.InstallSource.LastIndexOf("InstallCache") + 13);
                                    productData.LocalVariableListPath = localvariableListPath;
                                    productData.ServerVariableListPath = productData.LocalVariableListPath.Substring(productData.LocalVariableListPath.LastIndexOf("InstallCache") + 13);
                                }
                            }
                            else
                            {
                                // The source folder is gone, so the paths are still derived from
                                // the recorded InstallSource string.
                                installSource = Path.Combine(product.InstallSource, product.AdvertisedPackageName ?? string.Empty);
                                localvariableListPath = Path.Combine(product.InstallSource, "VariablesList.xml");

                                productData.InstallSource = installSource;
                                productData.SetUpUri = productData.InstallSource.Substring(productData.InstallSource.LastIndexOf("InstallCache") + 13);
                                productData.LocalVariableListPath = localvariableListPath;
                                productData.ServerVariableListPath = productData.LocalVariableListPath.Substring(productData.LocalVariableListPath.LastIndexOf("InstallCache") + 13);
                            }
                        }
                        if (isInstalled)
                        {
                            installDataList.ProductMetaDataList.Add(productData);
                        }
                    }
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteTraceLog(methodName, "installedProducts count is less than 0");
                    return;
                }
            }
            else
            {
                LogHelper.LogHelperInstance.WriteTraceLog(methodName, "installedProducts is NULL");
            }
        }

        private static void GetInstalledPatchUpdates()
        {
            string methodName = "InstallSourceManager-GetInstalledPatchUpdates()";
            List<Guid> productGuids = new List<Guid>();
            foreach (var productGuidKey in ProductDataResource.Keys)
            {
                Guid productGuid;
                // Keys that are not GUIDs are left out of the service query but are still used for
                // the local patch enumeration below.
                if (Guid.TryParse(productGuidKey, out productGuid))
                {
                    productGuids.Add(productGuid);
                }
            }
            // The result is looked up by product GUID. Each value is a set of service-side patch
            // entries carrying PatchFileName, PatchFolderUri and PatchGuid.
            var patchInfoModel = CoreLocalSingleton.Instance.GetPatchList(productGuids);
            List<PatchInstallation> patchList = new List<PatchInstallation>();

            if (ProductDataResource != null && ProductDataResource.Count > 0)
            {
                foreach (KeyValuePair<string, string> prod in ProductDataResource)
                {
                    // Superseded, obsoleted and registered patches are included alongside applied
                    // ones, so inactive patches are reported too.
                    var patchInstallations = PatchInstallation.GetPatches(null, prod.Key, null, UserContexts.All, PatchStates.Applied | PatchStates.Superseded | PatchStates.Obsoleted | PatchStates.Registered);
                    if (patchInstallations != null && patchInstallations.Any())
                    {
                        foreach (var x in patchInstallations)
                        {
                            patchList.Add(x);
                        }
                    }
                }
            }
            if (patchList != null)
            {
                // With no patches at all, the method logs and returns, and products keep a null
                // PatchMetaDataList.
                if (patchList.Count() > 0)
                {
                    var installed = patchList.Where(prod => ProductDataResource.Keys.Contains(prod.ProductCode));
                    if (installed != null)
                    {
                        if (installed.Count() > 0)
                        {
                            // Declared outside the loop, but TryGetValue reassigns it for every
                            // patch, to null when the code is not in the map.
                            string displayName = string.Empty;
                            foreach (PatchInstallation patch in installed)
                            {
                                PatchMetaData updateData = new PatchMetaData();
                                // The original patch location is rebuilt from the LastUsedSource
                                // and PackageName entries of the patch's source list.
                                updateData.InstallSource = Path.Combine(((Installation)patch).SourceList["LastUsedSource"], ((Installation)patch).SourceList["PackageName"]);
                                updateData.LocalPackage = patch.LocalPackage;
                                ProductDataResource.TryGetValue(patch.ProductCode, out displayName);
                                if (!string.IsNullOrEmpty(patch.LocalPackage) && File.Exists(patch.LocalPackage))
                                {
                                    FileInfo localProduct = new FileInfo(patch.LocalPackage);
                                    updateData.LocalPackageSize = localProduct.Length;
                                }
                                // PatchName, PatchUri and IsUninstallPatchRequired are set only
                                // when a source path was found. Otherwise PatchName stays null.
                                if (!string.IsNullOrEmpty(updateData.InstallSource))
                                {
                                    if (File.Exists(updateData.InstallSource))
                                    {
                                        FileInfo origProduct = new FileInfo(updateData.InstallSource);
                                        updateData.OriginalPackageSize = origProduct.Length;
                                    }
                                    updateData.PatchName = ((Installation)patch).SourceList["PackageName"];
                                    Guid productGuid;
                                    // A ProductCode that does not parse leaves Guid.Empty, which
                                    // is then looked up like any other key.
                                    Guid.TryParse(patch.ProductCode, out productGuid);
                                    // Patch info is skipped when the service returned no entry for
                                    // this product GUID.
                                    var productPatchSet = patchInfoModel.ContainsKey(productGuid) ? patchInfoModel[productGuid] : null;
                                    if (productPatchSet != null)
                                    {
                                        // The first service entry with the same file name supplies
                                        // the folder, for example a PatchFolderUri joined with
                                        // "ProdA_2.1.0.15.msp". When no entry matches, PatchUri is
                                        // empty.
                                        var patchInfoList = productPatchSet.Where(p => p.PatchFileName == updateData.PatchName);
                                        if (patchInfoList.Count() > 0)
                                        {
                                            updateData.PatchUri = Path.Combine(patchInfoList.First().PatchFolderUri, updateData.PatchName);
                                        }
                                        else
                                        {
                                            updateData.PatchUri = string.Empty;
                                        }

                                        // new Guid throws FormatException for a PatchCode that is
                                        // not a GUID, which aborts the whole run through the outer
                                        // catch. A patch missing from the service's set is flagged
                                        // IsUninstallPatchRequired = true.
                                        var activePatchInfoList = productPatchSet.Where(p => p.PatchGuid == new Guid(patch.PatchCode));
                                        if (activePatchInfoList != null && activePatchInfoList.Count() > 0)
                                        {
                                            updateData.IsUninstallPatchRequired = false;
                                        }
                                        else
                                        {
                                            updateData.IsUninstallPatchRequired = true;
                                        }
                                    }
                                }
                                // The patch is added to every product entry whose display name
                                // matches, so two product codes sharing a name each receive it.
                                foreach (var product in installDataList.ProductMetaDataList)
                                {
                                    if (product.ProductName == displayName)
                                    {
                                        var regex = new Regex(versionRegPattren);
                                        string patchName = regex.Match(updateData.PatchName).Value;
                                        if (!string.IsNullOrEmpty(patchName))
                                        {
                                            updateData.PatchVersion = patchName;
                                            updateData.PatchGuid = patch.PatchCode;
                                        }

                                        // The patch list is created on the first patch matched to
                                        // a product.
                                        if (product.PatchMetaDataList == null)
                                            product.PatchMetaDataList = new List<PatchMetaData>();

                                        product.PatchMetaDataList.Add(updateData);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog(methodName, "installedProducts count is less than 0");
                        return;
                    }
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteTraceLog(methodName, "installedProducts is NULL");
                    return;
                }
            }
            else
            {
                LogHelper.LogHelperInstance.WriteTraceLog(methodName, "allpatches is NULL");
            }
        }
    }
}
