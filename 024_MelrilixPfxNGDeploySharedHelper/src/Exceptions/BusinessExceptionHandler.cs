/*
 * Converts any exception into something a WCF service can return as a fault. A FaultException is
 * logged and passed through unchanged. Every other exception is replaced by a
 * FaultException<IUServiceFaultContract> that carries only the Unknown error code, so its message
 * and stack never reach the client, and it is not logged here.
 */
using System;
using System.Collections.Specialized;
using System.ServiceModel;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper.Exceptions
{
    [ConfigurationElementType(typeof(CustomHandlerData))]
    public class BusinessExceptionHandler : IExceptionHandler
    {
        /// <summary>
        /// The settings collection is accepted and ignored; the configuration block builds custom
        /// handlers through this signature.
        /// </summary>
        public BusinessExceptionHandler(NameValueCollection ignore)
        {
        }

        public Exception HandleException(Exception ex,
                                         Guid handlingInstanceId)
        {
            //Return any other FaultExceptions from the service as is.
            if (ex is FaultException)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("Fault Exception ", ex);

                return ex;
            }

            string errorCode = IUExceptionHelper.GetErrorCode(IUExceptionHelper.IUErrorConstant.Unknown);

            return new FaultException<IUServiceFaultContract>(new IUServiceFaultContract(errorCode),
                                                              new FaultReason(errorCode));
        }
    }
}
