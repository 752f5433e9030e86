using System;
using Microsoft.Practices.TransientFaultHandling;

namespace MELRILIX.Infrastructure.ELExtension.TransientFaultHandling
{
    /// <summary>
    /// Handles the exception of a failed service call: retries the call when the detection strategy
    /// finds the failure transient, or passes the exception on.
    /// </summary>
    public interface IPfxTransientExceptionHandler
    {
        void HandleException<TChannel>(Action<TChannel> code, Exception exception, ITransientErrorDetectionStrategy TransientErrorDetectionStrategy, RetryBehavior retryBehavior, TChannel channel, int MaxRetry = 3, int initialIntervalSeconds = 15, int retryIncrementSeconds = 15);

        TReturn HandleException<TChannel, TReturn>(Func<TChannel, TReturn> code, Exception exception, ITransientErrorDetectionStrategy TransientErrorDetectionStrategy, RetryBehavior retryBehavior, TChannel channel, int MaxRetry = 3, int initialIntervalSeconds = 15, int retryIncrementSeconds = 15);

        TReturn HandleException<TReturn>(Func<TReturn> code, Exception exception, ITransientErrorDetectionStrategy TransientErrorDetectionStrategy, RetryBehavior retryBehavior, int MaxRetry = 3, int initialIntervalSeconds = 15, int retryIncrementSeconds = 15);
    }
}
