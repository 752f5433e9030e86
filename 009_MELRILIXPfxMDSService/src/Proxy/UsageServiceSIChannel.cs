/*
 * Forwards each UsageService operation to the Channel held by ProxyBase, which is set up from the
 * endpoint configuration name passed to the base constructor. Every method follows the same
 * pattern: it calls the matching Channel member and returns its result. On any exception it sets
 * Channel to null and then rethrows, so callers still see the exception the service call raised.
 */
using System;
using System.ServiceModel;
using System.Data;
using MELRILIX.Pfx.MDS.Service.Usage;
using MELRILIX.Pfx.MDS.DataContracts;
using MELRILIX.Pfx.MDS.FaultContracts;

namespace MELRILIX.Pfx.MDS.Service.Proxy
{
    public class UsageServiceSIChannel : ProxyBase<UsageService>, UsageService
    {
        public UsageServiceSIChannel()
            : base("UsageServiceEndpointConfigurationName")
        {
        }

        /// <summary>
        /// Both constructors pass the same endpoint configuration name, so they differ only in the
        /// two retry flags handed on to ProxyBase.
        /// </summary>
        public UsageServiceSIChannel(bool retryOnCommunicationException, bool retryOnChannelTimeout)
            : base("UsageServiceEndpointConfigurationName", retryOnCommunicationException, retryOnChannelTimeout)
        {
        }


        public void SaveUserPlatformDetails(MELRILIX.Pfx.MDS.Service.Usage.UserPlatform userPlatform, Guid UserID, int AccountID)
        {
            try
            {
                Channel.SaveUserPlatformDetails(userPlatform, UserID, AccountID);
            }
            catch
            {
                // Channel is reset for every exception type, service faults included. The bare
                // throw then rethrows the original exception with its stack trace intact.
                Channel = null;
                throw;
            }
        }

        public void SaveUsageDetails(ApplicationID appID, Guid UserID, int AccountID)
        {
            try
            {
                Channel.SaveUsageDetails(appID, UserID, AccountID);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        public DataSet GetPlatformLuData()
        {
            try
            {
                return Channel.GetPlatformLuData();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        public DataSet GetApplicationLuData()
        {
            try
            {
                return Channel.GetApplicationLuData();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        public DataSet GetPlatformSummaryReport()
        {
            try
            {
                return Channel.GetPlatformSummaryReport();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        public DataSet GetPlatformSummaryDetailReport(bool IncludeInternalAccounts)
        {
            try
            {
                return Channel.GetPlatformSummaryDetailReport(IncludeInternalAccounts);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        public DataSet GetPlatformDetailReport()
        {
            try
            {
                return Channel.GetPlatformDetailReport();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        public DataSet GetApplicationUsageReport()
        {
            try
            {
                return Channel.GetApplicationUsageReport();
            }
            catch
            {
                Channel = null;
                throw;
            }

        }

        public void CollectApplicationUsageDetails(AppUsageDataList usageList)
        {
            try
            {
                // usageList is passed on exactly as given. No null or empty check is made here, so
                // such input goes straight into the service call.
                Channel.CollectApplicationUsageDetails(usageList);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        public UsageDataObject GetApplicationUsageForTheDay()
        {
            try
            {
                return Channel.GetApplicationUsageForTheDay();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        public IAsyncResult BeginGetApplicationUsageForTheDay(AsyncCallback callback, object asyncState)
        {
            try
            {
                // If this call throws, Channel is reset and no IAsyncResult is returned, so there
                // is nothing to pass to EndGetApplicationUsageForTheDay for that attempt.
                return Channel.BeginGetApplicationUsageForTheDay(callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        public UsageDataObject EndGetApplicationUsageForTheDay(IAsyncResult result)
        {
            try
            {
                // result is handed to whatever Channel holds when this runs, and failures raised
                // at completion get the same reset and rethrow.
                return Channel.EndGetApplicationUsageForTheDay(result);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
    }
}
