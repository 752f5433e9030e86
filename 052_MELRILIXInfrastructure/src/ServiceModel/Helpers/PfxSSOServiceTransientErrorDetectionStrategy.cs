/*
 * Decides, for the transient fault handling retry logic, whether a failed single sign on service
 * call may be retried. The exception or its direct inner exception counts when it is a
 * PfxTransientServerFault with ErrorId 100 to 103. It also counts when it is an endpoint, timeout
 * or communication failure while MelrilixEnvironment.CheckMaintenanceWebPage returns false.
 */
using System;
using System.ServiceModel;
using MELRILIX.Infrastructure.Services;
using Microsoft.Practices.TransientFaultHandling;

namespace MELRILIX.Infrastructure.ServiceModel.Helpers
{
    /// <summary>
    ///     PFX Single Sign On Service Transient Error Detection Strategy
    /// </summary>
    public sealed class PfxSSOServiceTransientErrorDetectionStrategy : ITransientErrorDetectionStrategy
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
            // A null exception is never transient; only the exception and its immediate
            // InnerException are checked, not deeper nesting.
            if (ex != null)
            {
                if ((CheckIsTransient(ex)) || ((ex.InnerException != null) && (CheckIsTransient(ex.InnerException))))
                    return true;
            }
            return false;
        }

        private static bool CheckIsTransient(Exception ex)
        {
            bool transient = false;
            // Faults are tested first because FaultException derives from CommunicationException;
            // otherwise every fault would reach the CommunicationException branch.
            if (ex is FaultException)
            {
                // A plain or differently typed fault leaves detail null and stays non-transient.
                var exx = ex as FaultException<PfxTransientServerFault>;
                PfxTransientServerFault detail = null;
                if (exx != null)
                {
                    detail = exx.Detail;
                }
                if (detail != null)
                {
                    // For example, ErrorId 102 gives true, while 104 falls to default and gives
                    // false.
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
                if (ex is EndpointNotFoundException)
                {
                    // While CheckMaintenanceWebPage returns true, network failures are reported as
                    // permanent, so retrying stops.
                    if (MelrilixEnvironment.CheckMaintenanceWebPage())
                        transient = false;
                    else
                        transient = true;
                }
                else
                {
                    // TimeoutException is not a CommunicationException, so it needs its own test.
                    if (ex is TimeoutException)
                    {
                        if (MelrilixEnvironment.CheckMaintenanceWebPage())
                            transient = false;
                        else
                            transient = true;
                    }
                    else
                    {
                        if (ex is CommunicationException)
                        {
                            if (MelrilixEnvironment.CheckMaintenanceWebPage())
                                transient = false;
                            else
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
