/*
 * Loads product control XML into the `Products` model, either from resources embedded in the
 * assembly and keyed by product name, or from files on disk, and writes that model back out.
 * `GenarateControlFile` builds on `GetProductXMLs`: it loads one embedded product and then
 * rewrites the first product's prerequisite, package, copy-file and command paths against an
 * install cache root. The two save methods run under one shared static lock object. One writes
 * through machine-scoped isolated storage and copies the result to the destination; the other
 * writes straight to the destination. The loaders log failures and rethrow them, and the
 * multi-load helpers keep only the first `Product` of each document.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.IO.IsolatedStorage;
using System.Windows;
using System.Reflection;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using System.Collections.Generic;

namespace Melrilix.Pfx.NGDeploy.Client.Common
{
    /// <summary>
    /// Common boot strapper Manager.
    /// </summary>   
    public class CommonBootStrapperManager
    {
        /// <summary>
        ///  Load Or Create Lock.
        /// </summary>
        private static object _loadOrCreateLock;

        /// <summary>
        /// Constructor
        /// </summary>
        public CommonBootStrapperManager()
        {
        }

        /// <summary>
        /// Get product xml XML
        /// </summary>
        /// <param name="productName">product Name</param>
        /// <returns>ProductXML</returns>
        public static Products GetProductXML(string productName)
        {
            Products productXml = null;
            // A serializer is built on every call, and it is built before the `try`, so a failure
            // to construct it is not logged here.
            XmlSerializer xmlSCommon = new XmlSerializer(typeof(Products));            
            try
            {
                // The name is the fixed namespace prefix plus the product name. For example, "Tax"
                // gives "Melrilix.Pfx.NGDeploy.Client.Common.CommonBootStrapper.Tax.xml". If no
                // resource has that name, `GetManifestResourceStream` returns null and
                // `Deserialize` throws, so the catch logs the failure and rethrows it.
                var resourceName = "Melrilix.Pfx.NGDeploy.Client.Common.CommonBootStrapper." + productName + ".xml";
                using (var resourceStream = typeof(CommonBootStrapperManager).Assembly.GetManifestResourceStream(resourceName))
                {                    
                    productXml = (Products)xmlSCommon.Deserialize(resourceStream);
                }
            }
            catch (Exception ex)
            {
                // This loader writes to the audit log, while the path loader writes to the error
                // log. A bare `throw` rethrows with the original stack trace, so a caller gets the
                // exception, never a null result.
                LogHelper.LogHelperInstance.WriteAuditLog("CommonBootStrapperManager:GetPrductXML", ex.ToString());
                productXml = null;
                throw;
            }
            return productXml;
        }

        /// <summary>
        /// Get product xml XML
        /// </summary>
        /// <param name="fullXMLfilePath">Full path of the product XML</param>
        /// <returns>ProductXML</returns>
        public static Products GetProductXMLFromPath(string fullXMLfilePath)
        {
            Products productXml = null;           
            try
            {
                // Just do a quick check to see if the file exists.
                if (!File.Exists(fullXMLfilePath))
                {
                    // A missing file gives null instead of an exception. `GetMultiProductXMLs`
                    // relies on this to skip absent paths.
                    return productXml;
                }
                // `FileShare.ReadWrite` lets the file be read even while another handle has it
                // open for writing.
                using (FileStream fsReadProduct = new FileStream(fullXMLfilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    XmlSerializer xmlSCommon = new XmlSerializer(typeof(Products));
                    productXml = (Products)xmlSCommon.Deserialize(fsReadProduct);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("CommonBootStrapperManager:GetProductXMLFromPath", ex);
                productXml = null;
                throw;
            }
            return productXml;
        }

        /// <summary>
        /// Save Product Production XML.
        /// </summary>
        /// <param name="productData">XML model</param>
        /// <param name="productName">product name</param>
        /// <param name="destinationPath">Destination Path</param>
        /// <returns>bool value</returns>
        public static bool SaveProductXML(Product productData, string productName, string destinationPath)
        {
            bool saveProduct = false;

            // Both save methods lock the same object, so their writes never overlap within this
            // process.
            lock (LoadOrCreateLock())
            {
                string fileName = productName + ".xml";

                // The XML is first written into the machine-level isolated store for this
                // assembly, and from there it is copied to the destination.
                IsolatedStorageFile userStore = IsolatedStorageFile.GetMachineStoreForAssembly();
                string[] fileNames = userStore.GetFileNames(fileName);

                // `FileMode.Create` truncates any earlier file of the same name in the store.
                IsolatedStorageFileStream userStream = new IsolatedStorageFileStream(fileName, FileMode.Create, FileAccess.Write, userStore);

                // Disposing the writer also closes `userStream`, which flushes the XML to disk
                // before the physical path is read and copied.
                using (StreamWriter userWriter = new StreamWriter(userStream))
                {
                    XmlSerializer x = new XmlSerializer(typeof(Product));
                    x.Serialize(userWriter, productData);
                }

                // Reads the private field m_FullPath through reflection to get the physical file
                // path. Mono has no such field; there the file lies in the store's Root folder.
                string path = (userStream.GetType().GetField("m_FullPath", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(userStream)
                    ?? System.IO.Path.Combine((string)typeof(IsolatedStorageFile).GetProperty("Root", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(userStore), fileName)).ToString();
                
                // Copy the generated file at required location.
                if (!string.IsNullOrEmpty(path))
                {
                    FileInfo fi = new FileInfo(path);
                    // Overwrite is true, so an existing file at the destination is replaced. The
                    // destination folder must already exist, or `CopyTo` throws.
                    fi.CopyTo(System.IO.Path.Combine(destinationPath, fileName), true);
                    path = string.Empty;                   
                }

                // The store is released only after the copy, because the copy reads the file from
                // inside the store.
                userStore.Dispose();
                userStore.Close();

                // The returned flag is the initial `false` on every path that reaches here; a
                // failure surfaces as an exception instead.
                return saveProduct;
            }
        }

        /// <summary>
        /// Save Product Production XML.
        /// </summary>
        /// <param name="productData">XML model</param>
        /// <param name="productName">product name</param>
        /// <param name="destinationPath">Destination Path</param>
        public static void SaveProductXMLToSetupLocation(Products productData, string productName, string destinationPath)
        {
            // This takes the same lock as `SaveProductXML`. The file is written directly, and the
            // `StreamWriter` path constructor creates the file or overwrites it.
            lock (LoadOrCreateLock())
            {
                string fileName = productName + ".xml";
                using (StreamWriter setupWriter = new StreamWriter(Path.Combine(destinationPath, fileName)))
                {
                    XmlSerializer xmlSetupControlInformation = new XmlSerializer(typeof(Products));
                    xmlSetupControlInformation.Serialize(setupWriter, productData);
                }
            }
        }

        /// <summary>
        /// Loads or creates lock.
        /// </summary>
        /// <returns></returns>
        private static object LoadOrCreateLock()
        {
            // The lock object is created on first use and then reused by every later save.
            if (_loadOrCreateLock == null)
            {
                _loadOrCreateLock = new object();
            }

            return _loadOrCreateLock;
        }

        /// <summary>
        /// Genarate Control File
        /// </summary>
        /// <param name="systemproductInfo">System product information</param>
        /// <param name="productSetupFolderPath">Product Setup Location</param>
        /// <param name="installCacheRootLocation">iNstall cache root location</param>
        /// <param name="nameofxmlfile">namo of xmlfile</param>
        /// <returns>Product List</returns>
        public static Products GenarateControlFile(Melrilix.Pfx.NGDeploy.Shared.Helper.ProductInfo systemproductInfo, string productSetupFolderPath, string installCacheRootLocation, string nameofxmlfile)
        {
            Products productinformationXML = null;

            try
            {
                // Only the one embedded resource named by `nameofxmlfile` is loaded. A load
                // failure is rethrown by `GetProductXML` and logged again below.
                productinformationXML = GetProductXMLs(new List<string>() { nameofxmlfile });
                if (productinformationXML != null)
                {
                    // Only `ProductList[0]` is rewritten. If the cache root is blank or the list
                    // is empty, the loaded data is returned unchanged.
                    if (!string.IsNullOrWhiteSpace(installCacheRootLocation) && productinformationXML.ProductList != null && productinformationXML.ProductList.Count > 0)
                    {
                        //Update prerequisite path
                        productinformationXML.ProductList[0].PrerequisiteFileGroup.FindAll(p => { return (!string.IsNullOrEmpty(p.Location) && p.Location.Contains("[INSTALL_CACHE_LOCATION]")); }).ForEach((a) =>
                        {
                            // Every occurrence of the placeholder is replaced. For example, root
                            // "C:\Cache" and Location "[INSTALL_CACHE_LOCATION]\pre\a.exe" give
                            // "C:\Cache\pre\a.exe". A null `PrerequisiteFileGroup` would throw
                            // `NullReferenceException`.
                            a.Location = a.Location.Replace("[INSTALL_CACHE_LOCATION]", installCacheRootLocation);
                        });

                        productinformationXML.ProductList[0].PrerequisiteFileGroup.FindAll(p => { return (!string.IsNullOrEmpty(p.Arguments) && p.Arguments.Contains("[INSTALL_CACHE_LOCATION]")); }).ForEach((a) =>
                        {
                            a.Arguments = a.Arguments.Replace("[INSTALL_CACHE_LOCATION]", installCacheRootLocation);
                        });

                        //Update Package Path
                        productinformationXML.ProductList[0].PackageFileGroup.FindAll(p => { return (!string.IsNullOrEmpty(p.Location) && p.Location.Contains("[INSTALL_CACHE_LOCATION]")); }).ForEach((a) =>
                        {
                            a.Location = a.Location.Replace("[INSTALL_CACHE_LOCATION]", installCacheRootLocation);
                        });

                        //Update package and copy file paths of the product components
                        foreach (Melrilix.Pfx.NGDeploy.Shared.Helper.ProductInfo productinfo in systemproductInfo.ProductComponentList)
                        {
                            productinformationXML.ProductList[0].PackageFileGroup.FindAll(package => { return (!string.IsNullOrEmpty(package.Location) &&
                            package.ShortName == productinfo.ShortName); }).ForEach((a) =>
                            {
                                // A component's package that matches by `ShortName` gets the root
                                // plus that component's `SetupFolderUri` in front of it. For
                                // example, "C:\Cache", "CompA" and "pkg.msi" give
                                // "C:\Cache\CompA\pkg.msi". A Location that is already rooted,
                                // such as one filled from the placeholder above, comes back from
                                // `Path.Combine` unchanged.
                                a.Location = System.IO.Path.Combine(System.IO.Path.Combine(installCacheRootLocation, productinfo.SetupFolderUri), a.Location);
                            });

                            //copy files to legacy product setup location - start
                            productinformationXML.ProductList[0].Finalize.CopyFileGroup.FindAll(copypackage => { return (!string.IsNullOrEmpty(copypackage.Source) &&
                            copypackage.ShortName == productinfo.ShortName); }).ForEach((b) =>
                            {
                                // Copy-file sources get the same prefix. `Finalize` and its
                                // `CopyFileGroup` must be present in the XML, because they are not
                                // null-checked.
                                b.Source = System.IO.Path.Combine(System.IO.Path.Combine(installCacheRootLocation, productinfo.SetupFolderUri), b.Source);
                            });
                            //copy files to legacy product setup location - end
                        }

                        productinformationXML.ProductList[0].PackageFileGroup.FindAll(package => { return (!string.IsNullOrEmpty(package.Location) &&
                        package.ShortName == systemproductInfo.ShortName); }).ForEach((a) =>
                        {
                            // The main product's own packages are prefixed with its
                            // `SetupFolderUri` after the components have been handled. Rooted
                            // locations again stay as they are.
                            a.Location = System.IO.Path.Combine(System.IO.Path.Combine(installCacheRootLocation, systemproductInfo.SetupFolderUri), a.Location);
                        });                        

                        // `ExecuteCommandGroup` is the only part of `Finalize` that is
                        // null-checked, so it may be left out of the XML.
                        if (productinformationXML.ProductList[0].Finalize.ExecuteCommandGroup != null &&
                            productinformationXML.ProductList[0].Finalize.ExecuteCommandGroup.ExecuteCommand != null)
                        {
                            productinformationXML.ProductList[0].Finalize.ExecuteCommandGroup.ExecuteCommand.FindAll(executeCommand =>
                            {
                                return !string.IsNullOrEmpty(executeCommand.Arguments) && executeCommand.Arguments.Contains("[INSTALL_CACHE_LOCATION]");
                            }).ForEach((a) =>
                            {
                                // Unlike the prerequisite entries, command arguments get the root
                                // combined with the main product's `SetupFolderUri`. For example,
                                // "C:\Cache" and "Main" give "C:\Cache\Main".
                                a.Arguments = a.Arguments.Replace("[INSTALL_CACHE_LOCATION]",
                                    System.IO.Path.Combine(installCacheRootLocation, systemproductInfo.SetupFolderUri));
                            });                            
                        }
                    }
                }

            }
            catch (NullReferenceException nre)
            {
                // Missing groups in the XML, or a null `ProductComponentList`, show up here as
                // `NullReferenceException`. Both catches log the exception and rethrow it.
                LogHelper.LogHelperInstance.WriteErrorLog("CommonBootStrapperManager.GenarateControlFile", nre.ToString());
                throw;
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("CommonBootStrapperManager.GenarateControlFile", ex.ToString());
                throw;
            }

            return productinformationXML;
        }

        /// <summary>
        /// Get Product XMLs
        /// </summary>
        /// <param name="productNames">product Names</param>
        /// <returns>Product XML</returns>
        public static Products GetProductXMLs(List<string> productNames)
        {
            // The result starts empty, so an empty name list gives a `Products` whose
            // `ProductList` is empty.
            Products productData = new Products();

            foreach (string productName in productNames)
            {
                Products products = null;
                // `GetProductXML` throws rather than returning null, so one unknown name aborts
                // the whole call.
                products = GetProductXML(productName);

                if (products != null)
                {
                    // Only the first `Product` of each document is kept. A document with no
                    // `Product` element throws `ArgumentOutOfRangeException` here.
                    productData.ProductList.Add(products.ProductList[0]);
                }
            }

            return productData;
        }

        /// <summary>
        /// Reads mutipleXML Files from path
        /// </summary>
        /// <param name="fullXMLFilePaths">Full Path of tthe XMLs</param>
        /// <returns>Product XML</returns>
        public static Products GetMultiProductXMLs(List<string> fullXMLFilePaths)
        {
            Products productData = new Products();

            foreach (string xmlPath in fullXMLFilePaths)
            {
                Products products = null;
                // Verify the file exists
                products = GetProductXMLFromPath(xmlPath);

                if (products != null)
                {
                    // Only the first `Product` of each file is merged, and the result keeps the
                    // order of the input paths.
                    productData.ProductList.Add(products.ProductList[0]);
                }
            }

            return productData;
        }
    }
}
