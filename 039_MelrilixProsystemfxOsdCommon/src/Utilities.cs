/*
 * Static helpers shared by the services: factories for WCF fault exceptions and
 * ValidationException, readers and writers of custom SOAP headers, a config lookup, and filters
 * over separator-joined e-mail lists. The factories take an error code, get its text through
 * PfxResourceManager (which falls back to the code) and wrap it; the fault overloads turn lookup
 * exceptions into an empty message, while GetValidationException lets them propagate. The header
 * methods rely on OperationContext.Current, so they only work inside a WCF operation or
 * OperationContextScope. The e-mail filters compare by substring, not by exact address.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Security;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;
using Melrilix.Prosystemfx.Osd.Common.Exceptions;
using Melrilix.Prosystemfx.Osd.Common.Faults;
using Melrilix.Prosystemfx.Common;
using System.Reflection;

namespace Melrilix.Prosystemfx.Osd.Common
{
    public static class Utilities
    {
        /// <summary>
        /// Key and tag both receive errorId, and the FaultException reason text is fixed as
        /// "Validation Error".
        /// </summary>
        public static FaultException<ValidationFault> GetValidationfault(string errorId, string errorMessage)
        {
            ValidationDetail vfd = new ValidationDetail(errorMessage, errorId, errorId);
            List<ValidationDetail> lstVfd = new List<ValidationDetail>();
            lstVfd.Add(vfd);
            ValidationFault vfault = new ValidationFault(lstVfd);

            return new FaultException<ValidationFault>(vfault, "Validation Error");
        }

        public static FaultException<ValidationFault> GetValidationfault(List<string> errorIds)
        {
            // One detail per code, in input order; duplicate codes give duplicate details, and an
            // empty list yields a fault whose IsValid is true.
            List<ValidationDetail> lstVfd = new List<ValidationDetail>(errorIds.Count);
            ValidationDetail vfd;
            string strErrorMessage;
            foreach (string strErrorCode in errorIds)
            {
                try
                {
                    strErrorMessage = PfxResourceManager.Instance().GetString(strErrorCode, ServiceName.OnlineSoftware);
                }
                catch (System.Exception)
                {
                    // A failed lookup still produces a detail, only with an empty message.
                    strErrorMessage = "";
                }
                vfd = new ValidationDetail(strErrorMessage, strErrorCode,strErrorCode);
                lstVfd.Add(vfd);
            }
            ValidationFault vfault = new ValidationFault(lstVfd);
            return new FaultException<ValidationFault>(vfault, "Validation Error");
        }

        public static FaultException<ValidationFault> GetValidationfault(string errorId)
        {
            string strErrorMessage = string.Empty;

            try
            {
                strErrorMessage = PfxResourceManager.Instance().GetString(errorId, ServiceName.OnlineSoftware);                

            }
            catch (System.Exception) { strErrorMessage = ""; }
            return GetValidationfault(errorId, strErrorMessage);
        }

        public static FaultException<SystemFaultContract> GetSystemFault(string errorId)
        {
            string strErrorMessage = string.Empty;

            try
            {              
                strErrorMessage = PfxResourceManager.Instance().GetString(errorId, ServiceName.OnlineSoftware);
            }
            catch (System.Exception) { strErrorMessage = ""; }
            return GetSystemFault(errorId, strErrorMessage);
        }

        public static FaultException<SystemFaultContract> GetSystemFault(string errorId, string errorMessage)
        {
              // The parameterless constructor leaves CorrelationId as Guid.Empty and StatusCode
              // and StatusMessage null; only the two properties below are set.
              SystemFaultContract sysFault = new SystemFaultContract();
              sysFault.ErrorId = errorId;
              sysFault.ErrorMessage = errorMessage;
              return new FaultException<SystemFaultContract>(sysFault, "System Error");
        }

        public static ValidationException GetValidationException(string errorCode)
        {
            PfxResourceManager resourceManager = PfxResourceManager.Instance();         
            // There is no try/catch here, unlike the fault factories, so a resource lookup failure
            // reaches the caller.
            String errorMessage = resourceManager.GetString(errorCode, ServiceName.OnlineSoftware);            
            return new ValidationException(errorCode, errorMessage);
        }

        public static ValidationException GetValidationException(string errorCode, string additionalInfo)
        {
            PfxResourceManager resourceManager = PfxResourceManager.Instance();
            String errorMessage = resourceManager.GetString(errorCode, ServiceName.OnlineSoftware);
            return new ValidationException(errorCode, errorMessage, additionalInfo);
        }
   

        private static string SECURE_AUTH = "secureAuth";
        /// <summary>
        /// Writes the value as a header named secureAuth with an empty namespace, which
        /// GetCustomHeader reads back with the same name and namespace. OperationContext.Current is
        /// null outside a WCF operation, and this call then throws.
        /// </summary>
        public static void AddCustomHeader(string secureAuth)
        {          
            OperationContext.Current.OutgoingMessageHeaders.Add(
                MessageHeader.CreateHeader(
                            SECURE_AUTH,
                            "",
                            secureAuth));
        }

        public static string GetCustomHeader()
        {
            // GetHeader throws MessageHeaderException when the incoming message has no such
            // header.
            return OperationContext.Current.IncomingMessageHeaders.GetHeader<string>(SECURE_AUTH, "");
        }

        private static string RELEASE_NOTIFICATION_KEY = "ReleaseNotificationKey";
        public static string GetReleaseNotificationKey()
        {
            return OperationContext.Current.IncomingMessageHeaders.GetHeader<string>(RELEASE_NOTIFICATION_KEY, "");
        }
        public static void AddReleaseNotificationKey(string releaseNotificationKey)
        {
            // Same pattern as AddCustomHeader, under the ReleaseNotificationKey header name that
            // GetReleaseNotificationKey reads.
            OperationContext.Current.OutgoingMessageHeaders.Add(
                MessageHeader.CreateHeader(
                            RELEASE_NOTIFICATION_KEY,
                            "",
                            releaseNotificationKey));
        }


        private static string GetInstallPath()
        {
            // The path comes from the code base of the assembly that called this method, and
            // GfxServices.config is expected in that directory.
            Assembly a = Assembly.GetCallingAssembly();
            // Turns a file URI into a local path (file:///C:/… on Windows, file:///usr/… elsewhere);
            // escaped characters such as %20 are left as they are.
            string callingPath = a.CodeBase.Replace(Path.DirectorySeparatorChar == '\\' ? "file:///" : "file://", "");           
            FileInfo fileInfo = new FileInfo(callingPath);
            return Path.Combine(fileInfo.DirectoryName, "GfxServices.config");
        }

        public static string ReadConfigElement(string DbName, string elementName)
        {            
            string path = GetInstallPath();
            XmlDocument xml = new XmlDocument();
            // The file is loaded from disk on every call; nothing is cached.
            xml.Load(path);
            // Both names go through ToXPathLiteral so quotes in them cannot break the expression;
            // DbName "Main" and elementName "Timeout" select the property named Timeout under
            // serviceLayer Main.
            string xpath = string.Format("//GfxServiceLayers/serviceLayer[@name={0}]/properties/property[@name={1}]", ToXPathLiteral(DbName), ToXPathLiteral(elementName));
            XmlNode element = xml.SelectSingleNode(xpath);
            // When nothing matches, SelectSingleNode returns null and reading InnerText throws
            // NullReferenceException.
            return element.InnerText;
        }

        private static string ToXPathLiteral(string value)
        {
            if (value == null)
            {
                return "''";
            }
            if (!value.Contains("'"))
            {
                return "'" + value + "'";
            }
            // A value with single quotes but no double quotes is wrapped in double quotes: O'Brien
            // becomes "O'Brien".
            if (!value.Contains("\""))
            {
                return "\"" + value + "\"";
            }
            // With both quote kinds, each single quote is spliced in through concat: a'b"c becomes
            // concat('a',"'",'b"c').
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }

        public static string FilterWhiteListDomainEmails(bool useWiteListingDomains, string emailAddress,
            List<string> whiteListDomainsOrEmails, char separator)
        {
            string strFilteredEMailAddress = string.Empty;
            // Filtering runs only when enabled, the address string has non-blank text and the list
            // is not empty; otherwise the input is returned unchanged, even null.
            if (useWiteListingDomains &&
                !string.IsNullOrWhiteSpace(emailAddress) && whiteListDomainsOrEmails.Count > 0)
            {
                var emailAddresses = emailAddress.Split(separator);
                foreach (var wEmailAddress in emailAddresses)
                {
                    for (int j = 0; j < whiteListDomainsOrEmails.Count; j++)
                    {
                        if (wEmailAddress.Contains(whiteListDomainsOrEmails[j]))
                        {
                            if (string.IsNullOrWhiteSpace(strFilteredEMailAddress))
                            {
                                strFilteredEMailAddress = wEmailAddress;
                                // The break stops at the first matching entry, so each address is
                                // added at most once.
                                break;
                            }
                            else
                            {
                                strFilteredEMailAddress += separator + wEmailAddress;
                                break;
                            }
                        }
                    }
                }
                return strFilteredEMailAddress;
            }
            else
            {                
                return emailAddress;
            }
        }

        public static string RemoveBlackListDomainEmails(bool useBlackListingDomains, string emailAddress,
            List<string> blackListDomainsOrEmails, char separator)
        {
            string strFilteredEMailAddress = string.Empty;
            bool isEmailAddressBlacklisted = false;
            if (useBlackListingDomains && 
                !string.IsNullOrWhiteSpace(emailAddress) && blackListDomainsOrEmails.Count > 0)
            {
                var emailAddresses = emailAddress.Split(separator);
                foreach (var wEmailAddress in emailAddresses)
                {
                    // Reset for each address so one blacklisted address does not drop the ones
                    // after it.
                    isEmailAddressBlacklisted = false;
                    for (int j = 0; j < blackListDomainsOrEmails.Count; j++)
                    {
                        if (wEmailAddress.Contains(blackListDomainsOrEmails[j]))
                        {
                            isEmailAddressBlacklisted = true;
                            break;
                        }
                    }

                    if (!isEmailAddressBlacklisted)
                    {
                        if (strFilteredEMailAddress == string.Empty)
                        {
                            strFilteredEMailAddress = wEmailAddress;
                        }
                        else
                        {
                            strFilteredEMailAddress += separator + wEmailAddress;
                        }
                    }
                }
                return strFilteredEMailAddress;
            }
            else
            {
                return emailAddress;
            }
        }

        public static string RemoveDuplicateReference(string primary, string secondary, char separator)
        {
            if (string.IsNullOrEmpty(primary) && string.IsNullOrEmpty(secondary))
            {
                return "";
            }

            if (string.IsNullOrEmpty(primary))
            {
                // Returned as is, without trimming or splitting.
                return secondary;
            }

            string result = string.Empty;

            if (string.IsNullOrEmpty(secondary))
            {
                // A non-empty primary with an empty secondary gives the empty string.
                return result;
            }

            if (secondary.Contains(separator.ToString()))
            {
                var emailAddresses = secondary.Split(separator);
                for (int i = 0; i < emailAddresses.Length; i++)
                {
                    // Entries are trimmed before the check, and an empty entry, such as one left
                    // by a trailing separator, is always contained in primary, so it is dropped.
                    if (!primary.Contains(emailAddresses[i].Trim()))
                    {
                        if (result == string.Empty)
                        {
                            result = emailAddresses[i].Trim().ToString();
                        }
                        else
                        {
                            result += separator + emailAddresses[i].Trim().ToString();
                        }
                    }
                }
            }
            else if (!primary.Contains(secondary))
            {
                // Without a separator, the untrimmed value is compared but the trimmed value is
                // returned.
                result = secondary.Trim();
            }

            return result;
        }
    }
}
