/*
 * Maps an exception to a small integer fault code. The SQL transient error detection strategy is
 * consulted first, giving 100. Otherwise the exception's type decides: 101 for IOException, 102
 * for TimeoutException and 103 for CommunicationException. Anything else, and null, gives 0.
 */
using System;
using MELRILIX.Infrastructure.ELExtension.TransientFaultHandling;
using System.IO;
using System.ServiceModel;

namespace MELRILIX.Infrastructure.Services
{
    public static class PfxTransientFaultCodes
    {

        private const int SQL_ERROR_CODE = 100;
        private const int FILE_SYSTEM_ERROR_CODE = 101;
        private const int TIME_OUT_ERROR_CODE = 102;
        private const int COMMUNICATION_ERROR_CODE = 103;

        /// <summary>
        /// Gets the PFX service fault error code.
        /// </summary>
        /// <param name="ex">The exception.</param>
        /// <returns>The error code, or 0 if the exception is not a known transient fault.</returns>
        public static int GetPfxServiceFaultErrorCode(Exception ex)
        {
            // The 0 default is returned both for null input and for unmatched exceptions, so
            // callers cannot tell those two cases apart.
            int errorCode = 0;

            if (ex != null)
            {
                PfxSQLTransientErrorDetectionStrategy sqlError = new PfxSQLTransientErrorDetectionStrategy();
                // Because this check comes first, an exception the SQL strategy treats as
                // transient gets 100 even if it is also an IOException or timeout.
                if (sqlError.IsTransient(ex))
                {
                    errorCode = SQL_ERROR_CODE;
                }
                else
                {
                    // The `as` cast also matches derived types, so FileNotFoundException, for
                    // example, still maps to 101.
                    IOException ioError = ex as IOException;

                    if (ioError != null)
                    {
                        errorCode = FILE_SYSTEM_ERROR_CODE;
                    }
                    else if (ex is TimeoutException)
                    {
                        errorCode = TIME_OUT_ERROR_CODE;
                    }
                    else if (ex is CommunicationException)
                    {
                        errorCode = COMMUNICATION_ERROR_CODE;
                    }
                }
            }

            return errorCode;
        }

    }
}
