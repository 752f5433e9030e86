/*
 * Answers the same license questions as the cached processor, but fetches the account's
 * licensed-product entries from the licensing service on every query.
 * GetAccountLicensedProductsDetails opens an AccountLicenseProviderServiceContractClient, calls
 * GetUserAccountLicensedWorkProducts and disposes the client. Each check method calls it first and
 * then scans the returned entries by ProductId. No licensing data is kept between calls, so
 * repeated checks in one request each cost a service round trip.
 */
using System;
using System.Collections.Generic;
using Melrilix.ProSystemFx.Security.Authorization.License;
using Melrilix.ProSystemFx.Security.Principal;
using System.Collections.ObjectModel;


namespace Melrilix.ProSystemFx.Security.Licensing.Proxy
{
    internal class AccountLicensedProductsDetailsProcessor_Server : ILicenseChecker //No Caching this is for Server purpose only
    {
        /// <summary>
        /// Lazily created by GetInstance and then returned on every call; it carries no licensing
        /// data.
        /// </summary>
        protected static AccountLicensedProductsDetailsProcessor_Server LicenseProcessor;

        /// <param name="LicenseYear"></param>
        public AccountLicensedProductsDetailsProcessor_Server(int LicenseYear)
        {

        }



        public AccountLicensedProductsDetailsProcessor_Server()
        {

        }


        public static AccountLicensedProductsDetailsProcessor_Server GetInstance()
        {
            if (LicenseProcessor == null)
            {
                LicenseProcessor = new AccountLicensedProductsDetailsProcessor_Server();

            }
            return LicenseProcessor;
        }



        /// <summary>
        /// Give the complete licensing information of a user
        /// </summary>
        public Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> GetAccountLicensedProductsDetails()
        {
            // This empty collection is replaced by whatever the service returns. Because that may
            // be null, each caller below checks for null before scanning.
            Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> objAccountLicensedProductsDetails = new Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails>();

            // The using block disposes the client when the block exits, whether the call returned
            // or threw.
            using (AccountLicenseProviderServiceContractClient objAccountLicenseProviderProxy = new AccountLicenseProviderServiceContractClient())
            {
                objAccountLicensedProductsDetails = objAccountLicenseProviderProxy.GetUserAccountLicensedWorkProducts();
            }

            return objAccountLicensedProductsDetails;
        }


        public bool IsAccountLicensed(WorkProduct eWorkProduct, int LicenseYear)
        {
            Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> objAccountLicensedProductsDetails = GetAccountLicensedProductsDetails();
            if (objAccountLicensedProductsDetails != null)
            {
                foreach (melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails pd in objAccountLicensedProductsDetails)
                {
                    // Returns true on the first entry whose ProductId equals the product's integer
                    // value.
                    if (pd.ProductId == (int)eWorkProduct)
                    {
                        return true;
                    }
                }

            }
            return false;
        }





        public bool IsAccountLicensed(WorkProduct eWorkProduct)
        {
            Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> objAccountLicensedProductsDetails = GetAccountLicensedProductsDetails();
            if (objAccountLicensedProductsDetails != null)
            {
                foreach (melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails pd in objAccountLicensedProductsDetails)
                {
                    // Returns true on the first entry with the product's id, and false for a null
                    // or non-matching result.
                    if (pd.ProductId == (int)eWorkProduct)
                    {
                        return true;
                    }
                }

            }
            return false;
        }



        public bool IsUserLicensed(WorkProduct eWorkProduct, int LicenserYear)
        {
            Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> objAccountLicensedProductsDetails = GetAccountLicensedProductsDetails();
            if (objAccountLicensedProductsDetails != null)
            {
                foreach (melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails pd in objAccountLicensedProductsDetails)
                {
                    // The product id must match and IsUserLicensed must be set on the same entry.
                    if (pd.ProductId == (int)eWorkProduct && pd.IsUserLicensed == true)
                    {
                        return true;
                    }
                }

            }
            return false;
        }


        public bool IsUserLicensed(WorkProduct eWorkProduct)
        {
            Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> objAccountLicensedProductsDetails = GetAccountLicensedProductsDetails();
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
            // Returns the Quantity of the first matching entry, or 0 when the service returns
            // nothing or no entry matches.
            int ProductQty = 0;
            Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> objAccountLicensedProductsDetails = GetAccountLicensedProductsDetails();
            if (objAccountLicensedProductsDetails != null)
            {
                foreach (melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails pd in objAccountLicensedProductsDetails)
                {
                    if (pd.ProductId == (int)eWorkProduct)
                    {
                        ProductQty = pd.Quantity;
                        return ProductQty;

                    }
                }

            }
            return ProductQty;
        }




        public int[] GetAccountLicensedYear(WorkProduct eWorkProduct)
        {
            Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> objAccountLicensedProductsDetails = GetAccountLicensedProductsDetails();
            // Gives the distinct years for the product in order of first appearance, and an empty
            // array when there are none.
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


        public Product GetProductDetails(WorkProduct eWorkProduct)
        {
            // Null when no entry matches; otherwise it is built from the first match, with
            // Quantity fixed at 0.
            Product objProduct = null;

            Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> objAccountLicensedProductsDetails = GetAccountLicensedProductsDetails();
            if (objAccountLicensedProductsDetails != null)
            {
                foreach (melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails pd in objAccountLicensedProductsDetails)
                {
                    if (pd.ProductId == (int)eWorkProduct)
                    {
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
            Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> objAccountLicensedProductsDetails = GetAccountLicensedProductsDetails();
            // Account-wide flags come from the first entry only, and a null or empty result gives
            // false.
            if (objAccountLicensedProductsDetails != null && objAccountLicensedProductsDetails.Count > 0)
            {
                return (objAccountLicensedProductsDetails[0].IsEvalAccount == true);
            }
            return false;
        }




        public bool IsInternalAccount()
        {
            Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> objAccountLicensedProductsDetails = GetAccountLicensedProductsDetails();
            // As in IsEvalAccount, element 0 alone decides the answer.
            if (objAccountLicensedProductsDetails != null && objAccountLicensedProductsDetails.Count > 0)
            {
                return (objAccountLicensedProductsDetails[0].IsInternalAccount == true);
            }
            return false;
        }

    }

}
