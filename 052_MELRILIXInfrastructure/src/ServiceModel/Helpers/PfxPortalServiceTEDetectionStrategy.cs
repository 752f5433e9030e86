namespace MELRILIX.Infrastructure.ServiceModel.Helpers
{
    using System;
    using System.ServiceModel;
    using Microsoft.Practices.TransientFaultHandling;

    /// <summary>
    /// ITransientErrorDetectionStrategy Implementation for the Portal Client s failures.
    /// </summary>
    public sealed class PfxPortalServiceTEDetectionStrategy : ITransientErrorDetectionStrategy
    {
        /// <summary>
        /// Determines whether the specified exception represents a transient failure that can be compensated by a retry.
        /// </summary>
        /// <param name="ex">The exception object to be verified.</param>
        /// <returns>
        /// <c>true</c> if the specified exception is considered as transient; otherwise, <c>false</c>.
        /// </returns>
        public bool IsTransient(Exception ex)
        {
            // Only the exception and its direct inner exception are checked. An exception nested
            // deeper is not treated as transient.
            return ex != null && (CheckIsTransient(ex) ||
                                  (ex.InnerException != null && CheckIsTransient(ex.InnerException)));
        }

        private static bool CheckIsTransient(Exception ex)
        {
            var isTransient = false;            
            // FaultException derives from CommunicationException, so it must be tested first.
            // Otherwise every service fault would count as transient.
            if (ex is FaultException)
            {
                // A fault is transient only if its message, lower-cased, contains "database",
                // "portal_da_genericdberror_find" or "get". Any other fault is passed on as
                // permanent.
                if (ex.Message.ToString().ToLower().Contains("database") || ex.Message.ToLower().Contains("portal_da_genericdberror_find") || ex.Message.ToLower().Contains("get"))
                {
                    // Timeout in Portal is due to database.  Retry if we get timeout.                   
                    isTransient = true;
                }
                else
                    isTransient = false;
            }

            else
            {
                // These types are checked after FaultException, so only non-fault communication
                // errors, endpoint failures and timeouts reach here.
                if (ex is EndpointNotFoundException)
                {
                    isTransient = true;
                }                
                else if (ex is TimeoutException)
                {
                    isTransient = true;
                }
                else if (ex is CommunicationException)
                {
                    isTransient = true;
                }               
            }
            // Any other exception type stays non-transient.
            return isTransient;
        }

    }
}
