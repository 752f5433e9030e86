/*
 * Decides, after a service call has already failed once, whether to run it again under a retry
 * loop or pass the failure back. Each HandleException overload switches on the requested
 * RetryBehavior. In the ButlerRetryAlgorithm case it asks the supplied detection strategy about
 * the caught exception and, if transient, hands the code, timing values and that same strategy to
 * RetryOperation.RetryAction. The overloads differ only in whether the delegate takes a channel
 * and whether it returns a value. Disposal only records a flag.
 */
using System;

using MELRILIX.Infrastructure.ELExtension.TransientFaultHandling;

using Microsoft.Practices.TransientFaultHandling;

namespace MELRILIX.Infrastructure.ServiceModel.Helpers
{
    /// <summary>
    /// Handles exceptions raised by service calls, retrying the call when the failure is transient.
    /// </summary>
    public class PfxTransientExceptionHandler : IPfxTransientExceptionHandler, IDisposable
    {
        #region Implementation of IDisposable

        /// <summary>
        /// To track whether Dispose has been called.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Releases the resources used by the handler.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);            
        }

        /// <summary>
        /// Marks the handler as disposed; a second call finds the flag already set and changes
        /// nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                }
            }
            disposed = true;            
        }
        #endregion

        #region Implementation of IPfxTransientExceptionHandler

        /// <summary>
        /// The three trailing integers (by default 3, 15 and 15) are passed unchanged to
        /// RetryOperation.RetryAction, which decides how they shape the waits.
        /// </summary>
        public void HandleException<TChannel>(Action<TChannel> code, Exception exception, ITransientErrorDetectionStrategy TransientErrorDetectionStrategy, RetryBehavior retryBehavior, TChannel channel, int MaxRetry = 3, int initialIntervalSeconds = 15, int retryIncrementSeconds = 15)
        {
            switch (retryBehavior)
            {
                case RetryBehavior.TransferException:
                    throw new NotImplementedException();

                case RetryBehavior.CreateFaultException:

                    throw new NotImplementedException();

                case RetryBehavior.ButlerRetryAlgorithm:
                    // The exception here comes from the attempt that already failed, so code runs
                    // again only when the strategy judges that first failure transient; later
                    // failures are judged inside RetryAction with the same strategy.
                    if (TransientErrorDetectionStrategy.IsTransient(exception))
                    {
                        RetryOperation.RetryAction(code, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, channel, TransientErrorDetectionStrategy);
                    }
                    else
                    {
                        // A non-transient failure goes back to the caller as the same exception
                        // object, so the caller sees the original error.
                        throw exception;
                    }

                    break;
            }
        }

        public TReturn HandleException<TChannel, TReturn>(Func<TChannel, TReturn> code, Exception exception, ITransientErrorDetectionStrategy TransientErrorDetectionStrategy, RetryBehavior retryBehavior, TChannel channel, int MaxRetry = 3, int initialIntervalSeconds = 15, int retryIncrementSeconds = 15)
        {
            // Stays at the default for any RetryBehavior value the switch does not list, for
            // example null for a reference type or 0 for int.
            var result = default(TReturn);

            switch (retryBehavior)
            {
                case RetryBehavior.TransferException:
                    throw new NotImplementedException();

                case RetryBehavior.CreateFaultException:

                    throw new NotImplementedException();

                case RetryBehavior.ButlerRetryAlgorithm:
                    if (TransientErrorDetectionStrategy.IsTransient(exception))
                    {
                        result = RetryOperation.RetryAction(code, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, channel, TransientErrorDetectionStrategy);
                    }
                    else
                    {
                        throw exception;
                    }

                    break;
            }

            return result;
        }

        /// <summary>
        /// Used when the call needs no channel; RetryAction is called without one.
        /// </summary>
        public TReturn HandleException<TReturn>(Func<TReturn> code, Exception exception, ITransientErrorDetectionStrategy TransientErrorDetectionStrategy, RetryBehavior retryBehavior, int MaxRetry = 3, int initialIntervalSeconds = 15, int retryIncrementSeconds = 15)
        {
            var result = default(TReturn);

            switch (retryBehavior)
            {
                case RetryBehavior.TransferException:
                    throw new NotImplementedException();

                case RetryBehavior.CreateFaultException:

                    throw new NotImplementedException();

                case RetryBehavior.ButlerRetryAlgorithm:
                    if (TransientErrorDetectionStrategy.IsTransient(exception))
                    {
                        result = RetryOperation.RetryAction(code, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, TransientErrorDetectionStrategy);
                    }
                    else
                    {
                        throw exception;
                    }

                    break;
            }

            return result;
        }

        #endregion
    }
}
