using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using MELRILIX.Pfx.MDS.Service.ActivityLog;

namespace MELRILIX.Pfx.MDS.Service.Proxy
{
    /// <summary>
    /// ActivityLog  Service Client
    /// </summary>
    public class ActivityLogServiceSIChannel : ProxyBase<ActivityLogService>, ActivityLogService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityLogServiceSIChannel"/> class.
        /// </summary>
        public ActivityLogServiceSIChannel()
            : base("ActivityLogServiceEndpointConfigurationName")
        { }

        /// <summary>
        /// The two flags go straight to ProxyBase with the same endpoint configuration name as the
        /// parameterless constructor. ProxyBase decides how they are used.
        /// </summary>
        public ActivityLogServiceSIChannel(bool retryOnCommunicationException, bool retryOnChannelTimeout)
            : base("ActivityLogServiceEndpointConfigurationName", retryOnCommunicationException, retryOnChannelTimeout)
        { }

        /// <summary>
        /// This method will return the list of all severity levels for Activity Log entry
        /// </summary>
        /// <returns>List of LuEntity objects</returns>
        public LuEntityList GetAllLogEntrySeverityLevels()
        {
            // Every member follows this pattern: forward the call to the channel, and on any
            // exception clear Channel before rethrowing.
            try
            {
                return Channel.GetAllLogEntrySeverityLevels();
            }
            catch
            {
                // Clearing Channel discards the connection, so a faulted WCF channel is not reused
                // by the next call on this proxy. A bare throw keeps the original exception and
                // stack trace for the caller.
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// This method will return the list of all types for Activity Log entry
        /// </summary>
        /// <returns>List of LuEntity objects</returns>
        public LuEntityList GetAllLogEntryTypes()
        {
            // Same forward, discard and rethrow pattern as above.
            try
            {
                return Channel.GetAllLogEntryTypes();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// This method will return the list of all Retention Types
        /// </summary>
        /// <returns>List of LuEntity objects</returns>
        public LuEntityList GetAllRetentionTypes()
        {
            // Same forward, discard and rethrow pattern as above.
            try
            {
                return Channel.GetAllRetentionTypes();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// This method will return the list of all User activity Types for Activity Log entry
        /// </summary>
        /// <returns>List of LuEntity objects</returns>
        public LuEntityList GetAllUserActionTypes()
        {
            // Same forward, discard and rethrow pattern as above.
            try
            {
                return Channel.GetAllUserActionTypes();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// This method will create Activity Log entry
        /// </summary>
        /// <param name="activityLog"></param>
        /// <returns>ActivityLog object</returns>
        public ActivityLog.ActivityLog CreateActivityLogEntry(ActivityLog.ActivityLog activityLog)
        {
            try
            {
                // The service returns the created entry. Callers should use that returned object
                // rather than the one they passed in.
                return Channel.CreateActivityLogEntry(activityLog);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// This method is used to get all log entries from DB
        /// </summary>
        /// <returns>List of activity log entries</returns>
        public ActivityLogList GetAllActivityLogEntries()
        {
            try
            {
                // Returns every entry in a single call, with no paging at this layer.
                return Channel.GetAllActivityLogEntries();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// This method is used to get the details of activity log entry.
        /// </summary>
        /// <param name="activityLogGuid">Activity Log Guid</param>
        /// <returns>Activity Log details</returns>
        public ActivityLog.ActivityLog GetActivityLogEntryDetails(Guid activityLogGuid)
        {
            // Same forward, discard and rethrow pattern as above.
            try
            {
                return Channel.GetActivityLogEntryDetails(activityLogGuid);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// This method will return the list of all ArchiveTypes
        /// </summary>
        /// <returns>List of LuEntity objects</returns>
        public LuEntityList GetAllArchiveTypes()
        {
            // Same forward, discard and rethrow pattern as above.
            try
            {
                return Channel.GetAllArchiveTypes();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// This method is used to create/update the activity log properties at firm level
        /// </summary>
        /// <param name="activityLogProperty">Activity log properties details</param>
        /// <returns>ActivityLogProperty Details</returns>
        public ActivityLogProperty ManageActivityLogProperties(ActivityLogProperty activityLogProperty)
        {
            try
            {
                // One service call both creates and updates the firm-level properties. The
                // returned object reflects what the service stored.
                return Channel.ManageActivityLogProperties(activityLogProperty);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// This method is used to delete an existing activity log entry by its id
        /// </summary>
        /// <param name="activityLogGuid">Activity log id</param>
        public void DeleteActivityLogEntry(Guid activityLogGuid)
        {
            // Nothing is returned, so an exception is the only way a failure reaches the caller.
            try
            {
                Channel.DeleteActivityLogEntry(activityLogGuid);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
    }
}
