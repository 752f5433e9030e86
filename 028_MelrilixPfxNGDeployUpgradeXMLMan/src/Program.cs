/*
 * Reads AllProductsMetadata.xml next to the executable and, for each Product element marked
 * IsUpgradeXMLRequired="true" that Windows Installer reports as installed, rewrites that product's
 * XML file in its install folder. The rewrite starts from a fresh Products object returned by
 * CommonBootStrapperManager.GetProductXML. It copies into it the package file locations (matched
 * by ShortName) and the finalize command arguments (matched by Order) from the existing file, then
 * expands the [INSTALL_CACHE_LOCATION] token. An existing file is read as a single Product, or as
 * a Products list when a Products element is present, and is always written back in the Products
 * layout. The result is serialized into machine-scoped isolated storage and copied over the
 * original file, so Main must set the cache root before any product is processed.
 */
namespace Melrilix.Pfx.NGDeploy.UpgradeXMLManager
{
    using Melrilix.Pfx.NGDeploy.Client.Common;
    using Shared.Helper;
    using Product = Melrilix.Pfx.NGDeploy.Client.Common.Product;
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.IO;
    using System.IO.IsolatedStorage;
    using System.Linq;
    using System.Reflection;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Serialization;

    internal static class Program
    {
        #region Data Members

        /// <summary>
        /// Null until LoadOrCreateLock first runs; after that, the one object that both Main and
        /// UpdateProductXML lock on.
        /// </summary>
        private static object _loadOrCreateLock = null;
        private const string TAX_XML_FILE = "Tax.xml";
        /// <summary>
        /// Set once in Main from the configured culture, and read by SyncNewProductXML as the
        /// replacement text for the [INSTALL_CACHE_LOCATION] token.
        /// </summary>
        private static string _installCacheRootLocation = string.Empty;
        /// <summary>
        /// This will read the culture name from application configuration.
        /// </summary>
        static string culterName = ConfigurationManager.AppSettings["CultureName"].ToString();
        #endregion

        #region Main
        /// <summary>
        /// The entry point of the program, where the program control starts and ends.
        /// </summary>
        [STAThread]
        private static int Main()
        {
            // Trimming and lower-casing let values such as " EN-CA " match; any culture other than
            // the two listed falls to the default branch, which picks the same folder as en-us.
            switch (culterName.Trim().ToLowerInvariant())
            {
                case "en-us":
                    IUManagerFields.InstallCacheFolder = "ProSystem fx Suite";
                    break;
                case "en-ca":
                    IUManagerFields.InstallCacheFolder = "MELRILIX Accountants Suite";
                    break;
                default:
                    IUManagerFields.InstallCacheFolder = "ProSystem fx Suite";
                    break;
            }
            // With folder name F, the root becomes <CommonApplicationData>\ELDETEC\F\InstallCache;
            // it must be set before the loop, because the token replacement reads it.
            _installCacheRootLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ELDETEC\\" + IUManagerFields.InstallCacheFolder + "\\InstallCache");
            // Starts at 0 (success); each product that fails overwrites it with its own
            // ErrorExitCode, so when products with codes 5 and then 7 both fail, Main returns 7.
            int exitCode = 0;
            try
            {
                lock (LoadOrCreateLock())
                {
                    string installLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    LogHelper.LogHelperInstance.WriteTraceLog("UpgradeXMLManager", string.Format("UpgradeXMLManager Installed Location: {0}", installLocation));
                    // A missing or malformed metadata file throws here, and the outer catch turns
                    // that into exit code -1.
                    XElement allProductsMetadataXML = XElement.Load(Path.Combine(installLocation, "AllProductsMetadata.xml"));
                    // The comparison is exact and case-sensitive, so "True" is skipped; a Product
                    // without this attribute throws NullReferenceException on .Value, which ends
                    // the run with -1.
                    var nonIUProducts = from nonIUProduct in allProductsMetadataXML.Descendants("Product") where nonIUProduct.Attribute("IsUpgradeXMLRequired").Value == "true" select nonIUProduct;
                    bool IsMSIInstalled = false;
                    string ProductName = string.Empty;
                    string ProductGUID = string.Empty;

                    foreach (XElement nonIUProduct in nonIUProducts)
                    {
                        ProductGUID = nonIUProduct.Attribute("GUID").Value;
                        // A GUID string that does not parse throws FormatException, which stops
                        // the loop, leaving later products unprocessed, and returns -1.
                        IsMSIInstalled = Shared.Helper.Msi.MsiHelper.IsProductInstalled(new Guid(ProductGUID));
                        ProductName = nonIUProduct.Attribute("Name").Value;
                        if (IsMSIInstalled)
                        {
                            LogHelper.LogHelperInstance.WriteTraceLog("UpgradeXMLManager", string.Format("{0} is installed", ProductName));
                            // UpdateProductXML also returns true when there is no install location
                            // or no product file, so only an empty GUID or a failed read, merge or
                            // save reaches the else branch.
                            if (UpdateProductXML(ProductName, new Guid(ProductGUID)) == true)
                            {
                                LogHelper.LogHelperInstance.WriteTraceLog("UpgradeXMLManager", string.Format("{0} product xml file is updated", ProductName));
                            }
                            else
                            {
                                LogHelper.LogHelperInstance.WriteTraceLog("UpgradeXMLManager", string.Format("{0} product xml file is not updated. EXIT Code: {1}", ProductName, nonIUProduct.Attribute("ErrorExitCode").Value));
                                // The attribute must hold an integer; a missing or non-numeric
                                // value throws and is reported as -1 by the catch below.
                                exitCode = Convert.ToInt32(nonIUProduct.Attribute("ErrorExitCode").Value);
                            }
                        }
                        else
                        {
                            LogHelper.LogHelperInstance.WriteTraceLog("UpgradeXMLManager", string.Format("{0} is not installed", ProductName));
                        }
                    }
                }
            }

            catch (Exception upgradexmlEx)
            {
                // Any exception abandons the remaining products, and -1 replaces whatever code
                // earlier products set.
                exitCode = -1;
                LogHelper.LogHelperInstance.WriteTraceLog("UpgradeXMLManager", upgradexmlEx.Message);
            }
            return exitCode;
        }
        #endregion

