using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Globalization;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace MELRILIX.Infrastructure.Services.BehaviorExtensions
{
    /// <summary>
    /// Provides method
    /// </summary>
    public class ExceptionHandler
    {
        #region Constants

        /// <summary>
        /// stores the error message format
        /// </summary>
        private const string ERR_Message_Format = "An unexpected exception occured \nPOLICY: {0}\nDESCRIPTION: {1}\nSOURCE: {2}\nTARGETSITE: {3}";

        /// <summary>
        /// stores the error message format when inner exception occurs
        /// </summary>
        private const string ERR_Inner_Message_Format = "\nINNER EXCEPTION: {0}\nSOURCE: {1}\nTARGETSITE: {2}";


        #endregion

        #region Method
        /// <summary>
        ///   <para>Handles the specified exception using a named policy  defined in configuration.</para>
        /// </summary>
        /// 
        /// <param name="exceptionToHandle">
        /// <para>The exception to handle.</para>
        /// </param>
        /// <param name="strPolicyName">
        /// The name of the policy in the configuration that defines 
        /// the exception handling chain for the handlingInstanceId.
        /// </param>
        public static bool HandleException(Exception exceptionToHandle, string strPolicyName)
        {
            // A null exception is never passed to the policy; the method returns false for it.
            if (exceptionToHandle != null)
            {
                string exceptionMessage = string.Format(
                    System.Globalization.CultureInfo.InvariantCulture,
                    ERR_Message_Format,
                    strPolicyName,
                    exceptionToHandle.Message,
                    exceptionToHandle.Source,
                    exceptionToHandle.TargetSite);

                // Only one level of inner exception is added to the text; deeper inner exceptions
                // are not listed.
                if (exceptionToHandle.InnerException != null)
                {
                    exceptionMessage += string.Format(
                        System.Globalization.CultureInfo.InvariantCulture,
                        ERR_Inner_Message_Format,
                        exceptionToHandle.InnerException.Message,
                        exceptionToHandle.InnerException.Source,
                        exceptionToHandle.InnerException.TargetSite);
                }

                // Returns what the Enterprise Library policy returns, which tells the caller
                // whether to rethrow. The policy name must exist in the exception handling
                // configuration.
                return ExceptionPolicy.HandleException(exceptionToHandle, strPolicyName);
            }

            return false;
        }
        #endregion
    }
}
