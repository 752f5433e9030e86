/*
 * Answers license questions for the current account and user from a list of licensed-product
 * entries that is fetched from the licensing service and kept in a cache.
 * PushAccountLicensedProductsDetailsToCache makes the service call and saves the result through
 * MelrilixCacheManager. GetUserFirmAndOverLicensedProductInfoFromCache and
 * GetAccountLicensedProductsDetailsFromCache read the cache first and fall back to that push. Each
 * query method takes its entries from GetAccountLicensedProductsDetailsFromCache, which also keeps
 * the list in an instance field. The queries then scan that list linearly, matching ProductId
 * against the WorkProduct's integer value or comparing upper-cased product names. GetInstance
 * hands out one shared static instance, so that field is shared by every caller that goes through
 * it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Melrilix.ProSystemFx.Security.Authorization.License;
using Melrilix.ProSystemFx.Security.Principal;
using Melrilix.ProSystemFx.Security.Principal.License;
using Melrilix.ProSystemFx.Security.Sso;
using System.Collections.ObjectModel;


namespace Melrilix.ProSystemFx.Security.Licensing.Proxy
{
    /// <summary>
    /// Implements ILicenseChecker, as the server variant does; the difference is where the entries
    /// come from, since here they are read once from the cache and then reused.
    /// </summary>
    public class AccountLicensedProductsDetailsProcessor : ILicenseChecker
    {
        /// <summary>
        /// Shared instance created lazily by GetInstance; once set, it is returned on every later
        /// call.
        /// </summary>
        protected static AccountLicensedProductsDetailsProcessor LicenseProcessor;



        /// <summary>
        /// Entries from the first successful cache or service read. This is null until
        /// GetAccountLicensedProductsDetailsFromCache first fills it; after that, that method
        /// returns this same collection without consulting the cache again, so later cache
        /// refreshes are not seen by this instance.
        /// </summary>
        Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> objAccountLicensedProductsDetails = null;

        /// <summary>
        /// Endpoint configuration name passed to ServiceClientWrapper.UseService when the licensing
        /// service is called.
        /// </summary>
        private const string LicensingEndPointName = "AccountLicenseProviderService";

        /// <param name="LicenseYear"></param>
        public AccountLicensedProductsDetailsProcessor(int LicenseYear)
        {

        }



        public AccountLicensedProductsDetailsProcessor()
        {

        }


        public static AccountLicensedProductsDetailsProcessor GetInstance()
        {
            // The first call builds the instance and every later call returns that same object.
            if (LicenseProcessor == null)
            {
                LicenseProcessor = new AccountLicensedProductsDetailsProcessor();

            }
            return LicenseProcessor;
        }

        /// <summary>
        /// Call backend service to get all information and push to cache
        /// </summary>
        public melrilix.pfx.licensing.datacontracts.UserAndFirmLicensedProducts PushAccountLicensedProductsDetailsToCache()
        {
            melrilix.pfx.licensing.datacontracts.UserAndFirmLicensedProducts melrilixLicProducts = new melrilix.pfx.licensing.datacontracts.UserAndFirmLicensedProducts();

            // Calls GetUserFirmAndOverLicensedProductInfo on the service contract through the
            // wrapper. The wrapper is given the endpoint name, a label naming this method, the
            // ReconfigureChannelRetryOnce action behavior and the numeric settings as they stand.
            // Whatever it returns is what gets cached and returned below.
            melrilixLicProducts = MELRILIX.Infrastructure.ServiceModel.Factories.ServiceClientWrapper.UseService(LicensingEndPointName, (IAccountLicenseProviderServiceContract objAccountLicenseProviderProxy) => objAccountLicenseProviderProxy.GetUserFirmAndOverLicensedProductInfo(), "Licensing.Proxy.AccountLicensedProductsDetailsProcessor.PushAccountLicensedProductsDetailsToCache", MELRILIX.Infrastructure.ServiceModel.Factories.ServiceClientWrapper.ActionBehavior.ReconfigureChannelRetryOnce, 3, 15, 15);

            //Push the data to cache by Licensing Key
            MelrilixCacheManager.SaveUserLicensingCache(melrilixLicProducts);

            //Send the Licensing object to caller
            return melrilixLicProducts;

        }

        /// <summary>
        /// Get UserAndFirmLicensedProducts from Cache, or from the backend when the cache holds none
        /// </summary>
        public melrilix.pfx.licensing.datacontracts.UserAndFirmLicensedProducts GetUserFirmAndOverLicensedProductInfoFromCache()
        {
            // Stays null until either the cache or the service supplies a value.
            melrilix.pfx.licensing.datacontracts.UserAndFirmLicensedProducts melrilixLicProducts = null;

            //If Cache exist... Then work from Cache.. ELSE Do backend call and reset cache
            if (MelrilixCacheManager.IsLicensingCacheExist())
            {
                // The as cast yields null when the cached object is not a
                // UserAndFirmLicensedProducts. That case then falls through to the service call,
                // just like a missing cache.
                melrilixLicProducts = MelrilixCacheManager.LoadUserLicensingDetails() as melrilix.pfx.licensing.datacontracts.UserAndFirmLicensedProducts;

                if ((melrilixLicProducts != null))
                {
                    return (melrilixLicProducts);
                }
            }

            //Call Back End & Reset Licensing Info in Cache
            melrilixLicProducts = PushAccountLicensedProductsDetailsToCache();

            return (melrilixLicProducts);
        }




        /// <summary>
        /// Gives the account's licensed-product entries and reads them at most once per instance.
        /// The cache is tried first; a missing cache, or a cached value of the wrong type, triggers
        /// PushAccountLicensedProductsDetailsToCache. The result is stored in
        /// objAccountLicensedProductsDetails for all later calls.
        /// </summary>
        public Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> GetAccountLicensedProductsDetailsFromCache()
        {
            // Once the field holds a collection, cache and service are skipped entirely. If the
            // chosen source gives a null AccountLicensedProductsDetails, the field stays null and
            // the next call tries again.
            if (objAccountLicensedProductsDetails == null)
            {
                melrilix.pfx.licensing.datacontracts.UserAndFirmLicensedProducts melrilixLicProducts = null;

                //If Cache exist... Then work from Cache.. ELSE Do backend call and reset cache
                if (MelrilixCacheManager.IsLicensingCacheExist())
                {
                    melrilixLicProducts = MelrilixCacheManager.LoadUserLicensingDetails() as melrilix.pfx.licensing.datacontracts.UserAndFirmLicensedProducts;

                    if ((melrilixLicProducts != null))
                    {
                        objAccountLicensedProductsDetails = melrilixLicProducts.AccountLicensedProductsDetails;
                    }
                    else
                    {
                        //Call Back End & Reset Licensing Info in Cache
                        melrilix.pfx.licensing.datacontracts.UserAndFirmLicensedProducts melrilixLicProd = PushAccountLicensedProductsDetailsToCache();
                        // Same fallback as the cache-missing branch below, so both paths refresh
                        // the cache before taking the entries.
                        objAccountLicensedProductsDetails = melrilixLicProd.AccountLicensedProductsDetails;
                    }
                }
                //Cache Does not Exist
                else
                {
                    //Call Back End & Reset Licensing Info in Cache
                    melrilix.pfx.licensing.datacontracts.UserAndFirmLicensedProducts melrilixLicProd = PushAccountLicensedProductsDetailsToCache();
                    objAccountLicensedProductsDetails = melrilixLicProd.AccountLicensedProductsDetails;
                }

            }
            return objAccountLicensedProductsDetails;
        }


        /// <param name="LicenseYear"></param>
        public bool IsAccountLicensed(WorkProduct eWorkProduct, int LicenseYear)
        {
            // Returns true on the first entry that matches both the product's integer value and
            // the year, and false when there are no entries or none match. Example: a single entry
            // (ProductId 12, LicenseYear 2022) queried with product 12 and year 2023 gives false.
            Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> objAccountLicensedProductsDetails = GetAccountLicensedProductsDetailsFromCache();

            if (objAccountLicensedProductsDetails != null)
            {
                foreach (melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails pd in objAccountLicensedProductsDetails)
                {
                    if (pd.ProductId == (int)eWorkProduct && pd.LicenseYear == (LicenseYear))
                    {
                        return true;
                    }
                }

            }


            return false;
        }


        /// <summary>
        /// This function checks whether user has license for the product irrespective of year
        /// </summary>
        /// <param name="eWorkProduct"></param>
        /// <returns></returns>
        public bool IsAccountLicensed(WorkProduct eWorkProduct)
        {
            // Any year counts here: one entry with the product's id is enough.
            Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> objAccountLicensedProductsDetails = GetAccountLicensedProductsDetailsFromCache();

            if (objAccountLicensedProductsDetails != null)
            {
                foreach (melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails pd in objAccountLicensedProductsDetails)
                {
                    if (pd.ProductId == (int)eWorkProduct)
                    {
                        return true;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Checks whether a user has license for such product
        /// </summary>
        /// <param name="eWorkProduct"></param>
        /// <param name="LicenserYear"></param>
        /// <returns></returns>
        public bool IsUserLicensed(WorkProduct eWorkProduct, int LicenserYear)
        {
            // All three must hold: product id, IsUserLicensed set, and the given year. An entry
            // for the account that lacks IsUserLicensed does not count.
            Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> objAccountLicensedProductsDetails = GetAccountLicensedProductsDetailsFromCache();

            if (objAccountLicensedProductsDetails != null)
            {

                foreach (melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails pd in objAccountLicensedProductsDetails)
                {
                    if (pd.ProductId == (int)eWorkProduct && pd.IsUserLicensed == true && pd.LicenseYear == LicenserYear)
                    {
                        return true;

                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Checks whether a user is licensed with atleast one license
        /// </summary>
        /// <param name="eWorkProduct"></param>
        /// <returns></returns>
        public bool IsUserLicensed(WorkProduct eWorkProduct)
        {
            // Like the overload above, but any year is accepted as long as IsUserLicensed is set
            // on a matching entry.
            Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> objAccountLicensedProductsDetails = GetAccountLicensedProductsDetailsFromCache();

            if (objAccountLicensedProductsDetails != null)
            {

                foreach (melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails pd in objAccountLicensedProductsDetails)
                {
                    if (pd.ProductId == (int)eWorkProduct && pd.IsUserLicensed == true)
                    {
                        return true;

                    }
                }
            }
            return false;
        }


        public int GetAccountLicensedQuantity(WorkProduct eWorkProduct)
        {
            // Stays 0 when nothing matches, so a result of 0 can mean either no entry or a
            // matching entry whose Quantity is 0.
            int ProductQty = 0;
            Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> objAccountLicensedProductsDetails = GetAccountLicensedProductsDetailsFromCache();
            if (objAccountLicensedProductsDetails != null)
            {
                foreach (melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails pd in objAccountLicensedProductsDetails)
                {
                    if (pd.ProductId == (int)eWorkProduct)
                    {
                        // The first matching entry wins, and quantities of later entries for the
                        // same product, such as other years, are not added. Example: entries (7,
                        // Quantity 3) then (7, Quantity 5) give 3.
                        ProductQty = pd.Quantity;
                        return ProductQty;

                    }
                }

            }
            return ProductQty;
        }




        public int[] GetAccountLicensedYear(WorkProduct eWorkProduct)
        {
            Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> objAccountLicensedProductsDetails = GetAccountLicensedProductsDetailsFromCache();
            // Collects distinct years for the product in order of first appearance. Example:
            // entries for product 7 with years 2021, 2022, 2021 give [2021, 2022]. No match gives
            // an empty array, never null.
            List<int> yearCollection = new List<int>();
            if (objAccountLicensedProductsDetails != null)
            {
                foreach (melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails pd in objAccountLicensedProductsDetails)
                {
                    if (pd.ProductId == (int)eWorkProduct)
                    {
                        if (!yearCollection.Contains(pd.LicenseYear))
                        {
                            yearCollection.Add(pd.LicenseYear);
                        }
                    }
                }

            }
            return yearCollection.ToArray();
        }


        /// <param name="eWorkProduct"></param>
        public Product GetProductDetails(WorkProduct eWorkProduct)
        {
            // Stays null when no entry has the product's id, and that null is what the caller gets
            // back.
            Product objProduct = null;

            Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> objAccountLicensedProductsDetails = GetAccountLicensedProductsDetailsFromCache();
            if (objAccountLicensedProductsDetails != null)
            {
                foreach (melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails pd in objAccountLicensedProductsDetails)
                {
                    if (pd.ProductId == (int)eWorkProduct)
                    {

                        // Built from the first matching entry; Quantity is set to 0 and not copied
                        // from the entry.
                        objProduct = new Product();
                        objProduct.ProductId = pd.ProductId;
                        objProduct.ProductName = pd.ProductName;
                        objProduct.ProductGUID = pd.ProductGuid;
                        objProduct.Quantity = 0;

                        return objProduct;
                    }
                }
            }
            return objProduct;
        }






        public bool IsEvalAccount()
        {
            Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> objAccountLicensedProductsDetails = GetAccountLicensedProductsDetailsFromCache();
            // Account-wide flags are read from the first entry only, and a null or empty list
            // gives false.
            if (objAccountLicensedProductsDetails != null && objAccountLicensedProductsDetails.Count > 0)
            {
                return (objAccountLicensedProductsDetails[0].IsEvalAccount == true);
            }
            return false;
        }




        public bool IsInternalAccount()
        {
            Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> objAccountLicensedProductsDetails = GetAccountLicensedProductsDetailsFromCache();
            // Same rule as IsEvalAccount: only element 0 decides, and an empty list gives false.
            if (objAccountLicensedProductsDetails != null && objAccountLicensedProductsDetails.Count > 0)
            {
                return (objAccountLicensedProductsDetails[0].IsInternalAccount == true);
            }
            return false;
        }



        public Collection<melrilix.pfx.licensing.datacontracts.OverlicensedProductInfo> GetOverlicensedProductInfo()
        {
            // Goes through GetUserFirmAndOverLicensedProductInfoFromCache and not through the
            // instance field, so each call rereads the cache or, failing that, calls the service.
            return (GetUserFirmAndOverLicensedProductInfoFromCache().OverlicensedProductInfo);
        }




        /// <returns>List all products uniquely licensed for the account</returns>
        public Collection<Product> GetAccountLicensedProductList()
        {
            Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> accountLicensedProductsDetails = GetAccountLicensedProductsDetailsFromCache();

            Collection<Product> objProductList = new Collection<Product>();
            Product objProduct;

            foreach (melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails pd in accountLicensedProductsDetails)
            {
                objProduct = new Product();
                objProduct.ProductId = pd.ProductId;
                objProduct.ProductName = pd.ProductName;
                objProduct.Quantity = 0;

                // ListToBeAdded becomes true when an already listed Product has the same ProductId
                // and the same name upper-cased under the current culture. The product is added
                // only if it stays false. Example: entries (5, "Tax", 2021) and (5, "TAX", 2022)
                // yield one Product named "Tax".
                bool ListToBeAdded = false;
                foreach (Product objProductNew in objProductList)
                {
                    if (objProductNew.ProductId == objProduct.ProductId && objProductNew.ProductName.ToUpper(CultureInfo.CurrentCulture) == objProduct.ProductName.ToUpper(CultureInfo.CurrentCulture))
                    {
                        ListToBeAdded = true;
                        break;
                    }
                    ListToBeAdded = false;
                }

                if (ListToBeAdded == false)
                {
                    objProductList.Add(objProduct);
                }
            }


            return objProductList;
        }











        /// <param name="ProductName"></param>
        /// <param name="LicenseYear"></param>
        public bool IsAccountLicensedForProduct(string ProductName, int LicenseYear)
        {
            Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> accountLicensedProductsDetails = GetAccountLicensedProductsDetailsFromCache();

            foreach (melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails pd in accountLicensedProductsDetails)
            {
                // Names are compared case-insensitively by upper-casing both under the current
                // culture, so ProductName must not be null; the year must match exactly.
                if (pd.ProductName.ToUpper(CultureInfo.CurrentCulture) == ProductName.ToUpper(CultureInfo.CurrentCulture) && pd.LicenseYear == LicenseYear)
                {
                    return true;
                }
            }

            return false;
        }




        /// <returns>List all products uniquely licensed for the user</returns>
        public Collection<Product> GetUserLicensedProductList()
        {
            Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> objAccountLicensedProductsDetails = GetAccountLicensedProductsDetailsFromCache();

            Collection<Product> objProductList = new Collection<Product>();
            Product objProduct;

            foreach (melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails pd in objAccountLicensedProductsDetails)
            {
                objProduct = new Product();
                objProduct.ProductId = pd.ProductId;
                objProduct.ProductName = pd.ProductName;
                objProduct.Quantity = 0;

                bool ListToBeAdded = false;
                // Entries without IsUserLicensed are skipped before the duplicate check. The list
                // therefore holds only user-licensed products, deduplicated by id and upper-cased
                // name as in GetAccountLicensedProductList.
                if (pd.IsUserLicensed == true)
                {
                    foreach (Product objProductNew in objProductList)
                    {
                        if (objProductNew.ProductId == objProduct.ProductId && objProductNew.ProductName.ToUpper(CultureInfo.CurrentCulture) == objProduct.ProductName.ToUpper(CultureInfo.CurrentCulture))
                        {
                            ListToBeAdded = true;
                            break;
                        }
                        ListToBeAdded = false;
                    }

                    if (ListToBeAdded == false)
                    {
                        objProductList.Add(objProduct);
                    }

                }
            }


            return objProductList;
        }


        /// <param name="ProductName"></param>
        /// <param name="LicenseYear"></param>
        public bool IsUserLicensedForProduct(string ProductName, int LicenseYear)
        {
            Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> objAccountLicensedProductsDetails = GetAccountLicensedProductsDetailsFromCache();

            foreach (melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails pd in objAccountLicensedProductsDetails)
            {
                // Name, user flag and year must all match for a true result; the first such entry
                // ends the scan.
                if (pd.ProductName.ToUpper(CultureInfo.CurrentCulture) == ProductName.ToUpper(CultureInfo.CurrentCulture)
                    && pd.IsUserLicensed
                    && pd.LicenseYear == LicenseYear)
                {
                    return true;
                }
            }

            return false;
        }




        /// <summary>
        /// This function checks whether user has license for the product irrespective of year
        /// </summary>
        /// <param name="ProductName"></param>
        /// <returns></returns>
        public bool IsUserLicensedForProduct(string ProductName)
        {
            Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> accountLicensedProductsDetails = GetAccountLicensedProductsDetailsFromCache();

            foreach (melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails pd in accountLicensedProductsDetails)
            {
                // Any year counts: a user-licensed entry with the same upper-cased name is enough.
                if (pd.ProductName.ToUpper(CultureInfo.CurrentCulture) == ProductName.ToUpper(CultureInfo.CurrentCulture) && pd.IsUserLicensed)
                {
                    return true;
                }
            }
            return false;
        }

    }
}