        #region Methods

        #region UpgradeProductXML
        /// <summary>
        /// This method will upgrade Product XML by GUID.
        /// </summary>
        private static bool UpdateProductXML(string productShortName, Guid productGuid)
        {
            // The result starts as true, so the paths that skip work (no install location, no file
            // on disk) report success to Main.
            bool isOldProductXMLAlreadyMigratedToNewSchema = false, isProductXMLUpdatedSuccessfullyFlag = true;
            // An empty GUID is the only input rejected outright, and Main then records that
            // product's ErrorExitCode.
            if (productGuid == Guid.Empty) return false;

            // InstallLocation is the Windows Installer property of the installed product; an empty
            // value means there is no folder to look in.
            string _installLocation = Shared.Helper.Msi.MsiHelper.GetStringFromProductInfo(productGuid, "InstallLocation");
            if (!string.IsNullOrEmpty(_installLocation))
            {
                // The file is named after the product's Name attribute, so Name "X" with install
                // folder D gives D\X.xml.
                string strPathFull = Path.Combine(_installLocation, productShortName + ".xml");

                // Main already holds this lock, and a Monitor lock re-enters on the same thread,
                // so this second lock does not block.
                lock (LoadOrCreateLock())
                {
                    if (File.Exists(strPathFull))
                    {
                        // The choice of reader depends only on whether a Products element exists
                        // anywhere in the file, the root included.
                        isOldProductXMLAlreadyMigratedToNewSchema = CheckIfOldProductXMLAlreadyMigratedToNewSchema(strPathFull);
                        if (!isOldProductXMLAlreadyMigratedToNewSchema)
                        {
                            isProductXMLUpdatedSuccessfullyFlag = IsProductXMLUpdated(strPathFull, productShortName);
                        }
                        else
                        {
                            isProductXMLUpdatedSuccessfullyFlag = IsProductXMLUpdatedNew(strPathFull, productShortName);
                        }
                    }
                    else
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog("UpgradeXMLManager", "Path not found : " + strPathFull);
                    }
                }
            }
            else
            {
                LogHelper.LogHelperInstance.WriteTraceLog(string.Format("{0} is not installed", productShortName));
            }
            return isProductXMLUpdatedSuccessfullyFlag;
        }

