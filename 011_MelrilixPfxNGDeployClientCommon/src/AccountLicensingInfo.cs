/*
 * Checks an account's Documents and Portals licences against a remote licensing service, and asks
 * the same service whether the account has remote sites. Both service calls first point the client
 * at a pod-specific address built from the "AccountLicenseInfoURL" app setting. The licence check
 * masks the account number with the private Mask and Encrypt helpers, and rejects empty or
 * conflicting product lists. It records the result in two public static fields that other code
 * reads after the call. Exceptions go to the "Service Policy" exception handling policy, which
 * decides whether they are rethrown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using melrilix.pfx.licensing.datacontracts._2007._07;
using Melrilix.Pfx.NGDeploy.Client.Common.Helper;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.ProSystemFx.Security.Licensing.Common;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using ProductCategory = Melrilix.ProSystemFx.Security.Licensing.Common.ProductCategory;

namespace Melrilix.Pfx.NGDeploy.Client.Common
{
    /// <summary>
    /// Classs responsible for account number masking and validation
    /// </summary>
    public class AccountLicensingInfo
    {
        /// <summary>
        /// Shared results of CallAccountNumberService, read by other code after that call; neither
        /// field is reset when a call starts, so a value set by an earlier call stays in place
        /// unless a later call overwrites it.
        /// </summary>
        public static DocumentPortalLicenseType DocumentPortalLicenseType = DocumentPortalLicenseType.NONE;
        public static bool IsLicensedForOPDocCanada = false;
        /// <summary>
        /// Placeholder in the AccountLicenseInfoURL setting that is replaced by the pod name for
        /// the account.
        /// </summary>
        private static string PodToken = "{Env_ID}";

        /// <summary>
        /// Returns true when the licence check completes or when the exception policy swallows an
        /// error; every failure it detects is raised as an exception inside the try, so the caller
        /// only sees false-free results or an exception.
        /// </summary>
        public static bool CallAccountNumberService(string accountNumber)
        {
            AccountLicenseInfoClient client = new AccountLicenseInfoClient();

            // The address is built only when the client's configuration leaves it unset, so an
            // address given in configuration takes precedence over the app setting.
            if (client.Endpoint.Address == null)
            {
                string pod = Client.Common.Helper.IUInfo.GetPodName(accountNumber, string.Empty);

                string uri = ConfigurationManager.AppSettings["AccountLicenseInfoURL"].ToString();
                uri = uri.Replace(AccountLicensingInfo.PodToken, pod);

                client.Endpoint.Address = new EndpointAddress(uri);

            }
            string encryptedAccNumber = string.Empty;
            Collection<AccountLicensedInstallableProductDetails> accountLicensedProducts = new Collection<AccountLicensedInstallableProductDetails>();
            try
            {
                
                // When Mask returns false, no service call is made and the product list stays
                // empty, so the empty-list check below throws.
                if (Mask(accountNumber, out encryptedAccNumber))
                {
                    accountLicensedProducts = client.GetAccountLicensedProducts(ProductCategory.Documents_and_Portals, encryptedAccNumber);
                    LogHelper.LogHelperInstance.WriteTraceLog("CallAccountNumberService", string.Format("Product Count : {0} for Account number : {1}", accountLicensedProducts.Count, accountNumber));
                }

                // An empty list, whether returned by the service or caused by a failed mask, is
                // reported as the coded error PFXNGD10001 and then passed to the exception policy.
                if (accountLicensedProducts.Count == 0)
                {
                    throw new ApplicationException("PFXNGD10001");
                }
                string productList=string.Empty;
                foreach (AccountLicensedInstallableProductDetails product in accountLicensedProducts)
                {
                    productList = productList + product.ProductName + ";";
                }

                LogHelper.LogHelperInstance.WriteTraceLog("CallAccountNumberService", string.Format("Server Product List : {0} for Account number : {1}", productList, accountNumber));

                // This test counts matching products rather than distinct GUIDs, so the same one
                // of these two GUIDs appearing twice also raises this error.
                if (accountLicensedProducts.Where(x => x.ProductGuid == new Guid("514825ED-3EEE-46D6-8E9A-877566912FD3") || x.ProductGuid == new Guid("4B85B365-3689-482B-97EC-8EF7E1819E59")).Count() > 1)
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("AccountLicensingInfo.CallAccountNumberService-Error", "Account licensing call returned both US Portal and Canada Portal license under same account number : " + accountNumber);    
                    throw new Exception("Account licensing call returned both US Portal and Canada Portal license under same account number : " + accountNumber);
                }

                // The first GUID sets CA and the second sets US; each branch needs exactly one
                // match, and the check above already rules out two.
                if (accountLicensedProducts.Where(x => x.ProductGuid == new Guid("4B85B365-3689-482B-97EC-8EF7E1819E59")).Count() == 1)
                {
                    DocumentPortalLicenseType = DocumentPortalLicenseType.CA;
                    LogHelper.LogHelperInstance.WriteTraceLog("CallAccountNumberService", "IsLicensedForCanadaPortal = TRUE");
                }
                else if (accountLicensedProducts.Where(x => x.ProductGuid == new Guid("514825ED-3EEE-46D6-8E9A-877566912FD3")).Count() == 1)
                {
                    DocumentPortalLicenseType = DocumentPortalLicenseType.US;
                    LogHelper.LogHelperInstance.WriteTraceLog("CallAccountNumberService", "IsLicensedForUSAPortal = TRUE");
                }

                // Any product name containing "Document" counts as a brand, so two such products
                // under one account are an error.
                if (accountLicensedProducts.Where(x => x.ProductName.Contains("Document")).Count() > 1)
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("AccountLicensingInfo.CallAccountNumberService-Error", "Account licensing call returned multiple product brands under same account number : " + accountNumber);
                    throw new Exception("Account licensing call returned multiple product brands under same account number : " + accountNumber);
                }
                
                // The flag is set only when exactly one Document product carries the
                // MELRILIXPortal version; otherwise it keeps its previous value.
                if (accountLicensedProducts.Where(x => x.ProductName.Contains("Document") && x.Version == ProductVersion.MELRILIXPortal).Count() == 1)
                {
                    IsLicensedForOPDocCanada = true;
                }

                LogHelper.LogHelperInstance.WriteTraceLog("CallAccountNumberService", "AccountLicensingInfo.IsLicensedForOPDocCanada = " + IsLicensedForOPDocCanada.ToString());

                // When neither GUID matched, the portal type falls back to the flag: CA if it is
                // set, US otherwise.
                if (DocumentPortalLicenseType == DocumentPortalLicenseType.NONE)
                {
                    LogHelper.LogHelperInstance.WriteTraceLog("CallAccountNumberService", "DocumentPortalLicenseType = NONE. Hence setting as per IsLicensedForOPDocCanada value = " + IsLicensedForOPDocCanada.ToString());
                    if (IsLicensedForOPDocCanada)
                    {
                        DocumentPortalLicenseType = DocumentPortalLicenseType.CA;
                    }
                    else
                    {
                        DocumentPortalLicenseType = DocumentPortalLicenseType.US;
                    }
                }
            }
            catch (System.ServiceModel.CommunicationException cEx)
            {
                // A communication failure the proxy prompt can resolve becomes a
                // RetryRequiredException; any other one is rethrown unchanged and does not reach
                // the general catch below.
                LogHelper.LogHelperInstance.WriteErrorLog("AccountLicensingInfo.CallAccountNumberService-CommunicationException", cEx.ToString());
                if (ProxyCredentialsPrompt.TryProxyAuthentication(cEx))
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("AccountLicensingInfo.CallAccountNumberService-CommunicationException - Inside Proxy Exception ", cEx.ToString());
                    throw new RetryRequiredException("Proxy authentication required", cEx);
                }

                throw;
            }
            catch (Exception ex)
            {

                // The policy's return value decides the outcome: true rethrows, false swallows the
                // exception and the method still returns true.
                if (ExceptionPolicy.HandleException(ex, "Service Policy"))
                {
                    throw;
                }
            }
            finally
            {
                // Runs on every path, including rethrows, so each call closes the client it
                // created.
                client.Close();
            }
            return true;
        }

        /// <summary>
        /// Returns true when the service reports one or more remote sites; a zero count, or an
        /// error that the policy swallows, gives false.
        /// </summary>
        public static bool GetMultiSiteAccountInfo(string accountNumber)
        {
            bool blIsMultiSite = false;
            int iSiteCount = 0;
            AccountLicenseInfoClient client = new AccountLicenseInfoClient();
            try
            {
                LogHelper.LogHelperInstance.WriteAuditLog("AccountLicensingInfo:GetMultiSiteAccountInfo ", "AccountLicenseInfoClientClient creation");
                if (client != null)
                {

                    if (client.Endpoint.Address == null)
                    {
                        string pod = Client.Common.Helper.IUInfo.GetPodName(accountNumber, string.Empty);
                        string uri = ConfigurationManager.AppSettings["AccountLicenseInfoURL"].ToString();
                        uri = uri.Replace(AccountLicensingInfo.PodToken, pod);
                        client.Endpoint.Address = new EndpointAddress(uri);
                    }

                    LogHelper.LogHelperInstance.WriteAuditLog("AccountLicensingInfo:GetMultiSiteAccountInfo ", "GetMultiSiteAccountInfo Start");
                    // Unlike the licence check, the account number is sent here unmasked.
                    iSiteCount = client.GetMultiSiteAccountInfo(accountNumber);
                    LogHelper.LogHelperInstance.WriteAuditLog("InsatllProductService:GetMultiSiteAccountInfo ", "No of remote sites : " + iSiteCount.ToString());
                    LogHelper.LogHelperInstance.WriteAuditLog("InsatllProductService:GetMultiSiteAccountInfo ", "GetMultiSiteAccountInfo Completed");
                    if (iSiteCount > 0)
                    {
                        blIsMultiSite = true;
                    }

                }

            }
            catch (Exception ex)
            {
                // Any exception, including a failure while building the address, is written to the
                // audit log before the policy decides whether to rethrow.
                iSiteCount = 0;
                LogHelper.LogHelperInstance.WriteAuditLog("AccountLicensingInfo:GetMultiSiteAccountInfo ", ex.ToString());
                if (ExceptionPolicy.HandleException(ex, "Service Policy"))
                {
                    throw;
                }
            }
            finally
            {
                client.Close();
            }
            return blIsMultiSite;
        }

        /// <summary>
        /// Masks a 6 digit account number for the licensing service. If the account number
        /// is not 6 digits long this algorithm will throw errors.
        /// </summary>
        private static bool Mask(string accountNumber, out string encryptedAccNumber)
        {
            encryptedAccNumber = string.Empty;

            if (!Validate(accountNumber))
            {
                return false;
            }

            // Splits the digits by position: for "123456", str1 is "135" and str2 is "246".
            string str1 = accountNumber[0].ToString() + accountNumber[2].ToString() + accountNumber[4].ToString();
            string str2 = accountNumber[1].ToString() + accountNumber[3].ToString() + accountNumber[5].ToString();

            // Continuing the example, Encrypt(135) gives 'F' and Encrypt(246) gives 'M', then the
            // trimmed number and 123456 % 9 = 3 follow, giving "FM1234563"; Convert.ToInt32 throws
            // on non-numeric text.
            encryptedAccNumber = Convert.ToString(Encrypt(Convert.ToInt32(str1))) +
                                   Convert.ToString(Encrypt(Convert.ToInt32(str2))) + accountNumber.Trim() +
                                   Convert.ToInt32(accountNumber) % 9;

            return true;
        }

        private static bool Validate(string account)
        {
            try
            {
                return true;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        /// <summary>
        /// Maps a number to one uppercase letter by taking the remainder mod 26 and offsetting it
        /// from 'A'.
        /// </summary>
        private static char Encrypt(int number)
        {
            // For 135, 135 % 26 = 5 and 5 + 65 = 70, which is 'F'; a negative number would give a
            // character below 'A'.
            char encryptedChar = (char)((number % 26) + 65);

            switch (encryptedChar)
            {
                // 'I' and 'O' are replaced by the next letter, so 8 and 9 both give 'J', and 14
                // and 15 both give 'P'.
                case 'I': case 'O':
                    return (char)(encryptedChar + 1);
                default :
                    return encryptedChar;

            }
            
        }
        
    }
}
