/*
 * Classifies service call exceptions for the transient fault handling retry logic. Faults count
 * only when they carry a PfxTransientServerFault with ErrorId 100 to 103. Endpoint, timeout and
 * communication failures are always retryable.
 */
using System;
using System.ServiceModel;
using MELRILIX.Infrastructure.Services;
using Microsoft.Practices.TransientFaultHandling;

namespace MELRILIX.Infrastructure.ServiceModel.Helpers
{
    /// <summary>
    ///     PFX Service Transient Error Detection Strategy
    /// </summary>
    public sealed class PfxServiceTransientErrorDetectionStrategy : ITransientErrorDetectionStrategy
    {
        #region ITransientErrorDetectionStrategy Members

        /// <summary>
        ///     Determines whether the specified exception represents a transient failure.
        /// </summary>
        /// <returns>
        ///     True if the specified exception is considered as transient, otherwise false.
        /// </returns>
        /// <param name="ex">The exception to be checked.</param>
        public bool IsTransient(Exception ex)
        {
            // Null gives false; besides the exception, only its direct InnerException is checked,
            // one level deep.
            if (ex != null)
            {
                if ((CheckIsTransient(ex)) || ((ex.InnerException != null) && (CheckIsTransient(ex.InnerException))))
                    return true;
            }
            return false;
        }

        private static bool CheckIsTransient(Exception ex)
        {
            // Any type not matched below, such as ArgumentException, stays false.
            bool transient = false;
            // This must precede the CommunicationException test, since FaultException derives from
            // it and would otherwise always be retried.
            if (ex is FaultException)
            {
                var exx = ex as FaultException<PfxTransientServerFault>;
                PfxTransientServerFault detail = null;
                if (exx != null)
                {
                    detail = exx.Detail;
                }
                if (detail != null)
                {
                    // ErrorId 101 gives true; 200 gives false.
                    switch (detail.ErrorId)
                    {
                        case 100:
                            transient = true;
                            break;
                        case 101:
                            transient = true;
                            break;
                        case 102:
                            transient = true;
                            break;
                        case 103:
                            transient = true;
                            break;
                        default:
                            transient = false;
                            break;
                    }
                }
            }
            else
            {
                // Unlike the single sign on variant, network failures are retried with no
                // maintenance check.
                if (ex is EndpointNotFoundException)
                {
                    transient = true;
                }
                else
                {
                    if (ex is TimeoutException)
                    {
                        transient = true;
                    }
                    else
                    {
                        if (ex is CommunicationException)
                        {
                            transient = true;
                        }
                    }
                }
            }

            return transient;
        }

        #endregion
    }
}