        /// <summary>
        /// Loads the whole file to inspect its shape; a malformed file throws here, and nothing in
        /// UpdateProductXML catches it, so Main ends with -1.
        /// </summary>
        private static bool CheckIfOldProductXMLAlreadyMigratedToNewSchema(string oldProductXMLPath)
        {
            bool isOldProductXMLAlreadyMigratedToNewSchema = false;
            XElement oldProductXMLFile = XElement.Load(oldProductXMLPath);
            // DescendantsAndSelf also matches the root element, so a file whose root is <Products>
            // counts as the new layout.
            var nbProductsNode = from ngProduct in oldProductXMLFile.DescendantsAndSelf("Products") select ngProduct;
            if (nbProductsNode.Count() > 0)
            {
                isOldProductXMLAlreadyMigratedToNewSchema = true;
            }
            return isOldProductXMLAlreadyMigratedToNewSchema;
        }

        #endregion

        #region IsProductXMLUpdated

        /// <summary>
        /// Reads an existing file whose root is a single Product, merges its settings into the
        /// freshly built Products object and saves the result; any exception is logged and returns
        /// false.
        /// </summary>
        private static bool IsProductXMLUpdated(string oldProductXMLAbsolutePath, string productShortName)
        {
            string thisAPI = "IsProductXMLUpdated";
            bool isProductXMLUpdatedSuccessfullyFlag = true;
            try
            {
                // Step 1:
                Product oldProductXML = new Product();

                // Read the entire XML file using a FileStream instance.
                using (FileStream fs = new FileStream(oldProductXMLAbsolutePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    var xmlSerializer = new XmlSerializer(typeof(Product));
                    var xmlTextReader = new XmlTextReader(fs);
                    // With no resolver set, DTDs or external entities referenced by the file are
                    // not fetched while it is deserialized.
                    xmlTextReader.XmlResolver = null;
                    oldProductXML = (Product)xmlSerializer.Deserialize(xmlTextReader);
                    //close FileStream object                    
                    fs.Dispose();
                    fs.Close();
                }

                // Step 2:
                Products newProductXML = CommonBootStrapperManager.GetProductXML(productShortName);

                if (oldProductXML != null)
                {
                    if (newProductXML != null)
                    {
                        // Step 3:
                        foreach (PackageFile updatepackagefile in oldProductXML.PackageFileGroup)
                        {
                            // Each old package file gives its Location to every new entry with the
                            // same ShortName; ShortNames found in only one of the lists are left
                            // untouched, and if the old list repeats a ShortName, the later entry
                            // wins.
                            newProductXML.ProductList[0].PackageFileGroup.FindAll(packagefile => packagefile.ShortName == updatepackagefile.ShortName).ForEach(a => a.Location = updatepackagefile.Location);
                        }
                        // Step 4:
                        foreach (ExecuteCommand oldExecuteCommand in oldProductXML.Finalize.ExecuteCommandGroup.ExecuteCommand)
                        {
                            // Arguments are carried over by Order alone, so the command at Order 3
                            // in the new file takes the arguments of the old command at Order 3,
                            // whatever its command text.
                            newProductXML.ProductList[0].Finalize.ExecuteCommandGroup.ExecuteCommand.FindAll(newExecuteCommand => newExecuteCommand.Order == oldExecuteCommand.Order).ForEach(a => a.Arguments = oldExecuteCommand.Arguments);
                        }
                        // The flag still holds true at this point, because only the catch block
                        // sets it to false, so SyncNewProductXML proceeds to save.
                        SyncNewProductXML(oldProductXMLAbsolutePath, ref productShortName, thisAPI, ref isProductXMLUpdatedSuccessfullyFlag, newProductXML);
                        newProductXML = null;
                    }
                    else
                    {
                        LogHelper.LogHelperInstance.WriteErrorLog(thisAPI, "Product node is null in xml file - " + productShortName);
                    }
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteErrorLog(string.Format("{0} Product XML is Missing", productShortName), new Exception(string.Format("{0} Product XML is Missing", productShortName)));
                }
            }
            catch (Exception err)
            {
                LogHelper.LogHelperInstance.WriteErrorLog(thisAPI, err);
                isProductXMLUpdatedSuccessfullyFlag = false;
            }
            return isProductXMLUpdatedSuccessfullyFlag;
        }

        /// <summary>
        /// Works on ProductList[0] only, expanding the token in prerequisite locations and
        /// arguments and in package locations, and then saves through SaveUpgradedProductXML.
        /// Because it runs after the merge, a location copied from the old file that contains the
        /// token is expanded as well.
        /// </summary>
        private static void SyncNewProductXML(string oldProductXMLAbsolutePath, ref string productShortName, string thisAPI, ref bool isProductXMLUpdatedSuccessfullyFlag, Products newProductXML)
        {
            // Blank or whitespace values are skipped; String.Replace swaps every occurrence, so
            // "[INSTALL_CACHE_LOCATION]\Pkg\a.msi" becomes "<cache root>\Pkg\a.msi".
            newProductXML.ProductList[0].PrerequisiteFileGroup.FindAll(p => !string.IsNullOrWhiteSpace(p.Location) && p.Location.Contains("[INSTALL_CACHE_LOCATION]")).ForEach(a => a.Location = a.Location.Replace("[INSTALL_CACHE_LOCATION]", _installCacheRootLocation));
            LogHelper.LogHelperInstance.WriteTraceLog(thisAPI, "UPDATED ALL PrerequisiteFileGroup\\PrerequisiteFile\\Location");
            newProductXML.ProductList[0].PrerequisiteFileGroup.FindAll(p => !string.IsNullOrWhiteSpace(p.Arguments) && p.Arguments.Contains("[INSTALL_CACHE_LOCATION]")).ForEach(a => a.Arguments = a.Arguments.Replace("[INSTALL_CACHE_LOCATION]", _installCacheRootLocation));
            LogHelper.LogHelperInstance.WriteTraceLog(thisAPI, "UPDATED ALL PrerequisiteFileGroup\\PrerequisiteFile\\Arguments");
            newProductXML.ProductList[0].PackageFileGroup.FindAll(p => !string.IsNullOrWhiteSpace(p.Location) && p.Location.Contains("[INSTALL_CACHE_LOCATION]")).ForEach(a => a.Location = a.Location.Replace("[INSTALL_CACHE_LOCATION]", _installCacheRootLocation));
            LogHelper.LogHelperInstance.WriteTraceLog(thisAPI, "UPDATED ALL PackageFileGroup\\PackageFile\\Location");
            if (isProductXMLUpdatedSuccessfullyFlag)
            {
                // The caller's productShortName is reassigned through ref to the returned name,
                // which ends in ".xml".
                productShortName = SaveUpgradedProductXML(oldProductXMLAbsolutePath, productShortName, newProductXML);
            }
            else
            {
                // When the flag arrives false, the save is skipped and the flag is reset to true,
                // so the caller reports success.
                isProductXMLUpdatedSuccessfullyFlag = true;
                LogHelper.LogHelperInstance.WriteTraceLog(thisAPI, productShortName + " file is not required to be Updated");
            }
        }



        #endregion

        #region IsProductXMLUpdatedNew
        /// <summary>
        /// Same merge as IsProductXMLUpdated, but for a file whose root is Products; only
        /// ProductList[0] of the old file is read, and an empty list throws
        /// ArgumentOutOfRangeException, which is caught and returns false.
        /// </summary>
        private static bool IsProductXMLUpdatedNew(string oldProductXMLAbsolutePath, string productShortName)
        {
            string thisAPI = "IsProductXMLUpdatedNew";
            bool isProductXMLUpdatedSuccessfullyFlag = true;
            try
            {
                // Step 1:
                Products oldProductXML = new Products();

                // Read the entire XML file using a FileStream instance.
                using (FileStream fs = new FileStream(oldProductXMLAbsolutePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    var xmlSerializer = new XmlSerializer(typeof(Products));
                    var xmlTextReader = new XmlTextReader(fs);
                    xmlTextReader.XmlResolver = null;
                    oldProductXML = (Products)xmlSerializer.Deserialize(xmlTextReader);
                    //close FileStream object
                    fs.Dispose();
                    fs.Close();
                }

                // Step 2:
                Products newProductXML = CommonBootStrapperManager.GetProductXML(productShortName);

                if (oldProductXML != null)
                {
                    if (newProductXML != null)
                    {
                        // Step 3:
                        foreach (PackageFile updatepackagefile in oldProductXML.ProductList[0].PackageFileGroup)
                        {
                            newProductXML.ProductList[0].PackageFileGroup.FindAll(packagefile => packagefile.ShortName == updatepackagefile.ShortName).ForEach(a => a.Location = updatepackagefile.Location);
                        }
                        // Step 4:
                        foreach (ExecuteCommand oldExecuteCommand in oldProductXML.ProductList[0].Finalize.ExecuteCommandGroup.ExecuteCommand)
                        {
                            newProductXML.ProductList[0].Finalize.ExecuteCommandGroup.ExecuteCommand.FindAll(newExecuteCommand => newExecuteCommand.Order == oldExecuteCommand.Order).ForEach(a => a.Arguments = oldExecuteCommand.Arguments);
                        }
                        // Step 5:
                        SyncNewProductXML(oldProductXMLAbsolutePath, ref productShortName, thisAPI, ref isProductXMLUpdatedSuccessfullyFlag, newProductXML);
                        newProductXML = null;
                    }
                    else
                    {
                        LogHelper.LogHelperInstance.WriteErrorLog(thisAPI, "Product node is null in xml file - " + productShortName);
                    }
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteErrorLog(string.Format("{0} Product XML is Missing", productShortName), new Exception(string.Format("{0} Product XML is Missing", productShortName)));
                }
            }
            catch (Exception err)
            {
                LogHelper.LogHelperInstance.WriteErrorLog(thisAPI, err);
                isProductXMLUpdatedSuccessfullyFlag = false;
            }
            return isProductXMLUpdatedSuccessfullyFlag;
        }
        #endregion

        #region SaveUpgradedXML

        /// <summary>
        /// Writes the merged Products to a file in the isolated store and then copies that file
        /// over the original product XML, returning the file name it used.
        /// </summary>
        private static string SaveUpgradedProductXML(string oldProductXMLAbsolutePath, string productShortName, Products newProductXML)
        {
            //Find the application isolated storage store        
            IsolatedStorageFile store = IsolatedStorageFile.GetMachineStoreForAssembly();
            // The same name, such as X.xml, is used both for the isolated-storage file and for the
            // return value.
            productShortName = productShortName + ".xml";

            LogHelper.LogHelperInstance.WriteTraceLog("SaveUpgradedProductXML", productShortName + " file is going to be Updated");

            string[] files = store.GetFileNames(productShortName);

            // FileMode.Create truncates any file of the same name already in the store, so each
            // run starts from an empty file.
            IsolatedStorageFileStream userStream = new IsolatedStorageFileStream(productShortName,
                     FileMode.Create, FileAccess.Write, store);

            //Create a seriailzer instance and use it to save the stronlyTypedXMLObject in to the file stream            
            using (StreamWriter userWriter = new StreamWriter(userStream))
            {
                //Create an XML serializer for Products class
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(Products));
                //Save the Products class object as an XML to isolated storage file
                xmlSerializer.Serialize(userWriter, newProductXML);
            }
            // FIND IFOLATED STORAGE PATH BY REFLECTION SINCE m_FullPath IS NONPUBLIC FIELD        
            // Mono has no such field; there the file lies in the store's Root folder.
            string strUploadPath = (userStream.GetType().GetField("m_FullPath", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(userStream)
                ?? Path.Combine((string)typeof(IsolatedStorageFile).GetProperty("Root", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(store), productShortName)).ToString();
            // Disposing the StreamWriter closed userStream, but the path read from the stream
            // object stays available for the copy below.
            LogHelper.LogHelperInstance.WriteTraceLog("SaveUpgradedProductXML", "Isolated Storage Path: " + strUploadPath);
            if (!string.IsNullOrEmpty(strUploadPath))
            {

                //Copy Isolated storage Product xml file to local Product xml     
                FileInfo fiInstList = new FileInfo(strUploadPath);
                // Passing true overwrites the existing product XML in the install folder with the
                // upgraded content.
                fiInstList.CopyTo(oldProductXMLAbsolutePath, true);
                strUploadPath = string.Empty;
            }

            store.Dispose();
            store.Close();

            LogHelper.LogHelperInstance.WriteTraceLog("UpgradeManager.cs: IsProductXMLUpdated()", productShortName + " file is Updated successfully");
            // The returned name includes ".xml", which is why the caller's productShortName
            // changes after the save.
            return productShortName;
        }
        #endregion

        /// <summary>
        /// Creates the lock object on first use and returns that same instance on every later call.
        /// </summary>
        private static object LoadOrCreateLock()
        {
            if (_loadOrCreateLock == null)
            {
                _loadOrCreateLock = new object();
            }
            return _loadOrCreateLock;
        }
        #endregion

    }

}
